/*
 * While CoinCounter.isPaused is set, draws a full-screen pause menu with restart, main-menu and
 * sound-toggle buttons. Restart and main menu add this run's coins to the saved Score, then load a
 * scene asynchronously. During the load, the background, progress bar and text objects act as a
 * loading screen. Start restores normal time scale, clears the shared start and loading flags, and
 * hides those loading objects until a button is pressed.
 */
using System;
using UnityEngine;
using System.Collections;

public class PauseMenu : MonoBehaviour
{
    public static bool paused = false;

    public Texture backgroundTexture;
    public GUISkin pausedMenuSkin;
    public GUIStyle restartButtonStyle;
    public GUIStyle mainMenuButtonStyle;
    public GUIStyle soundButtonStyle;
    public GUIStyle soundOffButtonStyle;
    public GameObject background;
    public GameObject progressBar;
    public GameObject text;

    private int loadProgress = 0;

    public AudioSource audioSource;

	// Use this for initialization
	void Start ()
    {
        Time.timeScale = 1f;
        LoadingScreen.isPlayedPressed = false;
        background.SetActive(false);
        text.SetActive(false);
        progressBar.SetActive(false);
        CoinCounter.isPressedTapToStart = false;
        CoinCounter.isLoading = false;
	}

	// Update is called once per frame
	void Update ()
	{

	}

    void OnGUI()
    {
        GUI.skin = pausedMenuSkin;
        if (CoinCounter.isPaused)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backgroundTexture);

            // Button rectangles are fractions of the screen size, so the layout scales with
            // resolution; all three buttons share x, width and height and differ only in y.
            if (GUI.Button(new Rect((Screen.width / 4.772f), (Screen.height / 3.6f), (Screen.width / 1.721f), (Screen.height / 8.877f)), string.Empty, restartButtonStyle))
            {
                CoinCounter.isPaused = false;
                // The scene name is built from CurrentLevel, so a stored value of 2 loads
                // "Level2".
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + CoinCounter.coins);
                StartCoroutine(DisplayLoadingScreen("Level" + PlayerPrefs.GetInt("CurrentLevel")));
                CoinCounter.isLoading = true;
            }

            if (GUI.Button(new Rect((Screen.width / 4.772f), (Screen.height / 2.352f), (Screen.width / 1.721f), (Screen.height / 8.877f)), string.Empty, mainMenuButtonStyle))
            {
                CoinCounter.isPaused = false;
                PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + CoinCounter.coins);
                StartCoroutine(DisplayLoadingScreen("MainMenu"));
                CoinCounter.isLoading = true;
            }

            // A sound button is drawn only when isSoundOn is 1 or 0; any other stored value shows
            // none. Both branches call the same toggle and differ only in style.
            if (PlayerPrefs.GetInt("isSoundOn") == 1)
            {
                if (GUI.Button(new Rect((Screen.width / 4.772f), (Screen.height / 1.746f), (Screen.width / 1.721f), (Screen.height / 8.877f)), string.Empty, soundButtonStyle))
                {
                    LoadingScreen.SoundOnOff(audioSource);
                }
            }
            else if (PlayerPrefs.GetInt("isSoundOn") == 0)
            {
                if (GUI.Button(new Rect((Screen.width / 4.772f), (Screen.height / 1.746f), (Screen.width / 1.721f), (Screen.height / 8.877f)), string.Empty, soundOffButtonStyle))
                {
                    LoadingScreen.SoundOnOff(audioSource);
                }
            }
        }
    }

    IEnumerator DisplayLoadingScreen(string level)
    {
        background.SetActive(true);
        progressBar.SetActive(true);
        text.SetActive(true);
        // loadProgress starts at 0, so the bar begins with zero x scale and the text reads
        // "Loading 0%".
        progressBar.transform.localScale = new Vector3(loadProgress, progressBar.transform.localScale.y, progressBar.transform.localScale.z);
        text.guiText.text = "Loading " + loadProgress + "%";

        AsyncOperation async = Application.LoadLevelAsync(level);

        while (!async.isDone)
        {
            // The progress value runs from 0 to 1 and is truncated to a whole percent, so 0.456
            // shows 45%.
            loadProgress = (int)(async.progress * 100);
            text.guiText.text = "Loading Progress " + loadProgress + "%";
            progressBar.transform.localScale = new Vector3(async.progress - 0.295f, progressBar.transform.localScale.y, progressBar.transform.localScale.z);
            // Waits one frame between progress checks; the loop ends when the new scene has
            // finished loading.
            yield return null;
        }
    }
}
