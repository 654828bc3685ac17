using UnityEngine;
using GoogleMobileAds.Api;

public class Running : MonoBehaviour
{
    public static AudioClip levelMusic;
    public AudioSource audioSource;
	private int speed = 150;

    public static BannerView bannerView;

	// Use this for initialization
	void Start ()
	{
	    RequestBanner();
        Application.targetFrameRate = 300;
        QualitySettings.vSyncCount = 0;
		levelMusic = Resources.Load("Sounds/levelMusic") as AudioClip;
		audio.loop = true;
		audio.clip = levelMusic;
		audio.pitch = 1.0f;
		audio.Play ();

	    switch (PlayerPrefs.GetInt("CurrentLevel"))
	    {
	        case 1:
	            speed = 110;
	            break;
            case 2:
	            speed = 130;
	            break;
            case 3:
	            speed = 150;
	            break;
	    }
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (CoinCounter.isPressedTapToStart && !CoinCounter.isPaused)
	    {
	        transform.Translate(0, 0, speed * Time.deltaTime);
	    }
	    if (PlayerPrefs.GetInt("isSoundOn") == 0)
	    {
	        audioSource.mute = true;
	    }
        else if (PlayerPrefs.GetInt("isSoundOn") == 1)
	    {
	        audioSource.mute = false;
	    }
	}

    private void RequestBanner()
    {
#if UNITY_ANDROID
        string adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
#elif UNITY_IPHONE
        string adUnitId = "YOUR_IOS_BANNER_AD_UNIT_ID";
#else
        string adUnitId = "unexpected_platform";
#endif

        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }
}
