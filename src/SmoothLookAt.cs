/*
 * Turns the object toward its target, by no more than _speed degrees each frame.
 */
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {
	
	public Transform _target;
	private Vector3 _previousTargetPosition;
	private Vector3 _deltaTarget;
	
	public float _speed = 0.1f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		_deltaTarget = _target.position - _previousTargetPosition;
		_previousTargetPosition = _target.position;
		Quaternion rotation = Quaternion.LookRotation((_target.position - transform.position).normalized);
		// RotateTowards limits each step in degrees, so a _speed of 0.1 turns 6 degrees per second
		// at 60 frames per second.
		transform.rotation = Quaternion.RotateTowards(transform.rotation, rotation, _speed);
	}
}
