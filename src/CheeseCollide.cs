/*
 * Hides cheese pieces one at a time while rats stay in contact, and shows a fail panel after long
 * contact. OnCollisionStay adds each step's time to eatTime and shows the Canvas child named
 * "Cake". OnCollisionExit hides that child again but keeps eatTime, so separate contacts add up.
 */
using UnityEngine;

public class CheeseCollide : MonoBehaviour
{

    public GameObject[] Cheese;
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
                // The windows have strict bounds: eatTime 3 hides Cheese[0] and 7 hides Cheese[1].
                // A value of exactly 5 or 10 falls in no window, and 20 to 40 hides nothing.
                // Cheese needs at least four entries.
                if (eatTime > 2 && eatTime < 5)
                {
                    Cheese[0].SetActive(false);

                }
                if (eatTime > 5 && eatTime < 10)
                {
                    Cheese[1].SetActive(false);

                }
                if (eatTime > 10 && eatTime < 15)
                {
                    Cheese[2].SetActive(false);

                }
                if (eatTime > 15 && eatTime < 20)
                {
                    Cheese[3].SetActive(false);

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
