using UnityEngine;

/// <summary>
/// Checked every frame, so an object with no children is destroyed on its first Update.
/// </summary>
public class CFX_AutodestructWhenNoChildren : MonoBehaviour {
	 
	// Update is called once per frame
	void Update () {
		// suicide when no children remaining
		if(transform.childCount == 0)
			Destroy(gameObject);
	}
}
