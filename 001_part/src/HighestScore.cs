/*
 * Each GUI pass draws a full-screen background and a centred GAME OVER box, whose blank button
 * near the box's upper left loads the scene named by gameLevel.
 */
using UnityEngine;

public class HighestScore : MonoBehaviour {
	
	public Texture backgroundTexture;
	public string gameLevel;
	public GUISkin Skin;
	
	
	void OnGUI(){
		
		GUI.skin = Skin;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), backgroundTexture);
		
		GUI.Box(new Rect(Screen.width/4,Screen.height/4, Screen.width/2, Screen.height/2),"GAME OVER");

		if(GUI.Button(new Rect(Screen.width/4 +10,Screen.height/4 + Screen.height/10 +10 , Screen.width/12-20, Screen.height/10),string.Empty)){
			
			Application.LoadLevel (gameLevel);
			
		}

	}
}
