using UnityEngine;

public class DontMoveOnZ : MonoBehaviour {
	
	private float _startZ;
	private Vector3 _p;
	void Start(){
		_startZ = transform.position.z;
	}
	/// <summary>
	/// Pins z to its starting value each frame, whatever moved it.
	/// </summary>
	void Update () {
		_p = transform.position;
		_p.z = _startZ;
		transform.position = _p;
	}
}
