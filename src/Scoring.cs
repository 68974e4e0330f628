/*
 * Keeps the run's casualty and damage totals in static fields, which other scripts feed through
 * static methods, and draws the HUD. UpdateDisplay repeats every 0.1 seconds: it moves the shown
 * counters toward the real totals and measures the distance to the first target. OnGUI draws the
 * counters, a timed target-text panel and a news ticker. The ticker slides up one of the last
 * three news items at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Scoring : MonoBehaviour {
	
	private static int _casualties;
	private static float _damage;
	
	public AnimationCurve _newsAnim;
	
	public GUIStyle _guiStyle;
	public GUIStyle _scoresGuiStyle;
	
	public float _newsTime;
	
	private static int _currentNews;
	
	public List<Target> _targets;
	private static float _targetDistance;
	
	void Start () {
		InvokeRepeating("UpdateDisplay", 0f, 0.1f);
		
		_news = new List<News>();
		// The totals and ticker are static: a level loaded again starts them afresh.
		_playingNews = false;
		_currentNews = 0;
		_casualties = _displayedCasualties = 0;
		_damage = _displayedDamage = 0f;
		
		// The news label starts just below the bottom edge of the screen; OnGUI then moves its y.
		_newsRect = new Rect((Screen.width/2) - 340,Screen.height,680, 50);
		
		_syntheBotRect = _newsRect;
		_syntheBotRect.height = 150f;
		_syntheBotRect.y = Screen.height - 150f;
		
		instance = this;
	}
	public static Scoring instance;
	
	public Texture2D _syntheBot;
	public Texture2D _moneyBg;
	public Texture2D _deathBg;
	public Texture2D _distanceBg;
	public Texture2D _targetBg;
	
	private static int _displayedCasualties;
	private static float _displayedDamage;
	
	public int casualties{
		get{
			return _casualties;
		}
	}
	
	
	public float damage{
		get{
			return _damage;
		}
	}
	
	private static List<News> _news;
	private static bool _playingNews;
	private static float _currentNewsTime;
	private static Rect _newsRect;
	private static Rect _syntheBotRect;
	private static bool _showingTargetText;
	private static float _targetTextTime;
	
	void Update(){
		if(Input.GetKeyDown(KeyCode.KeypadPlus)){
			_damage += Random.Range(100, 12000);
			_casualties += Random.Range(1, 7);
		}
		// A new ticker cycle starts once the last one has ended and some news is stored, and each
		// cycle lasts this component's _newsTime.
		if(!_playingNews){
			if(_news.Count > 0){
				_currentNewsTime = _newsTime;
				_playingNews = true;
			}
		}
	}
	
	private static string _targetText;
	
	void UpdateDisplay(){
		int localCas = 0;
		float localDamage = 0f;
	
		
		if(_targets.Count > 0){
			 // The readout is twice the world distance, so a target 40 units away shows 80.
			 _targetDistance = Vector3.Distance(_targets[0].transform.position, Player.instance.transform.position) * 2f;
		}
		// On each tick the shown casualties grow by 1 to 3 and the damage by 3017 to 5574, clamped
		// to the real totals. A jump from 0 to 10000 damage therefore counts up over about three
		// ticks.
		if(_casualties > 0){
			 localCas = 1 + Random.Range(0,3);
		}
		if(_damage > 0f){
			localDamage = 3000f + Random.Range(17, 2575);
		}
		if(_displayedCasualties < _casualties){
			_displayedCasualties = Mathf.Clamp(_displayedCasualties + localCas, 0, _casualties);
		}
		if(_displayedDamage < _damage){
			_displayedDamage = Mathf.Clamp(_displayedDamage + localDamage, 0f, _damage);
		}
		
	}
	public static void AddCasualty(int number){
		_casualties += number;
	}
	
	public static void AddDamage(int number){
		_damage += number;
	}
	
	void OnGUI(){
		if(_showingTargetText){
			_targetTextTime -= Time.deltaTime;
			if(_targetTextTime < 0f){
				_targetTextTime = 0f;
				_showingTargetText = false;
			}
			GUI.DrawTexture(new Rect(Screen.width - 200, 25, 200,600), _targetBg);
			GUI.Label(new Rect(Screen.width - 190, 45, 180,580), _targetText, _scoresGuiStyle);
		}
		GUI.DrawTexture(new Rect(0f, 10f, 142, 40), _deathBg);
		GUI.Label(new Rect(7, 20, 142,40), _displayedCasualties.ToString(), _scoresGuiStyle);
		GUI.DrawTexture(new Rect(0f, 50f, 142, 40), _distanceBg);
		GUI.Label(new Rect(7, 60, 142,40), ((int)_targetDistance).ToString(), _scoresGuiStyle);
		GUI.DrawTexture(new Rect(0f, 90f, 142, 40), _moneyBg);
		GUI.Label(new Rect(7, 100, 142,40), _displayedDamage.ToString(), _scoresGuiStyle);
		
		
		if(!_showingTargetText){
			GUI.DrawTexture(_syntheBotRect, _syntheBot);
		}
		// The countdown runs even while the target text hides the news, so an item can expire
		// without being seen.
		if(_playingNews && _currentNewsTime > 0f){
			if(!_showingTargetText){
				GUI.Label(_newsRect, _news[_currentNews].text, _guiStyle);
				// The curve is sampled at time left divided by total, from 1 down to 0. A curve
				// value of 0 puts the label 75 pixels below the screen bottom, and 1 puts it 75
				// pixels above.
				_newsRect.y = Mathf.Lerp(Screen.height + 75, Screen.height - 75, _newsAnim.Evaluate(_currentNewsTime/_newsTime));
			}
			
			_currentNewsTime -= Time.deltaTime;
			if(_currentNewsTime <= 0f){
				_currentNewsTime = 0f;
				_playingNews = false;
				// Moves to the next stored item and wraps back to the first.
				_currentNews++;
				if(_currentNews >= _news.Count){
					_currentNews = 0;
				}
			}
		}
	}
	
	public static void ShowTargetText(string text, float time){
		_targetText = text;
		_showingTargetText = true;
		_targetTextTime = time;
	}
	
	public static void AddNews(string text, float time){
		// Empty text is ignored. Only the newest three items are kept, so the oldest is dropped
		// from the front.
		if(text != string.Empty){
		_news.Add(new News(text));
		if(_news.Count > 3){
			_news.Remove(_news[0]);
		}
		}
	}
	
	public static void RemoveFirstTarget(){
		// Drops the first entry, so the distance readout moves on to the next target.
		if(instance._targets.Count > 0){
			instance._targets.Remove(instance._targets[0]);
		}
	}
}
