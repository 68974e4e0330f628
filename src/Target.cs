/*
 * A target that, when hit, is flung and spun by physics. It then adds one casualty, posts its
 * news, removes the first entry from Scoring's target list and is destroyed three seconds later.
 */
using UnityEngine;

public class Target : MonoBehaviour {
	public string _newsToFeed;
	public float _newsTime;
	
	void OnTriggerEnter(Collider other){
		Kill();
	}
	
	private void Kill(){
		Scoring.RemoveFirstTarget();
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
		rigidbody.AddForce(-10f,35f,25.5f, ForceMode.Impulse);
		rigidbody.AddTorque(1500f, 1000.25f, 2500f, ForceMode.Impulse);
		collider.enabled = false;
		Scoring.AddCasualty(1);
		Scoring.AddNews(_newsToFeed, _newsTime);
		Destroy(gameObject, 3f);
		
	}
}
