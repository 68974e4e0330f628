/*
 * A wall that swaps its nice model for its destroyed one when broken, with the destroyed model
 * hidden at start.
 */
using UnityEngine;

public class Car : SpecialWall {
	public Transform nice;
	public Transform destroyed;
	
	void Start () {
		destroyed.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Plays the same sound and particles and sends the same scores as the base class, but toggles
	/// nice and destroyed and leaves the collider as it is.
	/// </summary>
	protected override void ApplyDestroy () {
		if(_destroySound != null){
			audio.PlayOneShot(_destroySound);
		}
		if(_destroyParticles != null){
			Instantiate(_destroyParticles, transform.position + _destroyedParticlesOffset, Quaternion.identity);
		}
		_destroyed = true;
		nice.gameObject.SetActive(false);
		destroyed.gameObject.SetActive(true);
		
		Scoring.AddDamage(_damageValue);
		Scoring.AddCasualty(_casualtiesValue);
		Scoring.AddNews(_newsToFeed, _newsTime);
	}
}
