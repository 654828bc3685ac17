/*
 * Draws a full-screen image, and once timeToDisplayImage seconds have passed since Start, loads
 * the scene named by nextLevelToLoad.
 */
using UnityEngine;

public class Splash : MonoBehaviour {

	public Texture imageToDisplay;
	public float timeToDisplayImage;
	public string nextLevelToLoad;
	
	private float timeForNextLevel;
	
	public void Start()
	{
		timeForNextLevel = Time.time + timeToDisplayImage;
	}
	
	public void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), imageToDisplay);
		
		if(Time.time >= timeForNextLevel)
		{       
			Application.LoadLevel(nextLevelToLoad);
		}
	}
}
