/*
 * Any trigger entry forces the player into a slam through Player.ForceSlam.
 */
using UnityEngine;

public class SlamZone : MonoBehaviour {
	
	void OnTriggerEnter(){
		Player.ForceSlam();
	}
}
