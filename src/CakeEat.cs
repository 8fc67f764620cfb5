/*
 * Walks a NavMeshAgent toward the object tagged "Cake" and switches it to an attack clip once it
 * gets within 2 units. Start finds the target, sets the path and plays the walk clip. Update
 * checks the distance each frame, but only while getHit is false. PlayAttackAnimation sets getHit,
 * and nothing in this class sets it back, so from then on Update does nothing for this object.
 */
using UnityEngine;
using System.Collections;

public class CakeEat : MonoBehaviour
{
    public Transform destination;
    public AnimationClip[] attackAnims;
    public AnimationClip[] getHitAnims;
    public AnimationClip walkAnim;
    public NavMeshAgent agent;
    public bool attackPlayer;
    public bool getHit;
    public float walkSpeed;
    bool run_anim, runbite_anim, bigbite, smallbite_anim;



    void Start()
    {
        // The target's position goes to SetDestination only here, so the path does not follow a
        // target that moves later. Update's distance checks, by contrast, read its live position.
        destination = GameObject.FindWithTag("Cake").transform;
        agent = gameObject.GetComponent<NavMeshAgent>();
        // The Inspector's walkSpeed lasts only until the first Update, which overwrites both it
        // and agent.speed with 0.5 every frame.
        agent.speed = walkSpeed;
        gameObject.GetComponent<Animation>().Play(walkAnim.name);
        attackPlayer = false;
        getHit = false;
        agent.SetDestination(destination.position);
        attackPlayer = false;
    }

    void Update()
    {
        if (getHit == false)
        {
            // Vector3.Distance is straight-line, height included. The coroutine started here runs
            // at once up to its first yield, so getHit is already true when this block ends.
            if (Vector3.Distance(this.transform.position, destination.position) <= 2.0f && attackPlayer == false)
            {
                print("ist Condition");
                attackPlayer = true;
                run_anim = true;
                agent.speed = walkSpeed = 0.5f;
                StartCoroutine(PlayAttackAnimation());


                StopCoroutine(PlayAttackAnimation());
                print("After ist Condition");

                attackPlayer = false;
            }
            if (Vector3.Distance(this.transform.position, destination.position) <= 2.0f && Vector3.Distance(this.transform.position, destination.position) >= 500 && attackPlayer == false)
            {
                print("2nd Condition");
                agent.speed = walkSpeed = 0.5f;
                attackPlayer = true;
                run_anim = true;
                agent.speed = walkSpeed = 0.5f;
                StartCoroutine(PlayAttackAnimation());

            }
            if (Vector3.Distance(this.transform.position, destination.position) <= 1.0f && Vector3.Distance(this.transform.position, destination.position) >= 500 && attackPlayer == false)
            {
                print("3rd Condition");
                attackPlayer = true;
                run_anim = true;
                agent.speed = walkSpeed = 1.0f;
                StartCoroutine(PlayAttackAnimation());

            }

            if (Vector3.Distance(this.transform.position, destination.position) <= 1.0f && Vector3.Distance(this.transform.position, destination.position) >= 500 && attackPlayer == false)
            {
                print("4th Condition");
            }
            agent.speed = walkSpeed = 0.5f;

            if (Vector3.Distance(this.transform.position, destination.position) <= 1.0f && Vector3.Distance(this.transform.position, destination.position) >= 300 && attackPlayer == false)
            {
                print("5th Condition");
            }
            agent.speed = walkSpeed = 0.5f;
            if (Vector3.Distance(this.transform.position, destination.position) <= 1.0f && Vector3.Distance(this.transform.position, destination.position) >= 1000 && attackPlayer == false)
            {
                print("6th Condition");
            }
            agent.speed = walkSpeed = 0.5f;
            if (attackPlayer == false)
            {
                // This pushes the agent forward on top of its path following. With walkSpeed 0.5
                // and a 0.02 s frame, the agent moves 0.01 units along its facing.
                agent.Move(transform.forward * Time.deltaTime * walkSpeed);
            }

            // This is reached only in the frame the first distance block ran: getHit was false on
            // entry and the coroutine has just set it. Play restarts attackAnims[0], so that array
            // needs at least one clip.
            if (getHit == true)
            {

                gameObject.GetComponent<Animation>().Play(attackAnims[0].name);
            }
        }
    }


    IEnumerator PlayAttackAnimation()
    {
        // run_anim is set before every StartCoroutine in this class, so this body runs on every
        // start.
        if (run_anim == true)
        {
            print("Eat piza");
            getHit = true;
            gameObject.GetComponent<Animation>().CrossFade(attackAnims[0].name);

            yield return new WaitForSeconds(0.15f);




        }
    }
}
