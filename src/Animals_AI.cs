/*
 * Sends a NavMeshAgent toward the object tagged "Pizza", playing the walk clip, and nudges it
 * forward each frame while it is not attacking. Once it comes within 2 units, it starts
 * PlayAttackAnimation, which sets getHit. From then on the whole Update body is skipped. The
 * fields attackPlayer, run_anim and getHit are the state shared between Update and the coroutine.
 */
using UnityEngine;
using System.Collections;

public class Animals_AI : MonoBehaviour {
	public Transform destination;
	public AnimationClip[] attackAnims;
	public AnimationClip[] getHitAnims;
	public AnimationClip walkAnim;
	public NavMeshAgent agent;
	public bool attackPlayer, getHit;
	public float walkSpeed;
	bool run_anim, runbite_anim, bigbite, smallbite_anim;
	// Use this for initialization
	void Start () {
		// If no object carries the "Pizza" tag, FindWithTag returns null and reading transform
		// throws, so Start stops before the agent is set up.
		destination = GameObject.FindWithTag ("Pizza").transform;
		agent = GetComponent<NavMeshAgent>();
		agent.speed = walkSpeed;
		GetComponent<Animation>().Play(walkAnim.name);
		attackPlayer = false;
		getHit = false;
		// The path is set only here, so a moving target is not followed, although the distance
		// checks in Update use its current position.
		agent.SetDestination(destination.position);
		attackPlayer = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(getHit == false){
			
			if(Vector3.Distance(transform.position, destination.position) <= 2 && !attackPlayer)
			{	
				print ("ist Condition");
				
				attackPlayer = true;
				run_anim = true;
				
				agent.speed = walkSpeed =0.5f;
				// A coroutine runs synchronously up to its first yield, so getHit is already true
				// when StartCoroutine returns.
				StartCoroutine(PlayAttackAnimation());
				StopCoroutine(PlayAttackAnimation());
				print ("After ist Condition");
				attackPlayer=false;
			}
			
			if(Vector3.Distance(transform.position, destination.position) <= 2 && Vector3.Distance(transform.position, destination.position) >= 500 && attackPlayer == false)
			{	print ("2nd Condition");
				agent.speed = walkSpeed =0.5f;
				
				attackPlayer = true;
				run_anim = true;
				agent.speed = walkSpeed = 1.5f;
				StartCoroutine(PlayAttackAnimation());
				
			}
			
			if(Vector3.Distance(transform.position, destination.position) <= 1 && Vector3.Distance(transform.position, destination.position) >= 500 && attackPlayer == false)
			{	print ("3rd Condition");
				
				attackPlayer = true;
				run_anim = true;
				agent.speed = walkSpeed =0.5f;
				StartCoroutine(PlayAttackAnimation());
			}
			
			if(Vector3.Distance(transform.position, destination.position) <= 1 && Vector3.Distance(transform.position, destination.position) >= 500 && attackPlayer == false)
			{	print ("4th Condition");
			}
			agent.speed = walkSpeed =0.5f;
			
			if(Vector3.Distance(transform.position, destination.position) <= 1 && Vector3.Distance(transform.position, destination.position) >= 300 && attackPlayer == false)
			{	print ("5th Condition");
			}
			agent.speed = walkSpeed =0.5f;
			
			
			if(Vector3.Distance(transform.position, destination.position) <= 1 && Vector3.Distance(transform.position, destination.position) >= 1000 && attackPlayer == false)
			{
				print ("6th Condition");
			}
			agent.speed = walkSpeed=0.5f;
			
			if(attackPlayer == false)
			{
				// The step is walkSpeed times the frame time, for example 0.5 × 0.02 s = 0.01
				// units in that frame.
				agent.Move(transform.forward * Time.deltaTime * walkSpeed);	
			}
			
			if(getHit == true)
			{
				GetComponent<Animation>().Play(attackAnims[0].name);
			}
		}
	}
	
	// End of Update Function
	
	IEnumerator PlayAttackAnimation()
	{
		// run_anim is set just before each start, so the attack clip plays on the first call.
		if(run_anim == true)
		{ print ("Eat piza");
			getHit = true;
			GetComponent<Animation>().CrossFade(attackAnims[0].name);
			yield return new WaitForSeconds(.15f);
			
		}
	}
}
