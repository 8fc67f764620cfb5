/*
 * Gives the object a random starting orientation, then moves it along axis in its own space at
 * speed units per second.
 */
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{	
	public float speed = 30;
	Vector3 dir;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	public bool gravity;
	
	// Use this for initialization
	void Start () {
		dir = new Vector3(Random.Range(0.0f, 360.0f),Random.Range(0.0f, 360.0f),Random.Range(0.0f, 360.0f));
		// Scale multiplies per component, so with rotation (0,0,1) a random (120,40,200) becomes
		// (0,0,200).
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}

	// Update is called once per frame
	void Update () {
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}		
}
