/*
 * Shows its text in Scoring's target panel for time seconds, once, then removes itself.
 */
using UnityEngine;

public class TargetTextTrigger : MonoBehaviour {

	public string text;
	public float time;
	void OnTriggerEnter(Collider other){
		Scoring.ShowTargetText(text, time);
		Destroy(gameObject);
	}
}
