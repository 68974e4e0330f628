// A plain stand-in for the engine, not the engine: the math types the scripts use.
using System;
using N = System.Numerics;

namespace UnityEngine {
	
	public struct Vector3 {
		public float x, y, z;
		
		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 zero{ get{ return new Vector3(0f, 0f, 0f); } }
		public float magnitude{ get{ return MathF.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized{ get{ return magnitude > 0f ? this * (1f / magnitude) : zero; } }
		
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		
		public static float Distance(Vector3 a, Vector3 b){ return (a - b).magnitude; }
		
		// A critically damped spring that settles on target in about smoothTime seconds.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime){
			float omega = 2f / smoothTime;
			float k = omega * Time.deltaTime;
			float decay = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);
			Vector3 change = current - target;
			Vector3 temp = (currentVelocity + change * omega) * Time.deltaTime;
			currentVelocity = (currentVelocity - temp * omega) * decay;
			return target + (change + temp) * decay;
		}
	}
	
	public struct Quaternion {
		private N.Quaternion _q;
		
		private Quaternion(N.Quaternion q){
			_q = q;
		}
		
		public static Quaternion identity{ get{ return new Quaternion(N.Quaternion.Identity); } }
		
		public static Quaternion LookRotation(Vector3 forward){
			float yaw = MathF.Atan2(forward.x, forward.z);
			float pitch = -MathF.Atan2(forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z));
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(yaw, pitch, 0f));
		}
		
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta){
			float angle = 2f * MathF.Acos(MathF.Min(MathF.Abs(N.Quaternion.Dot(from._q, to._q)), 1f)) * 180f / MathF.PI;
			return angle <= maxDegreesDelta ? to : new Quaternion(N.Quaternion.Slerp(from._q, to._q, maxDegreesDelta / angle));
		}
		
		public static Vector3 operator *(Quaternion rotation, Vector3 point){
			N.Vector3 v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation._q);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}
	
	public struct Rect {
		public float x, y, width, height;
		
		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		
		public bool Contains(Vector3 point){
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}
	
	public static class Mathf {
		public static int Clamp(int value, int min, int max){ return Math.Clamp(value, min, max); }
		public static float Clamp(float value, float min, float max){ return Math.Clamp(value, min, max); }
		public static float Lerp(float a, float b, float t){ return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}
	
	public static class Random {
		private static System.Random _random = new System.Random();
		
		public static int Range(int min, int max){ return _random.Next(min, max); }
		public static float Range(float min, float max){ return min + (float)_random.NextDouble() * (max - min); }
		
		public static Vector3 insideUnitSphere{
			get{
				Vector3 p;
				do{
					p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				}while(p.magnitude > 1f);
				return p;
			}
		}
	}
	
	public struct Keyframe {
		public float time, value;
		
		public Keyframe(float time, float value){
			this.time = time;
			this.value = value;
		}
	}
	
	// Straight lines between the keys, flat beyond the first and the last.
	public class AnimationCurve {
		private Keyframe[] _keys;
		
		public AnimationCurve(params Keyframe[] keys){
			_keys = keys;
		}
		
		public float Evaluate(float time){
			for(int i = 1; i < _keys.Length; i++){
				if(time < _keys[i].time){
					Keyframe a = _keys[i - 1], b = _keys[i];
					return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
				}
			}
			return _keys[_keys.Length - 1].value;
		}
	}
}
