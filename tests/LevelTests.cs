/*
 * Drives level scenes through the shared Play harness and checks the printed frames and object
 * transforms: the runner holds still until the tap-to-start control is clicked, then advances
 * along z at a rate that depends on the level, changes lane, jumps, slides, collects pickups and
 * pauses. Each test starts from reset PlayerPrefs and statics, opens a level with StartLevel or
 * Host.Start, then alternates Do and Click with assertions on the returned text or on Find
 * results. Peak samples height frame by frame so the jump tests can compare heights.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void TheLevelWaitsForTheTapThenRunsWithMusicAndABanner()
    {
        string screen = StartLevel(1);
        Assert.Contains("Label \"10\" upperStripCheeseCountStyle at 492.31", screen);
        Assert.Contains("Label \"Level 1\"", screen);
        Assert.Contains("Label \"0/10\"", screen);
        Assert.Contains("Label \"0\" style", screen);
        Assert.Contains("sound levelMusic", screen);
        // The trailing newline keeps this from matching the muted form "audio levelMusic muted",
        // so the music must be playing.
        Assert.Contains("audio levelMusic\n", screen);
        Assert.Contains("ad banner loaded", screen);
        // Before the tap the runner has not moved along z.
        Assert.Equal(0, Find("Player").position.z);

        Click("tapToStartStyle");
        Do("frames 60");
        Assert.Equal(110, Find("Player").position.z, 0.1);
    }

    [Theory]
    [InlineData(2, 130)]
    [InlineData(3, 150)]
    [InlineData(7, 150)]
    public void EachLevelRunsAtItsOwnSpeed(int level, float speed)
    {
        StartLevel(level);
        Click("tapToStartStyle");
        Do("frames 60");
        Assert.Equal(speed, Find("Player").position.z, 0.1);
    }

    [Fact]
    public void SoundOffMutesTheLevelMusic()
    {
        // Host.Start skips StartLevel, so isSoundOn is never written and reads as Unity's default
        // 0 on the wiped PlayerPrefs.
        Host.Start("Level1");
        Assert.Contains("audio levelMusic muted", Do("frames 1"));
    }

    [Fact]
    public void ArrowKeysAndSwipesChangeLaneAndASwipePastTheEdgeIsIgnored()
    {
        StartLevel(1);
        Do("key LeftArrow", "frames 20");
        Assert.Equal(-15, Find("Player").position.x);
        Do("key RightArrow", "frames 20");
        Assert.Equal(0, Find("Player").position.x);

        // The lanes sit at x -15, 0 and 15; a second right swipe from 15 and the short diagonal
        // swipe both leave the runner where it is.
        Do("swipe 100 0", "frames 20");
        Assert.Equal(15, Find("Player").position.x);
        Do("swipe 100 0", "frames 20");
        Assert.Equal(15, Find("Player").position.x);
        Do("swipe -6 8", "frames 20");
        Assert.Equal(15, Find("Player").position.x);
        Do("swipe -100 0", "frames 20");
        Assert.Equal(0, Find("Player").position.x);
    }

    [Fact]
    public void TheAxesMoveTheCharacterThroughItsMotor()
    {
        StartLevel(1);
        // The axis is held for 60 frames, then released for 10 frames, and x should settle at 10.
        Do("axis 1 0", "frames 60", "axis 0 0", "frames 10");
        Assert.Equal(10, Find("Player").position.x, 0.01);
    }

    [Fact]
    public void ACoinAndACheeseAreCountedSoundedAndRemoved()
    {
        StartLevel(1);
        string screen = Do("hit coin", "hit Cheese");
        Assert.Contains("sound coin2", screen);
        Assert.Contains("sound bite", screen);
        Assert.Contains("Label \"1/10\"", screen);
        Assert.Contains("Label \"1\" style", screen);
        Assert.DoesNotContain(Engine.objects, o => o.tag == "coin" || o.tag == "Cheese");

        PlayerPrefs.SetInt("isSoundOn", 0);
        // With sound off the second pair of hits prints no sound at all, yet both coins are still
        // counted.
        Assert.DoesNotContain("sound", Do("hit coin", "hit Cheese"));
        Assert.Equal(2, CoinCounter.coins);
    }

    [Fact]
    public void PauseStopsTheRunnerAndItsMenuFlipsSoundAndRestartsWithTheScoreSaved()
    {
        StartLevel(1);
        Click("tapToStartStyle");
        Do("hit coin");
        Click("pauseButtonStyle");
        // The z is read after pausing, so it must not change over the next 30 frames.
        float z = Find("Player").position.z;
        Assert.Contains("restartButtonStyle", Do("frames 30"));
        Assert.Equal(z, Find("Player").position.z);

        Click("soundButtonStyle");
        Assert.Contains("audio levelMusic muted", Do("frames 1"));
        Click("playButtonStyle");
        Do("frames 30");
        Assert.True(Find("Player").position.z > z);

        Click("pauseButtonStyle");
        Assert.Contains("loading background on progressBar on", Click("restartButtonStyle"));
        // The earlier coin is stored as Score when restarting.
        Assert.Equal(1, PlayerPrefs.GetInt("Score"));
        Assert.Contains("scene Level1", Do("frames 4"));
    }

    // Runs 90 frames, about one and a half jumps, and gives the highest point reached.
    static float Peak()
    {
        float peak = 0;
        for (int frame = 0; frame < 90; frame++)
        {
            Do("frames 1");
            peak = System.Math.Max(peak, Find("Player").position.y);
        }
        // Each jump must have landed before the next command runs, so a later jump starts from the
        // ground.
        Assert.Equal(0, Find("Player").position.y);
        return peak;
    }

    [Fact]
    public void SpaceUpOrASwipeUpJumpsEachTime()
    {
        StartLevel(1);
        // Space comes twice to show that a jump can be repeated after landing.
        foreach (string jump in new[] { "key Space", "key UpArrow", "swipe 0 100", "key Space" })
        {
            Do(jump);
            Assert.True(Peak() > 3, jump);
        }
    }

    [Fact]
    public void ASpringJumpsHigherThanAKey()
    {
        StartLevel(1);
        Do("key Space");
        float keyJump = Peak();
        Do("hit Spring");
        Assert.True(Peak() > 2 * keyJump);
    }

    [Fact]
    public void ASlideTiltsTheRunnerForFifteenFramesThenStandsItUpAgain()
    {
        StartLevel(1);
        // The flag is set directly rather than through input, and the slide clears it once it
        // ends.
        Movement.isSlide = true;
        Do("frames 15");
        Assert.Equal(75, Find("Player").eulerAngles.x);
        Do("frames 1");
        Assert.Equal(0, Find("Player").eulerAngles.x);
        Assert.False(Movement.isSlide);
    }

    [Fact]
    public void EarsHandsAndMouseSwingToAndFro()
    {
        StartLevel(1);
        // After 14 frames the parts reach these angles, and 15 more frames bring the hands back to
        // 0.
        Do("frames 14");
        Assert.Equal(new Vector3(0, 30, 0), Find("Ears").eulerAngles);
        Assert.Equal(90, Find("Hands").eulerAngles.x);
        Assert.Equal(3, Find("Mouse").eulerAngles.x, 0.01);
        Do("frames 15");
        Assert.Equal(0, Find("Hands").eulerAngles.x);
    }
}
