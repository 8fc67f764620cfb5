/*
 * While an object tagged "Rat" stays in contact, this shows the Canvas "Pizza" indicator and adds
 * up contact time, hiding one pizza piece per time band and ending the level through GameManager1
 * in the last band. Leaving contact hides the indicator but keeps the time already eaten.
 */
using UnityEngine;

public class EatPizza : MonoBehaviour
{
    public GameObject[] Pizza;
    /// <summary>
    /// Never reset, so contact time from separate collisions adds up.
    /// </summary>
    float eatTime;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnCollisionStay(Collision col) {

        if (col.gameObject.tag == "Rat") {
            GameObject.Find("Canvas").transform.Find("Pizza").gameObject.SetActive(true);                
            eatTime = eatTime + Time.deltaTime;
            // Bands are open intervals: at 7 s only Pizza[1] is hidden in that frame, and past 20
            // s nothing further happens.
            if (eatTime > 2f && eatTime < 5f) {
                Pizza[0].SetActive(false);
            }
            else if (eatTime > 5f && eatTime < 10f)
            {
                Pizza[1].SetActive(false);
            }
            else if (eatTime > 10f && eatTime < 15f)
            {
                Pizza[2].SetActive(false);
            }
            else if (eatTime > 15f && eatTime < 20f)
            {
                Pizza[3].SetActive(false);
                // Called on every frame of the 15–20 s band; the manager's shared counter keeps
                // the fail panel and ad to one showing.
                GameManager1.Instance.GameLoose();
            }

                }
    }
    void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "Rat")
        {
            GameObject.Find("Canvas").transform.Find("Pizza").gameObject.SetActive(false);
        }
    }
}
