/*
 * A static access point to the player. Start stores this instance and the parent's
 * ThirdPersonController, and the static members forward to them, so Start must run before they are
 * used.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	
	private static ThirdPersonController controller;
	private static Player _instance;
	
	void Start(){
		controller = transform.parent.GetComponent<ThirdPersonController>();
		_instance = this;
	}
	
	public static bool isDashing{
		get{
			return controller.isDashing;
		}
	}
	
	public static void ForceSlam(){
		controller.ForceSlam();
	}
	
	public static Player instance{
		get{
			return _instance;
		}
	}
	
	private int side;
}
