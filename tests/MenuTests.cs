/*
 * Exercises the splash and main menu scenes through the Play harness: the timed switch from splash
 * to menu, the defaults written on first launch, level buttons shown only for unlocked levels, the
 * credits and sound toggles, and the ads shown on returning from a level. Tests click drawn
 * controls by style or text and read the printed frames for scene loads, audio state and ad
 * events.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SplashShowsItsImageForThreeSecondsThenLoadsTheMainMenu()
    {
        Host.Start("Splash");
        // The splash still shows after 175 frames and gives way to the menu within the next 10.
        Assert.Contains("scene Splash\nTexture \"blank\" at 0,0 1280x720", Do("frames 175"));
        Assert.Contains("scene MainMenu", Do("frames 10"));
    }

    [Fact]
    public void FirstLaunchWritesTheDefaultsAndLevelOneLoadsBehindTheBar()
    {
        Host.Start("MainMenu");
        string screen = Do("frames 1");
        Assert.Equal(new[] { 1, 1, 0, 1 }, new[] { PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("Level1"), PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("isSoundOn") });
        Assert.Contains("sound MainMenu", screen);
        Assert.Contains("level1 at", screen);
        Assert.DoesNotContain("level2", screen);

        Assert.Contains("loading background on progressBar on", Click("level1"));
        Assert.Contains("scene Level1", Do("frames 4"));
    }

    [Fact]
    public void EachUnlockedLevelHasAButtonThatSetsCurrentLevel()
    {
        // Level3 stays locked, so unlocking is not sequential: the button for 4 shows while the
        // button for 3 does not.
        PlayerPrefs.SetInt("Level2", 1);
        PlayerPrefs.SetInt("Level4", 1);
        Host.Start("MainMenu");
        string screen = Do("frames 1");
        Assert.Contains("level2 at", screen);
        Assert.DoesNotContain("level3", screen);

        Click("Level 4");
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Contains("scene Level4", Do("frames 4"));
    }

    [Fact]
    public void CreditsOpenAndCloseAndTheSoundButtonFlipsSound()
    {
        Host.Start("MainMenu");
        Do("frames 1");
        Click("credits");
        string credits = Do("frames 1");
        Assert.Contains("creditsMenu", credits);
        Assert.DoesNotContain("level1 at", credits);
        Click("cross");
        Assert.Contains("level1 at", Do("frames 1"));

        // The control is named "sound" while on and "soundOff" while off, so each click uses the
        // other name.
        Click("sound");
        Assert.Equal(0, PlayerPrefs.GetInt("isSoundOn"));
        Assert.Contains("audio MainMenu muted", Do("frames 1"));
        Click("soundOff");
        Assert.Equal(1, PlayerPrefs.GetInt("isSoundOn"));
        Assert.Contains("audio MainMenu\n", Do("frames 1"));
    }

    [Fact]
    public void ALaterVisitShowsAnInterstitialAndDestroysTheLevelBanner()
    {
        Host.Start("MainMenu");
        // The first menu visit shows no interstitial; only the return from a level does.
        Assert.DoesNotContain("interstitial", Do("frames 2"));
        Click("level1");
        Assert.Contains("ad banner loaded", Do("frames 5"));
        Click("tapToStartStyle");
        Do("frames 1");
        Click("pauseButtonStyle");
        Click("mainMenuButtonStyle");
        string screen = Do("frames 5");
        Assert.Contains("scene MainMenu", screen);
        Assert.Contains("ad banner destroyed", screen);
        Assert.Contains("ad interstitial shown", screen);
    }
}
