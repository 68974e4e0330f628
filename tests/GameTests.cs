using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the scripts keep static totals.
public class GameTests {
	
	static void Run(int frames){
		for(int i = 0; i < frames; i++){
			Application.RunFrame(1f / 30f);
		}
	}
	
	static void Load(string level){
		Program.Register();
		Application.LoadLevel(level);
		Run(1);
	}
	
	static Transform Hero{ get{ return GameObject.Find("hero").transform; } }
	static Scoring Hud{ get{ return Scoring.instance; } }
	
	static void Touch(string name){
		Hero.position = new Vector3(-50f, 0f, 0f);
		Run(1);
		Hero.position = GameObject.Find(name).transform.position;
		Run(1);
	}
	
	static bool Nice(string wall){
		return GameObject.Find(wall).GetComponent<SpecialWall>()._niceTransform.gameObject.activeSelf;
	}
	
	static void GoneBetween(string name, int still, int gone){
		Run(still);
		Assert.NotNull(GameObject.Find(name));
		Run(gone - still);
		Assert.Null(GameObject.Find(name));
	}
	
	static float Shown(string counter){
		return float.Parse(GUI.drawn[GUI.drawn.IndexOf(counter) + 1]);
	}
	
	static float Angle(Vector3 a, Vector3 b){
		return MathF.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (a.magnitude * b.magnitude), -1f, 1f)) * 180f / MathF.PI;
	}
	
	[Fact]
	public void MenuPlaysAndQuits(){
		Load("game");
		Scoring.AddCasualty(1);
		Run(3);
		Load("menu");
		GUI.click = new Vector3(5f, 5f, 0f);
		Run(1);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(Application.quit);
		GUI.click = new Vector3(900f, 600f, 0f);
		Run(1);
		Assert.True(Application.quit);
		Application.quit = false;
		GUI.click = new Vector3(350f, 600f, 0f);
		Run(1);
		Assert.Equal("game", Application.loadedLevelName);
		Run(1);
		Assert.True(Hud.casualties == 0 && Shown("casualties") == 0);
	}
	
	[Fact]
	public void HeroWalksPinnedOnZAndDashesForDashTime(){
		Load("game");
		Input.held.UnionWith(new[]{ KeyCode.LeftArrow, KeyCode.UpArrow });
		Run(15);
		float x = Hero.position.x;
		Assert.True(x < -2f && Hero.position.z == 0f);
		Input.pressed.Add(KeyCode.Space);
		Run(14);
		Assert.True(Player.isDashing && Hero.position.x - x < 3f * x);
		Run(2);
		Input.held.Clear();
		Assert.False(Player.isDashing);
		
		Touch("slamZone");
		Assert.True(Player.isDashing);
	}
	
	[Fact]
	public void WallsBreakByTypeAndDelay(){
		Load("game");
		float damage = Hud.damage;
		int casualties = Hud.casualties;
		SpecialWall light = GameObject.Find("lightWall").GetComponent<SpecialWall>();
		Touch("lightWall");
		Assert.False(Nice("lightWall"));
		Assert.True(light._destroyedTransform.gameObject.activeSelf);
		Assert.False(light.collider.enabled);
		Assert.Equal(damage + 500f, Hud.damage);
		Assert.Equal("crash", light.audio.lastPlayed.name);
		Run(1);
		Assert.Contains(light._newsToFeed, GUI.drawn);
		GoneBetween("dust", 25, 31);
		
		Touch("mediumWall");
		Assert.True(Nice("mediumWall"));
		GameObject.Find("mediumWall").GetComponent<SpecialWall>()._destroyDelay = 1f;
		Player.ForceSlam();
		Touch("mediumWall");
		Touch("mediumWall");
		Assert.True(Nice("mediumWall"));
		Run(31);
		Assert.False(Nice("mediumWall"));
		Assert.Equal(casualties + 1, Hud.casualties);
		
		Player.ForceSlam();
		Touch("heavyWall");
		Assert.True(Nice("heavyWall"));
	}
	
	[Fact]
	public void CarSwapsLooksKeepsItsColliderAndCountsOnce(){
		Load("game");
		Car car = GameObject.Find("car").GetComponent<Car>();
		int casualties = Hud.casualties;
		Touch("car");
		Assert.False(car.nice.gameObject.activeSelf);
		Assert.True(car.destroyed.gameObject.activeSelf);
		Assert.True(car.collider.enabled);
		Touch("car");
		Assert.Equal(casualties + 2, Hud.casualties);
	}
	
	[Fact]
	public void GuyIdlesWavesFleesAndFliesOff(){
		Load("game");
		GameObject.Find("guy1").transform.position = new Vector3(500f, 0f, 0f);
		Transform guy = GameObject.Find("guy0").transform;
		foreach(var (x, frames, clip) in new[]{ (-50f, 5, "idle"), (guy.position.x - 7f, 5, "coucou"), (guy.position.x - 3f, 5, "flee"), (-50f, 45, "flee"), (-50f, 30, "idle") }){
			Hero.position = new Vector3(x, 0f, 0f);
			Run(frames);
			Assert.Equal(clip, guy.GetComponent<Animation>().playing);
		}
		int casualties = Hud.casualties;
		guy.position = Hero.position;
		Run(10);
		Assert.Equal(casualties + 1, Hud.casualties);
		Assert.True(guy.position.y > 1f);
		GoneBetween("guy0", 30, 38);
	}
	
	[Fact]
	public void TargetCountsLeavesTheReadoutAndGoes(){
		Load("game");
		int casualties = Hud.casualties;
		Touch("target");
		Assert.Equal(casualties + 1, Hud.casualties);
		Assert.Empty(Hud._targets);
		Run(1);
		Assert.Contains("Mayor sent flying", GUI.drawn);
		GoneBetween("target", 84, 92);
	}
	
	[Fact]
	public void TargetTextShowsOnceForItsTime(){
		Load("game");
		string text = GameObject.Find("targetText").GetComponent<TargetTextTrigger>().text;
		Touch("targetText");
		Assert.Contains(text, GUI.drawn);
		Assert.DoesNotContain("newsBar", GUI.drawn);
		Run(61);
		Assert.Contains("newsBar", GUI.drawn);
		foreach(float x in new[]{ -50f, 6f }){
			Hero.position = new Vector3(x, 0f, 0f);
			Run(1);
		}
		Assert.DoesNotContain(text, GUI.drawn);
	}
	
	[Fact]
	public void CountersClimbToTheTotalsAndDistanceIsTwiceTheHeros(){
		Load("game");
		float damage = Hud.damage;
		int casualties = Hud.casualties;
		Input.pressed.Add(KeyCode.KeypadPlus);
		for(int i = 0; i < 60; i++){
			Run(1);
			Assert.True(Shown("damage") <= Hud.damage && Shown("casualties") <= Hud.casualties);
		}
		Assert.True(Hud.damage >= damage + 100f && Hud.casualties > casualties);
		Assert.True(Shown("damage") == Hud.damage && Shown("casualties") == Hud.casualties);
		Assert.Equal((int)(Vector3.Distance(GameObject.Find("target").transform.position, Hero.position) * 2f), Shown("distance"));
	}
	
	[Fact]
	public void TickerKeepsTheThreeNewestHeadlines(){
		Load("game");
		foreach(string headline in new[]{ "a", "b", "c", "d", "" }){
			Scoring.AddNews(headline, 3f);
		}
		HashSet<string> seen = new HashSet<string>();
		for(int i = 0; i < 300; i++){
			Run(1);
			seen.UnionWith(GUI.drawn);
		}
		Assert.Superset(new HashSet<string>{ "b", "c", "d" }, seen);
		Assert.DoesNotContain("a", seen);
	}
	
	[Fact]
	public void CameraFollowsAndTurnsTowardTheHero(){
		Load("game");
		Transform camera = GameObject.Find("camera").transform;
		Vector3 ahead = new Vector3(0f, 0f, 1f);
		Hero.position = new Vector3(-20f, 0f, 0f);
		for(int i = 0; i < 90; i++){
			Vector3 forward = camera.rotation * ahead;
			Run(1);
			Assert.True(Angle(forward, camera.rotation * ahead) <= camera.GetComponent<SmoothLookAt>()._speed + 0.01f);
		}
		Assert.True(Vector3.Distance(camera.position, Hero.position + new Vector3(0f, 3f, -10f)) < 3f);
		Assert.True(Angle(camera.rotation * ahead, Hero.position - camera.position) < 5f);
	}
	
	[Fact]
	public void BackToMenuLoadsFiveSecondsAfterTheFirstTouch(){
		Load("game");
		Touch("backToMenu");
		Run(60);
		Touch("backToMenu");
		Run(85);
		Assert.Equal("game", Application.loadedLevelName);
		Run(4);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
