/*
 * A follower that eases toward a point above and behind its target, with a random wobble offset of
 * radius up to 2 that is picked again every 0.55 to 0.85 seconds.
 */
using UnityEngine;

public class Follow : MonoBehaviour {
	
	public Transform _target;
	
	public float distance;
	public float height;
	public Vector3 _angle;
	
	private Vector3 _newTarget;
	private Vector3 _velocity;
	
	void Start () {
		_velocity = Vector3.zero;
		transform.position = _target.position;
		// Translate works on local axes here, whereas LateUpdate adds the offset along world axes.
		transform.Translate(0,height,-distance);
		Invoke("PickNewOffset", Random.Range(0.75f, 1.5f));
	}

	private Vector3 _offset;
	void LateUpdate () {
		_newTarget = _target.position;
		_newTarget += new Vector3(0, height, -distance) + _offset;
		// _velocity carries the smoothing state from frame to frame, with a smoothing time of 0.75
		// seconds.
		transform.position = Vector3.SmoothDamp(transform.position, _newTarget, ref _velocity, 0.75f);
	}
	
	public void PickNewOffset(){
		_offset = Random.insideUnitSphere  * 2f;
		
		Invoke("PickNewOffset", Random.Range(0.55f, 0.85f));
	}
}
