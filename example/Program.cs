/*
 * Loads the scene, prints its state, then reads commands from standard input until the input ends
 * or quit is typed. Each recognised command acts on the scene, a span of frames runs, and the new
 * state is printed. Anything unrecognised prints the command list and runs nothing.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the scene, runs its frames, and turns typed commands into the
/// touch, the back key and the buttons.
/// </summary>
public static class Program
{
    private const string COMMANDS = "commands: start, hold, release, wait S, continue, back, quit";

    public static void Main()
    {
        GameScene scene = GameScene.Load();
        // One frame runs first so the woken objects get an update before the first report.
        scene.RunSeconds(GameScene.FRAME_TIME);
        Console.WriteLine(scene.Status());

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "";
            // The default span is one frame; only wait changes it.
            float seconds = GameScene.FRAME_TIME;
            if (command == "quit")
            {
                break;
            }
            else if (command == "start" && scene.TopScreen() is StartScreen startScreen)
            {
                startScreen.StartGame();
            }
            else if (command == "hold" || command == "release")
            {
                // The button state stays as set until the other command changes it.
                Input.SetMouseButton(command == "hold");
            }
            else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
            {
            }
            else if (command == "continue" && scene.LevelUpScreen() != null)
            {
                scene.LevelUpScreen().OnContinuePressed();
            }
            else if (command == "back")
            {
                // Escape is held for one frame only, and the usual span runs after its release.
                Input.SetKey(KeyCode.Escape, true);
                scene.RunSeconds(GameScene.FRAME_TIME);
                Input.SetKey(KeyCode.Escape, false);
            }
            else if (command != "start" && command != "continue")
            {
                Console.WriteLine(COMMANDS);
                continue;
            }
            scene.RunSeconds(seconds);
            Console.WriteLine(scene.Status());
        }
    }
}
