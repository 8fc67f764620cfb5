/*
 * Counts the rats the cat catches and, per level, plays the catch sequence and reveals that
 * level's exit object once enough rats are caught. OnCollisionEnter reads
 * GameManager1.Instance.CurrentLevel, raises the shared static count and runs the branch that
 * matches the new count. Each branch starts RatCatchScene, which shows the catch scene child for 3
 * seconds and then restores the joystick and clears GameManager1.Call. Update copies count into
 * the ratsdead label every frame, and Awake zeroes it so each scene starts counting from nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CatchRat : MonoBehaviour
{
    public GameObject CatchScene;
    public GameObject joystick;
    public Text ratsdead;
    /// <summary>
    /// These are the exit objects, one per level: finalDest for level 1, finalDest1 for level 2,
    /// and finalDest3 to finalDest6 for levels 3 to 6. This class only ever activates them, on the
    /// level's last counted catch.
    /// </summary>
    public GameObject finalDest;
    public GameObject finalDest1;
    public GameObject finalDest3;
    public GameObject finalDest4;
    public GameObject finalDest5;
    public GameObject finalDest6;
    /// <summary>
    /// This object must carry a time component, because every catch sets its timebar to 40.
    /// </summary>
    public GameObject player;
    
    private void Awake()
    {
        // count is static, so every CatchRat shares it and it outlives scene loads. This reset is
        // what starts each scene at zero, and any CatchRat that wakes mid-game zeroes it as well.
        count = 0;
    }

    private void Update()
    {
        // The label is written every frame rather than on each catch, so it also shows counts past
        // the level's last branch. For example, a fifth rat on level 4 makes it read 5.
        ratsdead.text = count.ToString();
    }
    /// <summary>
    /// This numbers the catches in the current level; its value after the increment decides which
    /// branch of the level block runs.
    /// </summary>
    static int count = 0;
    /// <summary>
    /// Catch scenes still running.
    /// </summary>
    int catchScenes;
    /// <summary>
    /// Every collision with a "Rat" raises the count at most once, inside whichever level block
    /// matches. A caught rat has its NavMeshAgent off, so touching the cat again before it is
    /// destroyed adds no catch.
    /// </summary>
    void OnCollisionEnter(Collision Obj)
    {
        // Only levels 1 to 6 have blocks. On any other level a rat contact changes nothing, not
        // even count.
        if (Obj.gameObject.tag == "Rat" && Obj.gameObject.GetComponent<NavMeshAgent>().enabled)
        {
            // Level 1 needs one catch: count 1 plays the sequence and activates finalDest right
            // away.
            if (GameManager1.Instance.CurrentLevel == 1)
            {
                count++;

                if (count == 1)
                {
                    print("Rat Catch");
                    // This is set true on every catch and cleared only by the last RatCatchScene
                    // still running, so it stays true while any catch scene is showing.
                    GameManager1.Call = true;
                    // The joystick is hidden on every catch. With overlapping catches it is hidden
                    // again while already hidden, which has no effect.
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    // Only level 1 turns off the rat's Animals_AI; the other levels disable the
                    // agent alone.
                    Obj.gameObject.GetComponent<Animals_AI>().enabled = false;
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    // The coroutine runs at once up to its 3-second wait, so the scene child is
                    // already active before the rat's die clip starts.
                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    // Each catch sets timebar to 40 rather than adding to it, so back-to-back
                    // catches leave the same value as one.
                    player.GetComponent<time>().timebar = 40;
                    // Destroy is delayed by 5 seconds, longer than the 3-second catch scene, which
                    // leaves the die clip time to play.
                    Destroy(Obj.gameObject, 5);
                    finalDest.SetActive(true);


                }
            }



            // Level 2 needs two catches: the first only plays the sequence, and the second also
            // activates finalDest1. For example, the first rat makes count 1 and runs the first
            // branch; the second makes count 2, fails the count == 1 test and runs the second
            // branch.
            if (GameManager1.Instance.CurrentLevel == 2)
            {
                count++;

                if (count == 1)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                // Separate ifs still run at most one branch, because count does not change between
                // the tests.
                if (count == 2)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                    finalDest1.SetActive(true);

                }



            }


            // Level 3 needs three catches, and finalDest3 is activated on the third.
            if (GameManager1.Instance.CurrentLevel == 3)
            {

                count++;

                if (count == 1)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                if (count == 2)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                if (count == 3)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                    finalDest3.SetActive(true);

                }


            }



            // Level 4 needs four catches, with finalDest4 on the fourth. A fifth rat here still
            // raises count to 5 but matches no branch. It is then neither animated nor destroyed,
            // and its agent stays on, so each later contact with it counts again.
            if (GameManager1.Instance.CurrentLevel == 4)
            {
                count++;

                if (count == 1)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                if (count == 2)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                if (count == 3)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                if (count == 4)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                    finalDest4.SetActive(true);

                }


            }




            // Level 5 also stops at four catches, with finalDest5 activated on the fourth.
            if (GameManager1.Instance.CurrentLevel == 5)
            {
                count++;

                if (count == 1)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                if (count == 2)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                if (count == 3)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                if (count == 4)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                    finalDest5.SetActive(true);

                }


            }


            // Level 6 likewise needs four catches and activates finalDest6 on the fourth.
            if (GameManager1.Instance.CurrentLevel == 6)
            {
                count++;

                if (count == 1)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                if (count == 2)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                if (count == 3)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                }
                if (count == 4)
                {
                    print("Rat Catch");
                    GameManager1.Call = true;
                    joystick.SetActive(false);
                    GetComponent<Animation>().Play("Cat_arm|attack");
                    Obj.gameObject.GetComponent<NavMeshAgent>().enabled = false;

                    StartCoroutine(RatCatchScene());
                    Obj.gameObject.GetComponent<Animation>().Play("die");
                    player.GetComponent<time>().timebar = 40;
                    Destroy(Obj.gameObject, 5);
                    finalDest6.SetActive(true);

                }


            }







        }
    }
    /// <summary>
    /// Shows the first child, which holds the catch scene, for 3 seconds, then hands control back.
    /// Each catch starts its own copy; with two catches less than 3 seconds apart, only the last
    /// copy to finish hides the scene and brings the joystick back.
    /// </summary>
    IEnumerator RatCatchScene()
    {

        catchScenes++;
        // GetChild(0) needs the cat to have at least one child, with the scene as the first;
        // reordering the children changes what is shown.
        transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(3);
        if (--catchScenes > 0) yield break;
        // The Animator is disabled before the child is hidden, and turned back on last so that the
        // next catch scene plays.
        transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = false;
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = true;
        // This clears the Call flag that each catch set in OnCollisionEnter.
        GameManager1.Call = false;
        joystick.SetActive(true);
    }

    IEnumerator RatCatch()
    {

        yield return new WaitForSeconds(5);
        CatchScene.SetActive(false);



    }
}
