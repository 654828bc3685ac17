using UnityEngine;

public class LevelMusic : MonoBehaviour {
	
	public static AudioClip levelMusic;
	public AudioSource audioSource;

	// Use this for initialization
	void Start () {

		levelMusic = Resources.Load("Sounds/levelMusic") as AudioClip;

		// Plays through the attached AudioSource while muting uses the assigned audioSource field,
		// so both should be the same component.
		audio.loop = true;
		audio.clip = levelMusic;
		audio.Play();
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(PlayerPrefs.GetInt("isSoundOn")==1) {

			audioSource.mute = false;
		}
		else if(PlayerPrefs.GetInt("isSoundOn")==0) {
			audioSource.mute = true;
		}
	}

}
