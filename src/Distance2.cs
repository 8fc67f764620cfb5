using UnityEngine;

public class Distance2 : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Within 4 world units EatCheese is enabled; this script never disables it.
        if(Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) <= 4)
        {
            gameObject.GetComponent<EatCheese>().enabled = true;
        }
    }
}
