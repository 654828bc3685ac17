/*
 * Tracks coin and cheese pickups through trigger contacts, judges at an Obstacle or the Finished
 * trigger whether the level's cheese target was met, and draws the in-level HUD. Start resets the
 * two per-run counters and picks the target from the saved CurrentLevel. OnTriggerEnter then
 * updates those counters, the PlayerPrefs progress keys and the static nextLevel flag before
 * loading the YourScore scene. OnGUI reads the same counters on every GUI pass. The flags are
 * public statics, and Movement's jump flags are set here for FPSInputController to read.
 */
using UnityEngine;

public class CoinCounter : MonoBehaviour 
{
	
	/// <summary>
	/// Static so GameOver can read it through the class; Start resets it to 0.
	/// </summary>
	public static int coins;
	public GUIStyle style;
	/// <summary>
	/// Toggled only by the pause button in OnGUI; Start does not reset it, so as a static it keeps
	/// its value across scene loads.
	/// </summary>
	public static bool isPaused = false;
	/// <summary>
	/// Until this is set, OnGUI hides the pause button and shows the cheese target; Start does not
	/// reset it either.
	/// </summary>
	public static bool isPressedTapToStart = false;
	/// <summary>
	/// Set before YourScore loads: true when the target is met or the next level's key already
	/// exists, e.g. failing level 1 with 7 cheese still gives true if Level2 was unlocked earlier;
	/// finishes from level 3 up leave it unchanged.
	/// </summary>
	public static bool nextLevel = true;

	public static int CheeseCount;
	/// <summary>
	/// Set in Start and shown as the denominator of the HUD cheese counter and on the tap-to-start
	/// screen.
	/// </summary>
	private int CheeseCountForLevels;

	private AudioClip coinCollect;
	private AudioClip bite;
	public GUIStyle boxTopLevelStyle, upperStrip, pauseButtonStyle, playButtonStyle;

	/// <summary>
	/// Holds the pause style while the play style is shown, so the next press can swap it back.
	/// </summary>
	private GUIStyle tempStyleForPauseAndPlayButton;

	public GUIStyle upperStripCheeseCountStyle;
	public GUIStyle CurrentLevelStyle;
	public GUIStyle tapToStartStyle;
	/// <summary>
	/// When true, OnGUI skips the HUD and the pause button but still draws the tap-to-start screen.
	/// </summary>
	public static bool isLoading = false;

	void Start(){

		// The 'as' cast yields null if the asset is missing or is not an AudioClip.
		coinCollect = Resources.Load("Sounds/coin2") as AudioClip;
		bite = Resources.Load("Sounds/bite") as AudioClip;

		// Only the per-run counters are reset here; the other static flags keep whatever earlier
		// scenes left them.
		coins = 0;
		CheeseCount = 0;
		// Levels 1 to 3 have their own target; any other level needs the 10 that its finish checks.
		switch(PlayerPrefs.GetInt("CurrentLevel")){
			case 1:
				CheeseCountForLevels = 10;
				break;
			case 2:
				CheeseCountForLevels = 95;
				break;
			case 3:
				CheeseCountForLevels = 190;
				break;
			default:
				CheeseCountForLevels = 10;
				break;
		}



	}


