/*
 * Runs the main menu scene. It plays looping menu music, draws the level, credits and sound
 * buttons with immediate-mode GUI, and starts an asynchronous scene load with a scaled progress
 * bar when a level is picked. A level is unlocked when its "LevelN" key exists in PlayerPrefs. The
 * "isSoundOn" key (1 or 0) is read by Update, OnGUI and SoundOnOff, which keeps the AudioSource
 * mute state in sync. Interstitial ads are requested on entry and when the credits panel opens,
 * and Update keeps calling ShowInterstitial until one has loaded and shown. The static flags
 * outlive scene loads, so first-visit and play-pressed state carry over between visits to this
 * menu.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System;
public class LoadingScreen : MonoBehaviour {

	public GUISkin mainMenuSkin;
	private string levelToLoad;
	public GameObject background;
	public GameObject text;
	public Rect box;
	public Rect playButton;
	public Rect map;

	//Loading Screen + Loading bar
	
	public GameObject progressBar;
	private int loadProgress;
	/// <summary>
	/// Static: once a level is chosen it stays true, and OnGUI stops drawing the menu buttons while
	/// it is true.
	/// </summary>
	public static bool isPlayedPressed=false;
	/// <summary>
	/// While true, the level, credits and sound buttons ignore clicks, and the credits panel with
	/// its close button is drawn.
	/// </summary>
	public static bool isCreditMenu=false;
	public Texture back;
	public GUISkin Level1Skin;
	public GUIStyle level1;
	public GUIStyle level2;
	public GUIStyle level3;
	public GUIStyle level4;
	public GUIStyle level5;
	public GUIStyle level6;
	public GUIStyle level7;
	public GUIStyle level8;
	public GUIStyle level9;
	public GUIStyle credits;
	public GUIStyle leaderBoards;
	public GUIStyle sound;
	public GUIStyle soundOff;
	public GUIStyle creditsMenu;
	public GUIStyle cross;
	public InterstitialAd interstitial;
	/// <summary>
	/// Both flags start false, so Update polls ShowInterstitial each frame until an ad has loaded.
	/// ShowInterstitial sets both to true together, and closing the credits panel resets only
	/// shownCreditMenuAd.
	/// </summary>
	public bool shown=false;
	public bool shownCreditMenuAd=false;
	public static bool mainMenuFirstVisited=false;
	public bool requestInterstitialIsCreditMenu=false;
	private AudioClip MainMenuMusic;
	public AudioSource audioSource;
	private void Awake()
	{
	}


	//On first launch, assign the default saved values
	void Start () {
		// On the first visit an interstitial is requested only when running in the editor. Every
		// later visit requests one and destroys the banner view held statically by Running.
		if(!mainMenuFirstVisited){
			if(Application.isEditor)
			{
				RequestInterstitial();
			}
			mainMenuFirstVisited=true;
		}
		else
		{
			RequestInterstitial();
			Running.bannerView.Destroy();
		}
		// Loads the menu track from Resources and plays it through the component's audio property,
		// while Update mutes the separate audioSource field.
		MainMenuMusic= Resources.Load("Sounds/MainMenu") as AudioClip;
		audio.loop = true;
		audio.clip=MainMenuMusic;
		audio.Play ();
		// The loading-screen objects stay hidden until DisplayLoadingScreen activates them.
		background.SetActive (false);
		text.SetActive (false);
		progressBar.SetActive(false);
		// Seeds defaults only when the marker key is absent: level 1 unlocked and current, score
		// 0, sound on.
		if (!PlayerPrefs.HasKey("isFirstTimePlayed"))
		{
			PlayerPrefs.SetInt("isFirstTimePlayed",1);
			PlayerPrefs.SetInt("CurrentLevel", 1);
			PlayerPrefs.SetInt("Level1", 1);
			PlayerPrefs.SetInt("Score",0);
			PlayerPrefs.SetInt("isSoundOn",1);
		}
	}
	void Update()
	{
		// Calling ShowInterstitial every frame until it succeeds lets the ad appear as soon as it
		// finishes loading.
		if(!shown)
		{
			ShowInterstitial();
			Debug.Log("Not yet...");
		}
		if(!shownCreditMenuAd)
		{
			ShowInterstitial();
			Debug.Log("Not yet...");
		}
		// Re-reads the saved sound flag each frame, so the mute state follows any change made by
		// SoundOnOff.
		if(PlayerPrefs.GetInt("isSoundOn")==0)
		{
			audioSource.mute=true;
		}
		else if(PlayerPrefs.GetInt("isSoundOn")==1)
		{
			audioSource.mute=false;
		}
	}
	void SetInit()
	{
	}
	
	void OnGUI()
	{

		if(!isPlayedPressed){
			// Layout is recomputed on every GUI pass as fractions of the current screen size. For
			// example, on a 1920-pixel-wide screen the styled level buttons start at 1920/3.428 ≈
			// 560 pixels.
			box = new Rect (0,0,Screen.width,Screen.height);
			playButton = new Rect (Screen.width / 6+10, Screen.height/2+Screen.height/10+10, Screen.width / 2 + 20, Screen.height / 10);
			GUI.skin = mainMenuSkin;
			GUI.Box (box, back);
			// A level button is drawn only if its PlayerPrefs key exists, which is how levels are
			// unlocked.
			if(PlayerPrefs.HasKey("Level1"))
			{
				if (!isCreditMenu && GUI.Button(new Rect (Screen.width/3.428f, Screen.height/4.114f, Screen.width/2.4f, Screen.height/5.985f),"",level1))
				{
					// The coroutine starts the async load. CurrentLevel is saved and
					// isPlayedPressed is set, so later GUI passes stop drawing these buttons.
					StartCoroutine(DisplayLoadingScreen ("Level1"));
					PlayerPrefs.SetInt("CurrentLevel", 1);
					isPlayedPressed=true;
				}
			}
			if(PlayerPrefs.HasKey("Level2"))
			{
				if (!isCreditMenu && GUI.Button(new Rect (Screen.width/3.428f,Screen.height/2.322f, Screen.width/2.4f, Screen.height/5.985f),"",level2))
				{
					StartCoroutine(DisplayLoadingScreen ("Level2"));
					PlayerPrefs.SetInt("CurrentLevel", 2);
					isPlayedPressed=true;
				}
			}
			if(PlayerPrefs.HasKey("Level3"))
			{
				if (!isCreditMenu && GUI.Button(new Rect (Screen.width/3.428f, Screen.height/1.6363f, Screen.width/2.4f, Screen.height/5.985f),"",level3))
				{
					StartCoroutine(DisplayLoadingScreen ("Level3"));
					PlayerPrefs.SetInt("CurrentLevel", 3);
					isPlayedPressed=true;
				}
			}
			if(PlayerPrefs.HasKey("Level4"))
			{
			    // Levels 4 to 9 use text-labelled buttons laid out in a grid of thirds of the
			    // screen, instead of the styled buttons used for levels 1 to 3.
			    if (!isCreditMenu && GUI.Button (new Rect (0, Screen.height / 3, Screen.width / 3, Screen.height / 3), "Level 4")) {
				    StartCoroutine (DisplayLoadingScreen ("Level4"));
					PlayerPrefs.SetInt("CurrentLevel", 4);
					isPlayedPressed=true;
			    }
			}
			if(PlayerPrefs.HasKey("Level5"))
			{
			    if (!isCreditMenu && GUI.Button (new Rect (Screen.width / 3, Screen.height / 3, Screen.width / 3, Screen.height / 3), "Level 5")) {
				    StartCoroutine (DisplayLoadingScreen ("Level5"));
					PlayerPrefs.SetInt("CurrentLevel", 5);
					isPlayedPressed=true;
			    }
			}
			if(PlayerPrefs.HasKey("Level6"))
			{
			    if (!isCreditMenu && GUI.Button (new Rect (Screen.width / 3 * 2, Screen.height / 3, Screen.width / 3, Screen.height / 3), "Level 6")) {
				    StartCoroutine (DisplayLoadingScreen ("Level6"));
					PlayerPrefs.SetInt("CurrentLevel", 6);
					isPlayedPressed=true;
			    }
			}
			if(PlayerPrefs.HasKey("Level7"))
			{
			    if (!isCreditMenu && GUI.Button (new Rect (0, Screen.height / 3 * 2, Screen.width / 3, Screen.height / 3), "Level 7")) {
				    StartCoroutine (DisplayLoadingScreen ("Level7"));
					PlayerPrefs.SetInt("CurrentLevel", 7);
					isPlayedPressed=true;
			    }
			}
			if(PlayerPrefs.HasKey("Level8"))
			{
			    if (!isCreditMenu && GUI.Button (new Rect (Screen.width / 3, Screen.height / 3 * 2, Screen.width / 3, Screen.height / 3), "Level 8")) {
				    StartCoroutine (DisplayLoadingScreen ("Level8"));
					PlayerPrefs.SetInt("CurrentLevel", 8);
					isPlayedPressed=true;
			    }
			}
			if(PlayerPrefs.HasKey("Level9"))
			{
			    if (!isCreditMenu && GUI.Button (new Rect (Screen.width / 3 * 2, Screen.height / 3 * 2, Screen.width / 3, Screen.height / 3), "Level 9")) {
				    StartCoroutine (DisplayLoadingScreen ("Level9"));
					PlayerPrefs.SetInt("CurrentLevel", 9);
					isPlayedPressed=true;
			    }
			}
			if (GUI.Button (new Rect (Screen.width/11.7071f, Screen.height/1.1446f, Screen.width / 2.412f, Screen.height / 7.871f),"",credits) && !isCreditMenu){
				if(isCreditMenu)
				{
					isCreditMenu=false;
				}
				else{
					isCreditMenu=true;
				}
			}
			// The sound button takes its style from the current flag, and both branches call
			// SoundOnOff to flip it.
			if(PlayerPrefs.GetInt("isSoundOn")==1)
			{
				if (GUI.Button (new Rect (Screen.width/2, Screen.height/1.1446f, Screen.width / 2.412f, Screen.height / 7.871f),"",sound) && !isCreditMenu){
					SoundOnOff(audioSource);
				}
			}
			else if(PlayerPrefs.GetInt("isSoundOn")==0)
			{
				if (GUI.Button (new Rect (Screen.width/2, Screen.height/1.1446f, Screen.width / 2.412f, Screen.height / 7.871f),"",soundOff) && !isCreditMenu){
					SoundOnOff(audioSource);
				}
			}
		}
		if (isCreditMenu)
		{
			// An interstitial is requested once each time the panel opens. Closing the panel
			// clears the request flag and shownCreditMenuAd, so the next opening requests and
			// polls for a new ad.
			if(!requestInterstitialIsCreditMenu)
			{
				RequestInterstitial();
				requestInterstitialIsCreditMenu=true;
			}
			GUI.Label(new Rect (Screen.width/9.6f, Screen.height/14.404f, Screen.width/1.263f, Screen.height/1.263f),"",creditsMenu);
			if(GUI.Button(new Rect (Screen.width/19.2f, Screen.height/28.8f, Screen.width/9.6f, Screen.height/14.4f),"",cross)){
				isCreditMenu=false;
				requestInterstitialIsCreditMenu=false;
				shownCreditMenuAd=false;
			}
		}
	}
	
	/// <summary>
	/// Shows the background and progress bar, then polls the AsyncOperation every frame until
	/// loading finishes. Each frame it stores progress as a percentage in loadProgress and sets the
	/// bar's x scale to progress minus a fixed offset.
	/// </summary>
	IEnumerator DisplayLoadingScreen(string level)
	{
		background.SetActive (true);
		progressBar.SetActive(true);
		progressBar.transform.localScale = new Vector3 (loadProgress, progressBar.transform.localScale.y,progressBar.transform.localScale.z);
		
		AsyncOperation async = Application.LoadLevelAsync(level);
		
		
		//Progress of loading
		while(!async.isDone)
		{
			loadProgress = (int) (async.progress*100f);
			progressBar.transform.localScale = new Vector3 (async.progress-0.295f, progressBar.transform.localScale.y,progressBar.transform.localScale.z); 
			yield return null;
		}
	}

	/// <summary>
	/// Each call destroys the previous interstitial and replaces it with a fresh request.
	/// </summary>
	private void RequestInterstitial()
	{
		string adUnitId="ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		if(interstitial != null)
			interstitial.Destroy();
		// Every request targets the same ad unit and loads asynchronously, so ShowInterstitial
		// checks IsLoaded before showing.
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
	public void ShowInterstitial()
	{
		// Shows only a loaded ad. On success both shown flags become true, which stops the polling
		// in Update.
		if (this.interstitial != null && this.interstitial.IsLoaded()) {
			this.interstitial.Show();
			shown = true;
			shownCreditMenuAd=true;
		} else {
			
			Debug.Log("Interstitial is not ready yet.");
		}
	}
	/// <summary>
	/// Flips the saved isSoundOn between 1 and 0 and mutes the given source to match. Any other
	/// stored value leaves both unchanged.
	/// </summary>
	public static void SoundOnOff(AudioSource audiosource)
	{
		if(PlayerPrefs.GetInt("isSoundOn")==1)
		{
			audiosource.mute=true;
			PlayerPrefs.SetInt("isSoundOn", 0);
		}
		else if(PlayerPrefs.GetInt("isSoundOn")==0)
		{
			audiosource.mute=false;
			PlayerPrefs.SetInt("isSoundOn", 1);
		}
	}
	
	public void PlayOneShot(AudioClip audioClip)
	{
		// One-shot effects play only while the saved sound flag is 1.
		if(PlayerPrefs.GetInt("isSoundOn")==1)
		{
			audio.PlayOneShot(audioClip);
			
		}
	}
}//MonoBehaviour End
