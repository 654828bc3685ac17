/*
 * Plays levels through Host.Command and checks how a level ends: the scene printed after a hit,
 * the screen of the frame that follows, the PlayerPrefs keys Completed, CurrentLevel and LevelN,
 * and CoinCounter.nextLevel. Cheese is counted by hitting tagged objects one at a time. A Finished
 * or Obstacle hit moves to YourScore. A win sets the next level's key, and a short finish counts
 * as a pass when that key was already set. The older Menu, Run and GameOver scenes are run end to
 * end.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests : Play
{
    /// <summary>
    /// Returns the screen of the last hit only. With times 0 no command runs and it returns an
    /// empty string.
    /// </summary>
    static string Hit(string tag, int times)
    {
        string screen = "";
        for (int i = 0; i < times; i++)
        {
            screen = Host.Command("hit " + tag);
        }
        return screen;
    }

    [Fact]
    public void AFinishWithEnoughCheeseUnlocksTheNextLevelAndShowsTheScore()
    {
        StartLevel(1);
        Hit("coin", 3);
        Hit("Cheese", 10);
        Assert.Contains("scene YourScore", Do("hit Finished"));
        Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("Completed"), PlayerPrefs.GetInt("Level2"), PlayerPrefs.GetInt("CurrentLevel") });
        Assert.True(CoinCounter.nextLevel);

        // One frame runs before the YourScore checks, since LoadScene clears the drawings and the
        // new scene's scripts first run in the next Frame.
        string screen = Do("frames 1");
        Assert.Contains("sound applause", screen);
        Assert.Contains("ad interstitial shown", screen);
        Assert.Contains("Label \"6\" yourScoreStyle", screen);
        Assert.Contains("congStyle", screen);
        Assert.Contains("loading background on", Click("nextButtonStyle"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        // Each frame adds 0.25 to a pending async load, so it reaches 1 on the fourth frame and
        // the scene changes at that frame's end.
        Assert.Contains("scene Level2", Do("frames 4"));
    }

    [Theory]
    [InlineData(1, 10)]
    [InlineData(2, 95)]
    public void AFinishShortOfCheeseIsGameOverUnlessTheNextLevelWasUnlockedBefore(int level, int target)
    {
        StartLevel(level);
        // This is one cheese short of the target, for example 9 for level 1.
        Hit("Cheese", target - 1);
        Do("hit Finished");
        Assert.False(CoinCounter.nextLevel);
        Assert.False(PlayerPrefs.HasKey("Level" + (level + 1)));
        string screen = Do("frames 1");
        Assert.Contains("sound fail", screen);
        Assert.Contains("gameOverStyle", screen);
        Assert.DoesNotContain("nextButtonStyle", screen);
        Click("restartButtonStyle");
        Assert.Contains("scene Level" + level, Do("frames 4"));

        // Setting the next level's key beforehand turns the same short finish into a pass.
        PlayerPrefs.SetInt("Level" + (level + 1), 1);
        Do("frames 1", "hit Finished");
        Assert.True(CoinCounter.nextLevel);
        Do("frames 1");
        Click("mainMenuButtonStyle");
        Assert.Contains("scene MainMenu", Do("frames 4"));
    }

    [Theory]
    [InlineData(3, 4, 190)]
    [InlineData(9, 10, 10)]
    [InlineData(10, 2, 10)]
    public void AWonFinishFromLevelThreeOnAdvancesCurrentLevel(int level, int next, int target)
    {
        StartLevel(level);
        Hit("Cheese", target);
        Do("hit Finished");
        Assert.Equal(next, PlayerPrefs.GetInt("CurrentLevel"));
        // For level 10 the checked key is Level10, as Min(11, 10) is 10.
        Assert.True(PlayerPrefs.HasKey("Level" + System.Math.Min(level + 1, 10)));

        StartLevel(level);
        // A second, short finish on the same level still reaches YourScore but leaves CurrentLevel
        // at the level played.
        Hit("Cheese", target - 1);
        Assert.Contains("scene YourScore", Do("hit Finished"));
        Assert.Equal(level, PlayerPrefs.GetInt("CurrentLevel"));
    }

    [Theory]
    [InlineData(2, 95, true)]
    [InlineData(2, 94, false)]
    [InlineData(4, 0, false)]
    public void AnObstacleEndsTheRunAndPassesWithTheLevelsCheeseTarget(int level, int cheese, bool passed)
    {
        // The level being played was unlocked to be picked.
        PlayerPrefs.SetInt("Level" + level, 1);
        StartLevel(level);
        Hit("Cheese", cheese);
        Assert.Contains("scene YourScore", Do("hit Obstacle"));
        Assert.Equal(passed, CoinCounter.nextLevel);
        Assert.Equal(passed, PlayerPrefs.HasKey("Level" + (level + 1)));
    }

    [Fact]
    public void AWonRunOnLevelThreeShowsTheThankYouPanelUntilItsCrossIsPressed()
    {
        StartLevel(3);
        Hit("Cheese", 190);
        Do("hit Obstacle");
        string screen = Do("frames 1");
        Assert.Contains("ThankYouStyle", screen);
        Assert.DoesNotContain("nextButtonStyle", screen);
        Click("cross");
        Assert.DoesNotContain("ThankYouStyle", Do("frames 1"));
    }

    [Fact]
    public void TheOlderFlowRunsFromTheMenuToGameOverAndBack()
    {
        Host.Start("Menu");
        Assert.Contains("Box \"MAIN MENU\"", Do("frames 1"));
        Click("PLAY");
        string screen = Do("frames 60");
        Assert.Contains("sound levelMusic", screen);
        Assert.Contains("audio levelMusic muted", screen);
        // Sixty frames of 1/60 s make one second of game time, after which Player is within 0.1 of
        // z 90.
        Assert.Equal(90, Find("Player").position.z, 0.1);

        // The static coin count is set directly instead of by hits.
        CoinCounter.coins = 4;
        Assert.Contains("scene GameOver", Do("hit Obstacle"));
        Assert.Equal(4, PlayerPrefs.GetInt("Score"));
        Assert.Contains("Box \"GAME OVER\"", Do("frames 1"));
        Click("");
        Assert.Contains("scene Run", Do("frames 1"));
    }
}
