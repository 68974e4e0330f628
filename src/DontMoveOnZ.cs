/*
 * Holds the object at its starting z every frame, while x and y move freely.
 */
using UnityEngine;

public class DontMoveOnZ : MonoBehaviour {
	
	private float _startZ;
	private Vector3 _position;
	void Start(){
		_startZ = transform.position.z;
	}
	void Update () {
		_position = transform.position;
		_position.z = _startZ;
		transform.position = _position;
	}
}