	/// <summary>
	/// Each tag has its own if, so one contact runs every matching branch; both Obstacle and
	/// Finished end by loading YourScore.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.tag == "coin") {
			coins ++;
			Destroy(other.gameObject);
			// Sound plays only when isSoundOn is exactly 1; 0.2 is the volume scale, well below
			// the cheese bite's 2.0.
			if(PlayerPrefs.GetInt("isSoundOn")==1) {
				audio.PlayOneShot(coinCollect, 0.2F);
			}
			
		}
		// Unlike the Finished branch, this path adds no coins to the saved Score.
		if (other.tag == "Obstacle") {

			// Uses the per-level target from Start and unlocks the level after the current one.
			if (CheeseCount >= CheeseCountForLevels) {
				PlayerPrefs.SetInt ("Completed", 1);
				PlayerPrefs.SetInt ("Level" + (PlayerPrefs.GetInt ("CurrentLevel") + 1), 1);

				Application.LoadLevel ("YourScore");
				nextLevel = true;
			} else {
				nextLevel = false;
				// Only the key's presence is checked, so any earlier unlock of the next level
				// keeps nextLevel true.
				if(PlayerPrefs.HasKey("Level" + (PlayerPrefs.GetInt("CurrentLevel") + 1))){
					nextLevel = true;
				}
				Application.LoadLevel ("YourScore");
			}
		}
		// FPSInputController ORs isLongJump into the motor's jump input on every frame.
		if (other.tag == "Spring") {
			Movement.BoolForLongHeight = true;
			Movement.isLongJump = true;
		}

		if (other.tag == "Cheese") {
			// Each pickup counts toward CheeseCountForLevels; level 2, for example, needs 95
			// before its finish counts as passed.
			CheeseCount ++;
			if(PlayerPrefs.GetInt("isSoundOn")==1) {
				
				audio.PlayOneShot(bite, 2.0F);
			}
			Destroy(other.gameObject);
		}

		// Every branch adds this run's coins to the saved Score, pass or fail, e.g. a saved 40
		// plus 12 coins stores 52.
		if(other.tag == "Finished"){

			// Levels 1 and 2 set Completed and unlock the next level without changing
			// CurrentLevel, and they also set nextLevel.
			if(PlayerPrefs.GetInt("CurrentLevel")==1){
				// The literal 10 equals the level-1 target chosen in Start.
				if(CheeseCount >=10){
					PlayerPrefs.SetInt("Completed",1);
					PlayerPrefs.SetInt("Level2",1);

					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);

					Application.LoadLevel("YourScore");

					
					nextLevel = true;
				}
				
				else{
					nextLevel = false;
					
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					if(PlayerPrefs.HasKey("Level2")){
						nextLevel = true;
					}
					
					Application.LoadLevel("YourScore");
					
				}
				

			}


			if(PlayerPrefs.GetInt("CurrentLevel")==2){
				if(CheeseCount >=CheeseCountForLevels){
					PlayerPrefs.SetInt("Completed",1);
					PlayerPrefs.SetInt("Level3",1);
					
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
						
					
					nextLevel = true;
				}
				
				else{
					nextLevel = false;
					if(PlayerPrefs.HasKey("Level3")){
						nextLevel = true;
					}
					
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
					
				}
			}

			// This if heads an else-if chain, and each branch rewrites CurrentLevel, so one finish
			// can't step through several levels: level 3 writes 4, and the level-4 branch is never
			// evaluated.
			if(PlayerPrefs.GetInt("CurrentLevel")==3){
				if(CheeseCount >=CheeseCountForLevels){
					// From level 3 on, a pass moves CurrentLevel forward here and unlocks the
					// matching LevelN key; Completed and nextLevel are not touched.
					PlayerPrefs.SetInt("CurrentLevel",4);

					PlayerPrefs.SetInt("Level4",1);
					
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);

					Application.LoadLevel("YourScore");
				}
				else{
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
			}

			else if(PlayerPrefs.GetInt("CurrentLevel")==4){
				if(CheeseCount >=10){
					Debug.Log ("Level Completed");
					PlayerPrefs.SetInt("CurrentLevel",5);
					
					PlayerPrefs.SetInt("Level5",1);
					
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
				else{
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")==5){
				if(CheeseCount >=10){
					Debug.Log ("Level Completed");
					PlayerPrefs.SetInt("CurrentLevel",6);
					
					PlayerPrefs.SetInt("Level6",1);
					
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
				else{
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")==6){
				if(CheeseCount >=10){
					Debug.Log ("Level Completed");
					PlayerPrefs.SetInt("CurrentLevel",7);
					
					PlayerPrefs.SetInt("Level7",1);
					
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
				else{
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")==7){
				if(CheeseCount >=10){
					Debug.Log ("Level Completed");
					PlayerPrefs.SetInt("CurrentLevel",8);
					
					PlayerPrefs.SetInt("Level8",1);
					
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
				else{
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")==8){
				if(CheeseCount >=10){
					Debug.Log ("Level Completed");
					PlayerPrefs.SetInt("CurrentLevel",9);
					
					PlayerPrefs.SetInt("Level9",1);
					
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
				else{
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")==9){
				if(CheeseCount >=10){
					Debug.Log ("Level Completed");
					PlayerPrefs.SetInt("CurrentLevel",10);
					
					PlayerPrefs.SetInt("Level10",1);
					
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
				else{
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
			}
			
			else if(PlayerPrefs.GetInt("CurrentLevel")==10){
				if(CheeseCount >=10){
					Debug.Log ("Level Completed");
					PlayerPrefs.SetInt("CurrentLevel",2);
					
					PlayerPrefs.SetInt("Level10",1);
					
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
				else{
					PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score")+coins);
					
					Application.LoadLevel("YourScore");
				}
			}
		}
	}


	void OnGUI(){
		// Only the HUD and the pause button sit inside this check; the tap-to-start block below is
		// drawn even while loading.
		if(!isLoading)
		{
			// Font size follows screen height, e.g. 1080 pixels gives 36, so the text scales with
			// resolution.
			upperStripCheeseCountStyle.fontSize =(Screen.height)/30;
			style.fontSize =(Screen.height)/30;
			CurrentLevelStyle.fontSize =(Screen.height)/30;
			
			//Box at Top
			GUI.Label(new Rect(0,0,Screen.width,Screen.height/6.545f),"",upperStrip);
			
			//right
			GUI.Label(new Rect (Screen.width/1.6f, Screen.height/28.8f, 100, Screen.width/9), CheeseCount+"/"+CheeseCountForLevels, upperStripCheeseCountStyle);	
			
			//right
			GUI.Label(new Rect (Screen.width/1.2f, Screen.height/28.8f, 100, Screen.width/9), coins+string.Empty, style);			
	
			//Center
			GUI.Label(new Rect (Screen.width/4.682f, Screen.height/28.8f, 100, Screen.width/9), "Level "+PlayerPrefs.GetInt("CurrentLevel"), CurrentLevelStyle);

//************************ Pause Button *************************
			if(isPressedTapToStart){
				// The button draws with whatever pauseButtonStyle holds, so swapping the style is
				// what switches its pause and play look.
				if (GUI.Button (new Rect (0,0, Screen.width/5.3f, Screen.height/7.951f), "", pauseButtonStyle)) {
					if(isPaused){
						pauseButtonStyle= tempStyleForPauseAndPlayButton;
						isPaused = false;
					}else{
						// The pause style is saved before being replaced so the next press can
						// restore it.
						tempStyleForPauseAndPlayButton= pauseButtonStyle;
						pauseButtonStyle= playButtonStyle;
						isPaused = true;
					}
				}

			}

		}

		//Tap to start, until it is pressed
		if(!isPressedTapToStart){
			// The button covers about 90% of each screen dimension (1/1.116), so a tap almost
			// anywhere starts play.
			if (GUI.Button (new Rect (Screen.width/19.2f,Screen.height/28.8f, Screen.width/1.116f , Screen.height/1.116f), "", tapToStartStyle)) {
				isPressedTapToStart = true;
			}
			// Shows the cheese target before play begins.
			GUI.Label(new Rect (Screen.width/2.6f, Screen.height/2.57f, 100, Screen.width/9), CheeseCountForLevels + string.Empty, upperStripCheeseCountStyle);	
		}



	}
		
}
