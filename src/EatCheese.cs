/*
 * Walks a NavMeshAgent toward the object tagged "Cheese" and switches it to an attack clip once it
 * gets within 2 units. Start sets the path once and plays the walk clip. Update runs its checks
 * only while getHit is false. PlayAttackAnimation sets getHit, which nothing in this class clears,
 * so after the first close approach Update does nothing for this object.
 */
using UnityEngine;
using System.Collections;

public class EatCheese : MonoBehaviour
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
        // The target position goes to SetDestination only here, so the path does not follow a
        // target that moves later. The distance checks in Update, by contrast, read its live
        // position.
        destination = GameObject.FindWithTag("Cheese").transform;
        agent = gameObject.GetComponent<NavMeshAgent>();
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
            // Vector3.Distance is straight-line, height included. StartCoroutine runs
            // PlayAttackAnimation at once up to its first yield, so getHit is true before this
            // block finishes.
            if (Vector3.Distance(this.transform.position, destination.position) <= 2.0f && attackPlayer == false)
            {
                print("ist Condition");
                attackPlayer = true;
                run_anim = true;
                agent.speed = walkSpeed = 1f;
                StartCoroutine(PlayAttackAnimation());


                StopCoroutine(PlayAttackAnimation());
                print("After ist Condition");

                attackPlayer = false;
            }
            if (Vector3.Distance(this.transform.position, destination.position) <= 2.0f && Vector3.Distance(this.transform.position, destination.position) >= 500 && attackPlayer == false)
            {
                print("2nd Condition");
                agent.speed = walkSpeed = 0.75f;
                attackPlayer = true;
                run_anim = true;
                agent.speed = walkSpeed = 1.5f;
                StartCoroutine(PlayAttackAnimation());

            }
            if (Vector3.Distance(this.transform.position, destination.position) <= 1.0f && Vector3.Distance(this.transform.position, destination.position) >= 500 && attackPlayer == false)
            {
                print("3rd Condition");
                attackPlayer = true;
                run_anim = true;
                agent.speed = walkSpeed = 1f;
                StartCoroutine(PlayAttackAnimation());

            }

            if (Vector3.Distance(this.transform.position, destination.position) <= 1.0f && Vector3.Distance(this.transform.position, destination.position) >= 500 && attackPlayer == false)
            {
                print("4th Condition");
            }
            agent.speed = walkSpeed = 0.75f;

            if (Vector3.Distance(this.transform.position, destination.position) <= 1.0f && Vector3.Distance(this.transform.position, destination.position) >= 300 && attackPlayer == false)
            {
                print("5th Condition");
            }
            agent.speed = walkSpeed = 0.5f;
            if (Vector3.Distance(this.transform.position, destination.position) <= 1.0f && Vector3.Distance(this.transform.position, destination.position) >= 1000 && attackPlayer == false)
            {
                print("6th Condition");
            }
            // This is the last speed write in the frame, so the Inspector's walkSpeed holds only
            // until the first Update. For example, at 1 unit per second and a 0.02 s frame, the
            // push below moves the agent 0.02 units along its facing.
            agent.speed = walkSpeed = 1f;
            if (attackPlayer == false)
            {
                agent.Move(transform.forward * Time.deltaTime * walkSpeed);
            }

            // This is reached only in the frame the first distance block ran, because the
            // coroutine set getHit after the outer check. attackAnims needs at least one clip.
            if (getHit == true)
            {

                gameObject.GetComponent<Animation>().Play(attackAnims[0].name);
            }
        }
    }


    IEnumerator PlayAttackAnimation()
    {
        // run_anim is set before every StartCoroutine in this class, so this body runs each time.
        if (run_anim == true)
        {
            print("Eat piza");
            getHit = true;
            gameObject.GetComponent<Animation>().CrossFade(attackAnims[0].name);

            yield return new WaitForSeconds(0.15f);




        }
    }
}
