/*
 * When an object tagged Player enters the trigger, the dog attacks, the first three cats become
 * its children, the joystick is turned off, and a timed sequence then kills the cats and reports a
 * loss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dogattack : MonoBehaviour
{
    public GameObject dog;
    public GameObject[] cats;
    public GameObject joystick;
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
        if (other.gameObject.tag == "Player")
        {
            dog.GetComponent<Animation>().Play("attack");
            // Reads indexes 0 to 2 only, so cats must hold at least three entries.
            for(int i = 0; i<3; i++)
            {
                cats[i].transform.parent = dog.transform;
            }
            joystick.SetActive(false);
            StartCoroutine(catDie());
        }
    }
    IEnumerator catDie()
    {
        yield return new WaitForSeconds(0.3f);
        for(int i = 0; i < 3; i++)
        {
            cats[i].GetComponent<Animation>().Play("Cat_arm|die");
        }
        yield return new WaitForSeconds(3f);
        dog.GetComponent<Animation>().Play("idle");
        yield return new WaitForSeconds(2f);
        // Reached about 5.3 seconds after contact (0.3 + 3 + 2).
        GameManager1.Instance.GameLoose();
    }
}
