/*
 * Plays a timed attack. FireButton disables the DemoRpgCharaCS component, enables the capsule
 * collider and plays the clip. After 1.3 seconds, MoveAnim stops the clip and reverses both
 * toggles.
 */
using UnityEngine;

public class Attack : MonoBehaviour {

    public Animation Cut;

	// Use this for initialization
	void Start () {
        Cut = GetComponent<Animation> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void FireButton()
    {
        gameObject.GetComponent<DemoRpgCharaCS>().enabled = false;
        Cut.Play("Cat_arm|attack");
        gameObject.GetComponent<CapsuleCollider>().enabled = true;
        Invoke("MoveAnim", 1.3f);
    }

    void MoveAnim()
    {
        Cut.Stop("Cat_arm|attack");
        gameObject.GetComponent<CapsuleCollider>().enabled = false;
        gameObject.GetComponent<DemoRpgCharaCS>().enabled = true;
    }
}
