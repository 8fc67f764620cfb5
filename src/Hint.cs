/*
 * Counts hint pickups in one static counter shared by every instance. Touching a Player-tagged
 * collider adds one, shows the hint button and hides the pickup. hintMinus spends one and hides
 * the button at zero, and Update copies the count into the text each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hint : MonoBehaviour
{
    static int count = 0;
    public GameObject hintbtn;
    public Text hint;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        hint.text = count.ToString();
    }
    private void Awake()
    {
        // Every instance's Awake sets the shared count back to zero, so it starts over when a
        // scene loads its pickups.
        count = 0;
    }
    private void OnTriggerEnter(Collider Obj)
    {
        if (Obj.gameObject.tag == "Player")
        {
            count += 1;
            hint.text = count.ToString();
            hintbtn.SetActive(true);
            hintbtn.GetComponent<Button>().interactable = true;
            this.gameObject.SetActive(false);
        }
    }
    public void hintMinus()
    {
        count -= 1;
        hint.text = count.ToString();
        if (count == 0)
        {
            hintbtn.SetActive(false);
        }
    }
}
