/*
 * Shows the milk button only while the Player is inside this trigger. DrinkMilk sets the cat's
 * milkenergy to 40, puts the cat at a fixed local pose with its eat clip and turns the joystick
 * off. The wait coroutine then drives two child Animators before returning the cat to sit idle and
 * turning the joystick back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrinkingMilk : MonoBehaviour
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
        cat.transform.localPosition = new Vector3(2.325f, -0.006f, 8.03f);
        cat.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        joystick.SetActive(false);
        StartCoroutine(wait());
    }
    IEnumerator wait()
    {
        cat.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        // After 4 s the cat's first child Animator stops and this object's first child Animator
        // starts; 2.5 s later the cat's child is hidden with its Animator re-enabled, so it runs
        // again on the next drink.
        cat.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = false;
        gameObject.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(2.5f);
        cat.GetComponent<Animation>().Play("Cat_arm|sit_idle");
        cat.transform.GetChild(0).gameObject.SetActive(false);
        cat.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = true;
        joystick.SetActive(true);
    }
}
