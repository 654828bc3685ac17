/*
 * Runs the results screen after a level. Start adds the level's coins to the saved score, plays
 * looping menu music with an applause or fail clip chosen by CoinCounter.nextLevel, and requests
 * an interstitial ad. Update keeps trying to show that ad until it succeeds. OnGUI draws buttons
 * for the main menu, a replay or the next level, and each one starts DisplayLoadingScreen. That
 * coroutine loads the scene asynchronously while updating the progress bar objects. Saved state
 * lives in PlayerPrefs under "Score", "CurrentLevel" and "isSoundOn".
 */
using UnityEngine;
using System.Collections;

public class YourScore : MonoBehaviour {
	public Texture backgroundTexture;

	public GUISkin Skin;
	public GUIStyle mainMenuButtonStyle;
	public GUIStyle restartButtonStyle;
	public GUIStyle nextButtonStyle;
	public GUIStyle congStyle;
	public GUIStyle gameOverStyle;
	public GUIStyle yourScoreStyle;
	public GUIStyle ThankYouStyle;
	public GUIStyle cross;

	private AudioClip applause;
	private AudioClip fail;
	private AudioClip backgroundSound;
	public AudioSource yourScore;
	
	/// <summary>
	/// Set once a button is pressed so OnGUI stops drawing the menu, and no second load can be
	/// started during loading.
	/// </summary>
	private bool isGoneFromYourScore;

	//Mobile Ads
	private bool adShown;

	// A reference to the interstitial ad.
	public GoogleMobileAds.Api.InterstitialAd interstitial;
	//End Mobile Ads

	public GameObject background;
	public GameObject progressBar;
	public GameObject text;
	
	/// <summary>
	/// Starts at 0, so the loading screen's first frame shows a zero-width bar and "Loading 0%".
	/// </summary>
	private int loadProgress = 0;

	/// <summary>
	/// Drawn independently of the menu, so this overlay stays visible during loading until its
	/// cross button clears it.
	/// </summary>
	private bool isShownThankYou = false;

	// Use this for initialization
	void Start () {
		//Mobile Ads
		RequestInterstitial();
		//Mobile Ads
		
		isGoneFromYourScore = false;

		//Progress Bar
		background.SetActive(false);
		text.SetActive(false);
		progressBar.SetActive(false);
		//Progress Bar

		//update score
		PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + CoinCounter.coins);
		//end updating score

		//Sound
		backgroundSound = Resources.Load("Sounds/MainMenu") as AudioClip;
		audio.loop = true;
		audio.clip = backgroundSound;
		audio.Play();
		// Only the values 0 and 1 change the mute state; any other stored value leaves yourScore
		// as it was set on the component.
		if(PlayerPrefs.GetInt("isSoundOn") == 0)
			yourScore.mute = true;
		else if(PlayerPrefs.GetInt("isSoundOn") == 1)
			yourScore.mute = false;

		applause = Resources.Load("Sounds/applause") as AudioClip;
		fail = Resources.Load("Sounds/fail") as AudioClip;
		
		if(CoinCounter.nextLevel){
			audio.PlayOneShot(applause);
		}
		else{
			audio.PlayOneShot(fail);
		}
		//End Sound

