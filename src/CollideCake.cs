/*
 * Hides cake pieces one at a time while rats stay in contact, and shows the Canvas "Fail" child
 * after long contact. OnCollisionStay adds time to eatTime and shows the Canvas "Cake" child;
 * OnCollisionExit hides that child but keeps eatTime, so separate contacts add up.
 */
using UnityEngine;

public class CollideCake : MonoBehaviour
{

    public GameObject[] Cake;
    float eatTime;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnCollisionStay(Collision col)
    {

        if (col.gameObject.tag == "Rat")
        {
            GameObject.Find("Canvas").transform.Find("Cake").gameObject.SetActive(true);

            eatTime += Time.deltaTime;
            // The bounds are strict: eatTime 3 hides Cake[0] and 17 hides Cake[3]. Exactly 5, 10
            // or 15 falls in no window, and 20 to 40 changes nothing. Cake needs at least four
            // entries.
            if (eatTime > 2 && eatTime < 5)
            {
                Cake[0].SetActive(false);

            }
            if (eatTime > 5 && eatTime < 10)
            {
                Cake[1].SetActive(false);

            }
            if (eatTime > 10 && eatTime < 15)
            {
                Cake[2].SetActive(false);

            }
            if (eatTime > 15 && eatTime < 20)
            {
                Cake[3].SetActive(false);

            }
            if (eatTime > 40 && eatTime < 45)
            {
                GameObject.Find("Canvas").transform.Find("Fail").gameObject.SetActive(true);
            }
        }
    }
    void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "Rat")
        {

            GameObject.Find("Canvas").transform.Find("Cake").gameObject.SetActive(false);
        }

    }
}
