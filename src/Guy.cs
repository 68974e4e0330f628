/*
 * A pedestrian that polls its distance to the player every 0.075 to 0.125 seconds. Inside
 * fleeRadius it runs toward a random spot up to 25 units away. Inside coucouRadius it stops and
 * plays coucouClip, and farther out it idles, but only after the flee delay has run out. Any
 * trigger entry sends it tumbling, adds one casualty and destroys it 1.5 seconds later.
 */
using UnityEngine;

public class Guy : MonoBehaviour {

	public float coucouRadius;
	public float fleeRadius;
	public float fleeDelay = 2f;
	public AnimationClip idleClip;
	public AnimationClip coucouClip;
	public AnimationClip fleeClip;
	public Transform _target;
	
	public NavMeshAgent agent;
	private float distance;
	
	private float currentFleeDelay;
	
	public AudioClip[] screamClips;
	public AudioClip[] impactClips;
	
	private GuyState guyState;
	
	enum GuyState{
		IDLE, COUCOU, FLEE
	}
		
	private void Start () {
		agent = GetComponent<NavMeshAgent>();
		Invoke("CheckForHero", Random.Range(0.075f, 0.125f));
		_startAgentSpeed = agent.speed;
	}
	private float _startAgentSpeed;
	
	void CheckForHero(){
		if(!killing){
			distance = Vector3.Distance(transform.position, Player.instance.transform.position);
			if(distance < fleeRadius){
				if(guyState != GuyState.FLEE){
					agent.speed = _startAgentSpeed;
					animation.Play(fleeClip.name);
					// Integer Random.Range leaves out its maximum, so values run from 0 to 99 and
					// the scream plays about 30 % of the time.
					if(Random.Range(0,100) < 30){
						audio.PlayOneShot(screamClips[Random.Range(0, screamClips.Length)]);					
					}
					Vector3 offset = Random.insideUnitSphere * 25f;
					offset.y = 0f;
					agent.SetDestination(transform.position + offset);
				}
				// This is reset on every poll while the guy is in flee range. After the player
				// leaves, at 0.1 per poll, the default 2 lasts about 20 polls.
				currentFleeDelay = fleeDelay;
				guyState = GuyState.FLEE;
			}else if(distance < coucouRadius){
				if(currentFleeDelay == 0f){
					agent.speed = 0f;
					if(guyState != GuyState.COUCOU){
						animation.Play(coucouClip.name);
					}
					guyState = GuyState.COUCOU;
				}
				
			}else{
				if(currentFleeDelay == 0f){
					agent.speed = 0f;
					currentFleeDelay = 0f;
					guyState = GuyState.IDLE;
					animation.Play(idleClip.name);
				}
				
			}
			currentFleeDelay -= 0.1f;
			if(currentFleeDelay < 0f){
				currentFleeDelay = 0f;
			}
			
			// The poll is rescheduled only while not killing, so the chain ends once Kill has run.
			Invoke("CheckForHero", Random.Range(0.075f, 0.125f));
		}
		
	}
	
	void OnTriggerEnter(Collider other){
		Kill();
	}
	
	private bool killing;
	private void Kill(){
		audio.PlayOneShot(impactClips[Random.Range(0, impactClips.Length)]);
		killing = true;
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
		rigidbody.AddForce(Random.Range(-15, 15),Random.Range(12, 17),Random.Range(-15, 15), ForceMode.Impulse);
		// The agent is switched off so the rigidbody alone moves the body while it falls.
		agent.enabled = false;
		rigidbody.AddTorque(100f, 100.25f, 250f, ForceMode.Impulse);
		collider.enabled = false;
		Scoring.AddCasualty(1);
		
		Destroy(gameObject, 1.5f);
		enabled = false;
	}
	
	void OnDrawGizmos(){
	}
}
