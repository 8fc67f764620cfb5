/*
 * The milk button is shown while the Player stands in this trigger and hidden on exit. DrinkMilk
 * sets the cat's milkenergy to 40 and puts the cat at a fixed local position with zero rotation
 * and its eat clip. It turns the joystick off so the cat cannot be moved during the wait sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrinkingMilkDownStairs : MonoBehaviour
{
    public GameObject milkButton;
    public GameObject joystick;
    public GameObject cat;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            milkButton.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            milkButton.SetActive(false);
        }
    }
    public void DrinkMilk()
    {
        cat.GetComponent<time>().milkenergy = 40;
        cat.GetComponent<Animation>().Play("Cat_arm|eat");
        cat.transform.localPosition = new Vector3(-5.482836f, -4.087f, 25.239f);
        cat.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        joystick.SetActive(false);
        StartCoroutine(wait());
    }
    /// <summary>
    /// Runs 6.5 s in total: the cat's first child shows for 4 s, then its Animator stops while this
    /// object's first child Animator starts, and after 2.5 s more the cat returns to sit idle and
    /// the joystick comes back.
    /// </summary>
    IEnumerator wait()
    {
        cat.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        cat.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = false;
        gameObject.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(2.5f);
        cat.GetComponent<Animation>().Play("Cat_arm|sit_idle");
        cat.transform.GetChild(0).gameObject.SetActive(false);
        cat.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = true;
        joystick.SetActive(true);
    }
}
