using UnityEngine;

/// <summary>
/// The hero's control, on its root object: walks by the arrow keys at speed, and on the dash key
/// charges at dashSpeed for dashTime seconds in the direction it last moved, whatever the keys.
/// </summary>
public class ThirdPersonController : MonoBehaviour {
	
	public float speed = 6f;
	public float dashSpeed = 20f;
	public float dashTime = 0.5f;
	public KeyCode dashKey = KeyCode.Space;
	
	// The street runs along x, so the hero charges ahead before it has moved at all.
	private Vector3 _direction = new Vector3(1f, 0f, 0f);
	private float _dashTimeLeft;
	
	public bool isDashing{
		get{
			return _dashTimeLeft > 0f;
		}
	}
	
	void Update () {
		if(Input.GetKeyDown(dashKey)){
			ForceSlam();
		}
		Vector3 move = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
		if(isDashing){
			_dashTimeLeft -= Time.deltaTime;
			transform.position += _direction * (dashSpeed * Time.deltaTime);
		}else if(move.magnitude > 0f){
			_direction = move.normalized;
			transform.position += _direction * (speed * Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Throws the hero into a dash at once.
	/// </summary>
	public void ForceSlam(){
		_dashTimeLeft = dashTime;
	}
}
