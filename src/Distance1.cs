using UnityEngine;

public class Distance1 : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Distance is in world units; CakeEat is only ever switched on here, never back off.
        if(Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) <= 4)
        {
            gameObject.GetComponent<CakeEat>().enabled = true;
        }
    }
}
