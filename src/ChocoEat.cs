/*
 * Hides chocolate pieces one at a time while rats stay in contact, and shows the Canvas "Fail"
 * child after long contact. OnCollisionStay adds time to eatTime and shows the Canvas "Choco"
 * child; OnCollisionExit hides that child but keeps eatTime, so separate contacts add up.
 */
using UnityEngine;

public class ChocoEat : MonoBehaviour
{

    public GameObject[] Choco;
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
            GameObject.Find("Canvas").transform.Find("Choco").gameObject.SetActive(true);

            eatTime += Time.deltaTime;
            // The bounds are strict: eatTime 3 hides Choco[0] and 12 hides Choco[2]. Exactly 5, 10
            // or 15 falls in no window. Choco needs at least four entries.
            if (eatTime > 2 && eatTime < 5)
            {
                Choco[0].SetActive(false);

            }
            if (eatTime > 5 && eatTime < 10)
            {
                Choco[1].SetActive(false);

            }
            if (eatTime > 10 && eatTime < 15)
            {
                Choco[2].SetActive(false);

            }
            if (eatTime > 15 && eatTime < 20)
            {
                Choco[3].SetActive(false);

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
         
            GameObject.Find("Canvas").transform.Find("Choco").gameObject.SetActive(false);
        }

    }
}
