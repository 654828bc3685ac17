/*
 * Draws a full-screen menu box with one PLAY button that synchronously loads the scene named in
 * levelToLoad.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GUISkin mainMenuSkin;
	public string levelToLoad;

	void OnGUI()
	{
		GUI.skin = mainMenuSkin;
		GUI.Box (new Rect (0,0,Screen.width,Screen.height), "MAIN MENU");
		if(GUI.Button(new Rect (Screen.width/4+10, Screen.height/4+3*Screen.height/10+10, Screen.width/2 -20, Screen.height/10 ), "PLAY")){
			Application.LoadLevel(levelToLoad);
		}

	}


}