		//Thank You
		if(PlayerPrefs.GetInt("CurrentLevel") == 3){
			if(CoinCounter.nextLevel){
				isShownThankYou = true;	
			}
		}
		
	}

	// Update is called once per frame
	void Update () {
		if(!adShown){
			ShowInterstitial();
			Debug.Log("Not yet...");
		}
	}

	void OnGUI(){
		if(!isGoneFromYourScore){
			GUI.skin = Skin;
			
			//DRAW BACKGROUND
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backgroundTexture);
			
			// BUTTON - BACK TO MAIN MENU
			if(GUI.Button(new Rect(Screen.width/5.957f, Screen.height/1.487f, Screen.width/4.8241f, Screen.height/7.236f), string.Empty, mainMenuButtonStyle)){
				//Back to Main Menu
				StartCoroutine(DisplayLoadingScreen("MainMenu"));
				isGoneFromYourScore = true;
			}
			
			// BUTTON - LEVEL RESTART
			if(GUI.Button(new Rect(Screen.width/2.523f, Screen.height/1.487f, Screen.width/4.8241f, Screen.height/7.236f), string.Empty, restartButtonStyle)){
				//Load current level
				StartCoroutine(DisplayLoadingScreen("Level" + PlayerPrefs.GetInt("CurrentLevel")));
				isGoneFromYourScore = true;
			}
			
			// BUTTON - NEXT LEVEL
			if(CoinCounter.nextLevel && PlayerPrefs.GetInt("CurrentLevel") != 3){
				if(GUI.Button(new Rect(Screen.width/1.601f, Screen.height/1.487f, Screen.width/4.8241f, Screen.height/7.236f), string.Empty, nextButtonStyle)){
					//Go to next level
					PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
					StartCoroutine(DisplayLoadingScreen("Level" + PlayerPrefs.GetInt("CurrentLevel")));
					isGoneFromYourScore = true;
				}
				
				// CONGRATULATIONS!!!
				GUI.Label(new Rect(Screen.width/5.957f, Screen.height/5.116f, Screen.width/1.505f, Screen.height/7.228f), string.Empty, congStyle);
			}
			
			// GAME OVER...
			else
				GUI.Label(new Rect(Screen.width/5.957f, Screen.height/5.116f, Screen.width/1.505f, Screen.height/7.228f), string.Empty, gameOverStyle);
			
			// YOUR SCORE: ---
			GUI.Label(new Rect(Screen.width/2 - yourScoreStyle.CalcSize(new GUIContent(PlayerPrefs.GetInt("Score") + string.Empty)).x/2, Screen.height/2 - 50, Screen.width/1.505f, Screen.height/7.228f), PlayerPrefs.GetInt("Score") + string.Empty, yourScoreStyle);
		
		}

		if(isShownThankYou){
			// THANK YOU!!!
			GUI.Label(new Rect(Screen.width/9.6f, Screen.height/14.404f, Screen.width/1.263f, Screen.height/1.263f), string.Empty, ThankYouStyle);
			// CLOSE
			if(GUI.Button(new Rect(Screen.width/19.2f, Screen.height/28.8f, Screen.width/9.6f, Screen.height/14.4f), string.Empty, cross)){
				isShownThankYou = false;
			}
		}
	}
	
	IEnumerator DisplayLoadingScreen(string level){
		background.SetActive(true);
		progressBar.SetActive(true);
		text.SetActive(true);
		
		progressBar.transform.localScale = new Vector3(loadProgress, progressBar.transform.localScale.y, progressBar.transform.localScale.z);
		text.guiText.text = "Loading " + loadProgress + "%";
		
		AsyncOperation async = Application.LoadLevelAsync(level);
		
		while(!async.isDone){
			// Progress is 0 to 1, so 0.45 becomes 45.
			loadProgress = (int)(async.progress * 100);
			text.guiText.text = "Loading Progress " + loadProgress + "%";
			progressBar.transform.localScale = new Vector3(async.progress - 0.295f,  progressBar.transform.localScale.y, progressBar.transform.localScale.z);
			
			// Yielding null resumes the loop once per frame until the scene finishes loading.
			yield return null;	
		}
	}

	//Mobile Ads
	private void RequestInterstitial()
	{
		// The content ID for the interstitial ad.
		string adUnitId = "YOUR_AD_UNIT_ID";

		// Create an interstitial.
		interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);

		// Create an empty ad request.
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	
	public void ShowInterstitial()
	{
		// Until an ad has loaded, this logs and returns, and Update calls it again next frame;
		// once Show runs, adShown stops further calls.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
			adShown = true;
		} else {
			Debug.Log("Interstitial is not ready yet.");
		}
	}
	//End Mobile Ads

}
