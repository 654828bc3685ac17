using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share their statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays from a fresh install: PlayerPrefs and the scripts' static flags are reset.
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        CoinCounter.coins = 0;
        CoinCounter.CheeseCount = 0;
        CoinCounter.isPaused = false;
        CoinCounter.isPressedTapToStart = false;
        CoinCounter.nextLevel = true;
        CoinCounter.isLoading = false;
        LoadingScreen.isPlayedPressed = false;
        LoadingScreen.isCreditMenu = false;
        LoadingScreen.mainMenuFirstVisited = false;
        Movement.isLeft = Movement.isRight = Movement.isJump = Movement.isSlide = Movement.isLongJump = Movement.BoolForLongHeight = false;
        Movement.isCurrentLeftMoving = Movement.isCurrentRightMoving = false;
        Movement.moveCountLongJump = 0;
        Engine.SetAxes(0, 0);
        Engine.events.Clear();
        Engine.log.Clear();
    }

    // The prints of the commands, one after another.
    protected static string Do(params string[] commands)
    {
        return string.Concat(commands.Select(Host.Command));
    }

    // Clicks the middle of what the last frame drew with that style or text, then runs a frame.
    protected static string Click(string name)
    {
        Rect rect = Engine.drawn.Last(d => d.style == name || d.text == name).rect;
        Host.Command(FormattableString.Invariant($"click {rect.x + rect.width / 2} {rect.y + rect.height / 2}"));
        return Host.Command("frames 1");
    }

    // Starts a level as the level menu does: CurrentLevel set, then the scene loaded.
    protected static string StartLevel(int level)
    {
        PlayerPrefs.SetInt("isSoundOn", 1);
        PlayerPrefs.SetInt("CurrentLevel", level);
        Host.Start("Level" + level);
        return Do("frames 1");
    }

    protected static Transform Find(string name)
    {
        return Engine.objects.First(o => o.name == name).transform;
    }
}
