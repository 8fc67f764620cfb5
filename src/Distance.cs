using UnityEngine;

public class Distance : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once the Player is within 4 world units, Animals_AI is enabled and stays enabled.
        if(Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) <= 4)
        {
            gameObject.GetComponent<Animals_AI>().enabled = true;
        }
    }
}
