// A plain stand-in for the engine, not the engine: objects, components and the devices the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	
	public class Object {
		public string name;
		
		public static void Destroy(Object obj, float t = 0f){
			GameObject go = (GameObject)obj;
			go.destroyAt = Math.Min(go.destroyAt, Time.time + t);
		}
		
		// An inactive original stands for a prefab outside the level: its copy is active.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			Component source = (Component)original;
			GameObject go = new GameObject(source.gameObject.name);
			go.transform.position = position;
			go.transform.rotation = rotation;
			foreach(Component c in source.gameObject.components){
				Component n = (Component)c.MemberwiseClone();
				n.gameObject = go;
				go.components.Add(n);
			}
			return go.components[source.gameObject.components.IndexOf(source)];
		}
	}
	
	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		internal float destroyAt = float.MaxValue;
		
		public GameObject(string name){
			this.name = name;
			transform = new Transform{ gameObject = this };
			Application.objects.Add(this);
		}
		
		public bool activeInHierarchy{
			get{ return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		
		public T AddComponent<T>() where T : Component, new(){
			T c = new T{ gameObject = this };
			components.Add(c);
			return c;
		}
		
		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		
		public void SetActive(bool value){
			activeSelf = value;
		}
		
		public static GameObject Find(string name){
			return Application.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}
	
	public class Component : Object {
		public GameObject gameObject;
		
		public Transform transform{ get{ return gameObject.transform; } }
		public AudioSource audio{ get{ return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody{ get{ return GetComponent<Rigidbody>(); } }
		public Collider collider{ get{ return GetComponent<Collider>(); } }
		public Animation animation{ get{ return GetComponent<Animation>(); } }
		
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
		
		internal virtual void Step(){
		}
	}
	
	public class Behaviour : Component {
		public bool enabled = true;
	}
	
	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time){
			InvokeRepeating(methodName, time, 0f);
		}
		
		public void InvokeRepeating(string methodName, float time, float repeatRate){
			Application.calls.Add((this, methodName, Time.time + time, repeatRate));
		}
	}
	
	public class Transform : Component {
		private Vector3 _local;
		private Transform _parent;
		public Quaternion rotation = Quaternion.identity;
		
		public Vector3 position{
			get{ return _parent == null ? _local : _parent.position + _local; }
			set{ _local = _parent == null ? value : value - _parent.position; }
		}
		
		public Transform parent{
			get{ return _parent; }
			set{
				Vector3 p = position;
				_parent = value;
				position = p;
			}
		}
		
		public void Translate(float x, float y, float z){
			position += rotation * new Vector3(x, y, z);
		}
	}
	
	// A sphere of the given radius around its object.
	public class Collider : Behaviour {
		public float radius;
	}
	
	public enum ForceMode { Impulse }
	
	public class Rigidbody : Component {
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		
		public void AddForce(float x, float y, float z, ForceMode mode){
			velocity += new Vector3(x, y, z);
		}
		
		public void AddTorque(float x, float y, float z, ForceMode mode){
			angularVelocity += new Vector3(x, y, z);
		}
		
		internal override void Step(){
			if(!isKinematic){
				if(useGravity){
					velocity.y -= 9.81f * Time.deltaTime;
				}
				transform.position += velocity * Time.deltaTime;
			}
		}
	}
	
	// There is no navmesh: an enabled agent walks straight to its destination.
	public class NavMeshAgent : Behaviour {
		public float speed;
		public Vector3 destination;
		private bool _hasPath;
		
		public void SetDestination(Vector3 target){
			destination = target;
			_hasPath = true;
		}
		
		internal override void Step(){
			if(enabled && _hasPath){
				Vector3 way = destination - transform.position;
				transform.position = way.magnitude <= speed * Time.deltaTime ? destination : transform.position + way.normalized * (speed * Time.deltaTime);
			}
		}
	}
	
	public class AudioSource : Component {
		public AudioClip lastPlayed;
		
		public void PlayOneShot(AudioClip clip){
			lastPlayed = clip;
		}
	}
	
	public class Animation : Component {
		public string playing;
		
		public void Play(string animation){
			playing = animation;
		}
	}
	
	public class ParticleSystem : Component {}
	public class AudioClip : Object {}
	public class AnimationClip : Object {}
	public class Texture2D : Object {}
	public class GUIStyle {}
}
