/*
 * The main menu: it draws a how-to-play image at the bottom of the screen, with a Play button that
 * loads the game scene and a Quit button.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public Texture2D _howToPlay;
	void OnGUI(){
		GUI.DrawTexture(new Rect(Screen.width/2 - 384, Screen.height - 936, 768,936), _howToPlay);
		if(GUI.Button(new Rect(Screen.width/2 - 334, Screen.height - 430, 100, 50), "Play")){
			Application.LoadLevel("game");
		}
		if(GUI.Button(new Rect(Screen.width/2 + 234, Screen.height - 430, 100, 50), "Quit")){
			Application.Quit();
		}
	}
}
