using System;
using System.Collections.Generic;
using UnityEngine;

// The start: does the engine host's part. Builds the levels as their scenes would, then runs each
// line of standard input as a step of 1/30 s frames and prints what the GUI drew.
public static class Program {
	
	public static void Main(){
		Register();
		Application.LoadLevel("menu");
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null){
			int frames = 1;
			Input.held.Clear();
			foreach(string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)){
				string[] xy = word.Split(',');
				if(int.TryParse(word, out int n)){
					frames = n;
				}else if(xy.Length == 2){
					GUI.click = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0f);
				}else if(Enum.TryParse(word, out KeyCode key)){
					Input.held.Add(key);
				}else{
					Console.Error.WriteLine("not a key: " + word);
				}
			}
			Input.pressed.UnionWith(Input.held);
			for(int i = 0; i < frames && !Application.quit; i++){
				Application.RunFrame(1f / 30f);
			}
			Console.WriteLine(Application.loadedLevelName + ": " + string.Join(" | ", GUI.drawn));
		}
	}
	
	public static void Register(){
		Screen.width = 1280;
		Screen.height = 1024;
		Application.levels["menu"] = () => Make("menu", 0f, 0f, null).AddComponent<Menu>()._howToPlay = new Texture2D{ name = "howToPlay" };
		Application.levels["game"] = Game;
	}
	
	// The street runs along x from the hero; nothing touches until the hero comes.
	static void Game(){
		GameObject hero = Make("hero", 0f, 0f, null);
		hero.AddComponent<ThirdPersonController>();
		hero.AddComponent<DontMoveOnZ>();
		Make("body", 0f, 1f, hero.transform).AddComponent<Player>();
		
		GameObject camera = Make("camera", 0f, 0f, null);
		Follow follow = camera.AddComponent<Follow>();
		follow._target = hero.transform;
		follow.distance = 10f;
		follow.height = 3f;
		SmoothLookAt look = camera.AddComponent<SmoothLookAt>();
		look._target = hero.transform;
		look._speed = 2f;
		
		TargetTextTrigger targetText = Make("targetText", 6f, 1f, null).AddComponent<TargetTextTrigger>();
		targetText.text = "Get the mayor!";
		targetText.time = 2f;
		
		GameObject dust = Make("dust", 0f, 0f, null);
		dust.SetActive(false);
		dust.AddComponent<DestroyAfter>().time = 1f;
		Wall<SpecialWall>("lightWall", 14f, WallType.LIGHT, 500, 0, "Wall smashed on Main Street")._destroyParticles = dust.AddComponent<ParticleSystem>();
		
		for(int i = 0; i < 2; i++){
			Guy guy = Make("guy" + i, 45f + 6f * i, 0.5f, null).AddComponent<Guy>();
			guy.coucouRadius = 10f;
			guy.fleeRadius = 4f;
			guy.idleClip = new AnimationClip{ name = "idle" };
			guy.coucouClip = new AnimationClip{ name = "coucou" };
			guy.fleeClip = new AnimationClip{ name = "flee" };
			guy.screamClips = new[]{ new AudioClip{ name = "scream" } };
			guy.impactClips = new[]{ new AudioClip{ name = "impact" } };
			guy.gameObject.AddComponent<NavMeshAgent>().speed = 3f;
			guy.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			guy.gameObject.AddComponent<Animation>();
			guy.gameObject.AddComponent<AudioSource>();
		}
		
		Car car = Wall<Car>("car", 80f, WallType.LIGHT, 9000, 2, "Car crushed, two hurt");
		car.nice = car._niceTransform;
		car.destroyed = car._destroyedTransform;
		Make("slamZone", 93f, 1f, null).AddComponent<SlamZone>();
		Wall<SpecialWall>("mediumWall", 100f, WallType.MEDIUM, 2000, 1, "");
		Wall<SpecialWall>("heavyWall", 115f, WallType.HEAVY, 5000, 0, "Bank wall holds");
		
		Target target = Make("target", 130f, 1f, null).AddComponent<Target>();
		target._newsToFeed = "Mayor sent flying";
		target.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		Make("backToMenu", 150f, 1f, null).AddComponent<BackToMenu>();
		
		Scoring scoring = Make("hud", 0f, 0f, null).AddComponent<Scoring>();
		scoring._syntheBot = new Texture2D{ name = "newsBar" };
		scoring._moneyBg = new Texture2D{ name = "damage" };
		scoring._deathBg = new Texture2D{ name = "casualties" };
		scoring._distanceBg = new Texture2D{ name = "distance" };
		scoring._targetBg = new Texture2D{ name = "targetPanel" };
		scoring._guiStyle = new GUIStyle();
		scoring._scoresGuiStyle = new GUIStyle();
		scoring._newsAnim = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.2f, 1f), new Keyframe(0.8f, 1f), new Keyframe(1f, 0f));
		scoring._newsTime = 3f;
		scoring._targets = new List<Target>{ target };
	}
	
	static GameObject Make(string name, float x, float radius, Transform parent){
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, 0f, 0f);
		if(radius > 0f){
			o.AddComponent<Collider>().radius = radius;
		}
		return o;
	}
	
	static T Wall<T>(string name, float x, WallType type, int damage, int casualties, string news) where T : SpecialWall, new() {
		GameObject o = Make(name, x, 1.5f, null);
		o.AddComponent<AudioSource>();
		T wall = o.AddComponent<T>();
		wall._wallType = type;
		wall._damageValue = damage;
		wall._casualtiesValue = casualties;
		wall._newsToFeed = news;
		wall._newsTime = 3f;
		wall._destroySound = new AudioClip{ name = "crash" };
		wall._niceTransform = Make(name + "Nice", x, 0f, o.transform).transform;
		wall._destroyedTransform = Make(name + "Destroyed", x, 0f, o.transform).transform;
		return wall;
	}
}
