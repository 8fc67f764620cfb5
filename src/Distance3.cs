using UnityEngine;

public class Distance3 : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Looks up the Player tag every frame; ChocoAI stays enabled once turned on.
        if(Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position) <= 4)
        {
            gameObject.GetComponent<ChocoAI>().enabled = true;
        }
    }
}
