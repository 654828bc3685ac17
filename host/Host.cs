// The start: a console program that does the engine's part and no more. It holds in code what each
// scene holds (its objects, their scripts and the inspector values the scripts read), reads one
// command a line from standard input, and after each prints what the screen shows.
extern alias Part2;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Loads the scene named by the first argument, or Splash when there is none, and prints it
    /// once before any input. Each line then runs one command. An exception from a command, such as
    /// a missing word or a number that fails to parse, is printed as an error line and the loop
    /// goes on. The loop ends only when standard input ends.
    /// </summary>
    static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Splash");
        Console.Write(Print());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Console.Write(Command(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>
    /// Every builder is registered before the load, because LoadScene finds the scene by name in
    /// Engine.scenes and only logs a message for a name it lacks. Level1 to Level10 share one
    /// builder, so every level has the same objects here. The indexer replaces entries, so calling
    /// Start again does not throw.
    /// </summary>
    public static void Start(string scene)
    {
        Engine.scenes["Splash"] = BuildSplash;
        Engine.scenes["MainMenu"] = BuildMainMenu;
        for (int level = 1; level <= 10; level++)
        {
            Engine.scenes["Level" + level] = BuildLevel;
        }
        Engine.scenes["YourScore"] = BuildYourScore;
        Engine.scenes["Menu"] = BuildMenu;
        Engine.scenes["Run"] = BuildRun;
        Engine.scenes["GameOver"] = BuildGameOver;
        Engine.LoadScene(scene);
    }

    static void BuildSplash()
    {
        Splash splash = new GameObject("Splash").AddComponent<Splash>();
        splash.imageToDisplay = Blank();
        splash.timeToDisplayImage = 3;
        splash.nextLevelToLoad = "MainMenu";
    }

    static void BuildMainMenu()
    {
        GameObject menu = new GameObject("MainMenu");
        AudioSource source = menu.AddComponent<AudioSource>();
        LoadingScreen loadingScreen = menu.AddComponent<LoadingScreen>();
        loadingScreen.audioSource = source;
        loadingScreen.back = Blank();
        BuildLoading(loadingScreen);
    }

    static void BuildLevel()
    {
        // The Player gets one AudioSource that Running and PauseMenu both hold, and a loading bar
        // set for the pause menu. Ears, Hands and Mouse are separate objects whose positions and
        // angles Print reports.
        GameObject player = new GameObject("Player") { tag = "Player" };
        AudioSource source = player.AddComponent<AudioSource>();
        player.AddComponent<Running>().audioSource = source;
        player.AddComponent<CoinCounter>();
        player.AddComponent<Movement>();
        player.AddComponent<SwipeScript>();
        player.AddComponent<FPSInputController>();
        PauseMenu pauseMenu = player.AddComponent<PauseMenu>();
        pauseMenu.audioSource = source;
        pauseMenu.backgroundTexture = Blank();
        BuildLoading(pauseMenu);
        new GameObject("Ears").AddComponent<Ears>();
        new GameObject("Hands").AddComponent<Hands>();
        new GameObject("Mouse").AddComponent<Mouse>();
    }

    static void BuildYourScore()
    {
        GameObject screen = new GameObject("YourScore");
        AudioSource source = screen.AddComponent<AudioSource>();
        YourScore yourScore = screen.AddComponent<YourScore>();
        yourScore.yourScore = source;
        yourScore.backgroundTexture = Blank();
        BuildLoading(yourScore);
    }

    static void BuildMenu()
    {
        new GameObject("Menu").AddComponent<MainMenu>().levelToLoad = "Run";
    }

    static void BuildRun()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        AudioSource source = player.AddComponent<AudioSource>();
        // Part2::Running is the Running type of the assembly under the Part2 alias, not the one
        // BuildLevel adds. This scene has no CoinCounter or PauseMenu.
        player.AddComponent<Part2::Running>();
        player.AddComponent<LevelMusic>().audioSource = source;
        player.AddComponent<GameOver>().gameOver = "GameOver";
        player.AddComponent<Movement>();
        player.AddComponent<SwipeScript>();
        player.AddComponent<FPSInputController>();
    }

    static void BuildGameOver()
    {
        HighestScore highestScore = new GameObject("GameOver").AddComponent<HighestScore>();
        highestScore.backgroundTexture = Blank();
        highestScore.gameLevel = "Run";
    }

    // The loading bar's objects, handed to the script that shows them: background, progressBar
    // and text, which has a GUIText.
    static void BuildLoading(dynamic script)
    {
        script.background = new GameObject("background");
        script.progressBar = new GameObject("progressBar");
        script.text = new GameObject("text");
        // The GUIText makes Print list the text object's text while it is active. Print also looks
        // up all three objects by name whenever progressBar exists.
        script.text.AddComponent<GUIText>();
    }

    static Texture Blank()
    {
        return new Texture { name = "blank" };
    }

    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "frames":
                // The count is parsed again on each pass, and "frames 4" calls Engine.Frame four
                // times.
                for (int frame = 0; frame < int.Parse(words[1]); frame++)
                {
                    Engine.Frame();
                }
                break;
            case "click":
                // The point is only stored. It acts in the next frame's OnGUI, where the first
                // button drawn that holds it takes it, so the screen printed now does not show its
                // effect yet.
                Engine.Click(Number(words[1]), Number(words[2]));
                break;
            case "key":
                // The name must match a KeyCode member exactly, as in "key Space". The key counts
                // as down for one frame, as Frame clears keysDown.
                Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "axis":
                // Frame does not reset the axes, so they hold until the next axis command.
                Engine.SetAxes(Number(words[1]), Number(words[2]));
                break;
            case "swipe":
                // With the 1280x720 screen the centre is (640, 360), so "swipe 100 -50" ends at
                // (740, 310). Began, Moved and Ended are each set alone before a frame runs, since
                // Frame clears the touches after one frame.
                Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
                Vector2 end = new Vector2(centre.x + Number(words[1]), centre.y + Number(words[2]));
                foreach (Touch touch in new[] { new Touch { phase = TouchPhase.Began, position = centre }, new Touch { phase = TouchPhase.Moved, position = end }, new Touch { phase = TouchPhase.Ended, position = end } })
                {
                    Engine.SetTouches(touch);
                    Engine.Frame();
                }
                break;
            case "hit":
                // The hit object is named and tagged with the word and stays in the scene.
                // OnTriggerEnter goes to every script on Player that has it. The frame after lets
                // a scene change that a script asked for take place before printing.
                GameObject thing = new GameObject(words[1]) { tag = words[1] };
                Find("Player").SendMessage("OnTriggerEnter", thing.AddComponent<Collider>());
                Engine.Frame();
                break;
            default:
                // An unknown or empty line returns before Print, so events and log lines wait for
                // the next print.
                return "unknown command: " + line + "\n";
        }
        return Print();
    }

    // What the screen shows, and what was played, shown and logged since the last print.
    public static string Print()
    {
        StringBuilder screen = new StringBuilder("scene " + Engine.sceneName + "\n");
        // Print does not clear drawn, so drawings stay from the last frame. LoadScene clears it,
        // so a scene just loaded shows none until a frame runs.
        foreach (Drawing item in Engine.drawn)
        {
            Rect rect = item.rect;
            screen.Append(item.kind + " \"" + item.text + "\"" + (item.style != null ? " " + item.style : "") + " at " + Number(rect.x) + "," + Number(rect.y) + " " + Number(rect.width) + "x" + Number(rect.height) + "\n");
        }
        foreach (GameObject thing in Engine.objects.Where(o => o.activeSelf && o.guiText != null))
        {
            screen.Append("guiText " + thing.guiText.text + "\n");
        }
        if (Find("progressBar") != null)
        {
            screen.Append("loading" + string.Concat(new[] { "background", "progressBar", "text" }.Select(name => " " + name + (Find(name).activeSelf ? " on" : " off"))) + ", bar x " + Number(Find("progressBar").transform.localScale.x) + "\n");
        }
        foreach (string name in new[] { "Player", "Ears", "Hands", "Mouse" }.Where(name => Find(name) != null))
        {
            Transform transform = Find(name).transform;
            screen.Append(name + " at " + Numbers(transform.position) + ", angles " + Numbers(transform.eulerAngles) + "\n");
        }
        foreach (AudioSource source in Engine.objects.Select(o => o.GetComponent<AudioSource>()).Where(s => s != null && s.clip != null))
        {
            screen.Append("audio " + source.clip.name + (source.mute ? " muted" : "") + "\n");
        }
        foreach (string played in Engine.events)
        {
            screen.Append(played + "\n");
        }
        // Equal log lines are grouped with their count, so the same message logged three times
        // prints once as "log message x3".
        foreach (IGrouping<string, string> logged in Engine.log.GroupBy(l => l))
        {
            screen.Append("log " + logged.Key + (logged.Count() > 1 ? " x" + logged.Count() : "") + "\n");
        }
        // Events and log are cleared after each print, so each shows once. Drawings, objects and
        // audio are state and show every time.
        Engine.events.Clear();
        Engine.log.Clear();
        return screen.ToString();
    }

    static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static string Number(float value)
    {
        // This shows at most two decimals and drops trailing zeros: 1.5 gives "1.5", 2 gives "2"
        // and 0.126 gives "0.13".
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }

    static string Numbers(Vector3 v)
    {
        return Number(v.x) + "," + Number(v.y) + "," + Number(v.z);
    }
}
