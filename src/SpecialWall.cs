/*
 * A breakable wall. A trigger entry breaks a LIGHT wall, and breaks a MEDIUM wall only while the
 * player is dashing; HEAVY and POLICE walls are never broken here. Breaking can happen now or
 * after _destroyDelay. It swaps in the destroyed model, plays sound and particles, turns off the
 * collider and sends damage, casualties and news to Scoring.
 */
using UnityEngine;

public class SpecialWall : MonoBehaviour {
	
	public WallType _wallType;
	
	
	public float _destroyDelay;
	
	public int _casualtiesValue;
	public int _damageValue;
	public string _newsToFeed;
	public float _newsTime;
	public ParticleSystem _destroyParticles;
	public Vector3 _destroyedParticlesOffset;
	public AudioClip _destroySound;
	public Transform _niceTransform;
	public Transform _destroyedTransform;
	
	
	protected bool _destroyed;
	
	void Start () {
		if(_destroyedTransform != null){
			_destroyedTransform.gameObject.SetActive(false);
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(!_destroyed){
			if(_wallType == WallType.LIGHT){
				DestroyWall();
			}else if(_wallType == WallType.MEDIUM){
				if(Player.isDashing){
					DestroyWall();
				}
			}else if(_wallType == WallType.HEAVY){
			}
		}
		
	
	}
	
	void DestroyWall(){
		if(_destroyDelay == 0f){
			ApplyDestroy();
		}else{
			// The wall is marked destroyed now, so trigger entries during the delay can't break it
			// a second time.
			_destroyed = true;
			Invoke("ApplyDestroy", _destroyDelay);
		}
	}
	
	protected virtual void ApplyDestroy(){
		if(_destroySound != null){
			audio.PlayOneShot(_destroySound);
		}
		if(_destroyParticles != null){
			Instantiate(_destroyParticles, transform.position + _destroyedParticlesOffset, Quaternion.identity);
		}
		if(_destroyedTransform != null){
			_destroyedTransform.gameObject.SetActive(true);
		}
		// Unlike _destroyedTransform, this field has no null check, so it must be assigned.
		_niceTransform.gameObject.SetActive(false);
		_destroyed = true;
		
		collider.enabled = false;
		
		Scoring.AddDamage(_damageValue);
		Scoring.AddCasualty(_casualtiesValue);
		Scoring.AddNews(_newsToFeed, _newsTime);
	}
}
public enum WallType{
	LIGHT,
	MEDIUM,
	HEAVY,
	POLICE
}
