using UnityEngine;

public class DestroyAfter : MonoBehaviour {

	public float time;
	// Use this for initialization
	void Start () {
		// Destroys the whole object time seconds after Start, so a time of zero removes it on the
		// next frame.
		Destroy(gameObject, time);
	}
}
