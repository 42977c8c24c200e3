/*
 * Runs the game from the console, one command per line. It registers the scene builders, loads the
 * start menu, runs one frame and prints a status line. Each later line is split into words,
 * checked against the menu or game-over script found in the current scene, and turned into frames
 * with touches or a key press. Input reaches the scripts only through the static Input fields,
 * which Run and Click set and then clear, so a touch or key lasts only for the frames of that
 * call.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: does the engine's part. It loads the scenes, runs frames and hands on the typed input.
public static class Program
{
    public const float FrameTime = 1f / 60f;
    public static readonly Vector2 Centre = new Vector2(400f, 300f);

    static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        // With the invariant culture, float.TryParse and the "0.00" formats use '.' on every
        // machine locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene("StartMenu");
        // A script gets Awake and Start only when a frame runs, so one frame runs before the first
        // status line.
        Run(1);
        Console.WriteLine(Show());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A word that does not parse becomes 0, so "wait abc" gives Frames(0) = 0 and runs no
            // frame.
            float[] numbers = Array.ConvertAll(words, word => float.TryParse(word, out float number) ? number : 0f);
            // The menu and the game-over script are looked up again on each line, because the
            // previous command may have loaded another scene.
            StartMenuScript menu = Find<StartMenuScript>();
            GameOver gameOver = Find<GameOver>();
            // An empty line becomes "", which no case matches, so it reaches default.
            switch (words.Length > 0 ? words[0] : "")
            {
                case "play" when menu != null:
                    menu.Play();
                    Run(1);
                    break;
                case "quit" when menu != null:
                    menu.Quit();
                    break;
                case "quit" when gameOver != null:
                    gameOver.Quit();
                    break;
                case "retry" when gameOver != null:
                    gameOver.Retry();
                    Run(1);
                    break;
                // "hold 1" holds at the screen centre and "hold 1 5 7" holds at (5, 7); "hold 1 5"
                // has three words and gets the help text.
                case "hold" when words.Length == 2 || words.Length == 4:
                    Hold(numbers[1], words.Length == 4 ? new Vector2(numbers[2], numbers[3]) : Centre);
                    break;
                case "wait" when words.Length == 2:
                    Run(Frames(numbers[1]));
                    break;
                case "click":
                    Click();
                    break;
                default:
                    Console.WriteLine("commands: play | quit | retry | hold SECONDS [X Y] | wait SECONDS | click");
                    // continue skips the status print, so a command that does not fit the current
                    // scene prints only the help.
                    continue;
            }
            // A quit command raises Application.quitting, so nothing more is printed and the loop
            // ends.
            if (!quit)
                Console.WriteLine(Show());
        }
    }

    /// <summary>
    /// The scene is read from what is active: no GameMode means the start menu, and a paused
    /// GameMode means game over.
    /// </summary>
    static string Show()
    {
        GameMode game = Find<GameMode>();
        if (game == null)
            return "START MENU: play or quit";
        if (game.isGamePaused)
            return "GAME OVER score " + Find<GameOver>().Score.text + ": retry or quit";
        Text debug = Find<UI_Debug>().itemText;
        // Each staff member's visibility is printed to two decimals, in list order.
        string seen = string.Join(" ", game.people.people.ConvertAll(staff => staff.PlayerVisability().ToString("0.00")));
        // The debug colour is named from its red channel: Color.red has r = 1 and Color.green has
        // r = 0.
        return $"time {Time.time:0.00}  tray {game.vending.itemsInTray}  leg {(game.leg.IsLegging() ? "OUT" : "in")}  seen {seen}"
            + $"  watching {game.people.WatchingCount()}  debug {debug.text} {(debug.color.r > 0f ? "red" : "green")}";
    }

    /// <summary>
    /// Gives null when no active object carries a T, and the when guards in Main rely on that.
    /// </summary>
    public static T Find<T>() where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectOfType(typeof(T));

    /// <summary>
    /// Rounds to whole 60 Hz frames: 0.25 s gives 15, 1.9 s gives 114 and 0 gives 0.
    /// </summary>
    public static int Frames(float seconds) => (int)Math.Round(seconds / FrameTime);

    public static Touch TouchAt(TouchPhase phase, Vector2 position) => new Touch { phase = phase, position = position };

    // Runs frames with the given touches
    public static void Run(int frames, params Touch[] touches)
    {
        Input.touches = touches;
        for (int i = 0; i < frames; i++)
            PlayerLoop.RunFrame(FrameTime);
        // Clearing the touches means frames run later see no touch.
        Input.touches = new Touch[0];
    }

    // A touch at a screen point: Began, held for the given seconds, then Ended
    public static void Hold(float seconds, Vector2 position)
    {
        Run(1, TouchAt(TouchPhase.Began, position));
        // Hold(1) runs 1 + 59 + 1 = 61 frames; Hold(0) gives Frames(0) - 1 = -1 here, so the loop
        // runs no frame and only Began and Ended are sent.
        Run(Frames(seconds) - 1, TouchAt(TouchPhase.Stationary, position));
        Run(1, TouchAt(TouchPhase.Ended, position));
    }

    // One frame with the left mouse button down
    public static void Click()
    {
        // Mouse0 counts as pressed for exactly one frame.
        Input.keysDown = new[] { KeyCode.Mouse0 };
        Run(1);
        Input.keysDown = new KeyCode[0];
    }
}
