/*
 * On its first trigger entry, loads the menu scene five seconds later.
 */
using UnityEngine;

public class BackToMenu : MonoBehaviour {
	
	private bool usable = true;
	
	void OnTriggerEnter(){
		if(usable){
			Invoke("BackMenu", 5f);
			usable = false;
		}
	}
	
	void BackMenu(){
		Application.LoadLevel("menu");
	}
}
