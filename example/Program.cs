// Plays the host's part: runs the frame loop on typed commands and prints what each frame printed and drew.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Prefs are read from the first argument's file, or PlayerPrefs.txt, before scene 0 is built,
    /// so scripts see saved values from their first frame. Reading stops at end of input or once a
    /// frame has called Application.Quit.
    /// </summary>
    public static void Main(string[] args)
    {
        PlayerPrefs.Open(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        // This must be set before Load, which calls it to build the scene.
        Engine.BuildScene = Scenes.Build;
        Engine.Load(0);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank line gives null here and falls to the usage text.
            switch (word.FirstOrDefault())
            {
                case "frames":
                    Frames(int.Parse(word[1]));
                    break;
                case "click":
                    // One frame takes the click, the next draws what came of it.
                    Input.Click(float.Parse(word[1]), float.Parse(word[2]));
                    Frames(2);
                    break;
                case "key":
                    // Key names match without regard to case, so "key escape" works.
                    Input.Press(Enum.Parse<KeyCode>(word[1], true));
                    Frames(1);
                    break;
                case "destroy":
                    // Find only sees active objects, so an inactive or unknown name prints the
                    // message, and no frame or report follows.
                    var target = GameObject.Find(word[1]);
                    if (target == null)
                    {
                        Console.WriteLine("no object " + word[1]);
                        continue;
                    }
                    UnityEngine.Object.DestroyImmediate(target);
                    Frames(1);
                    break;
                case "prefs":
                    PlayerPrefs.Lines().ToList().ForEach(Console.WriteLine);
                    // Like the usage text, this skips the frame report below.
                    continue;
                case "quit":
                    return;
                default:
                    Console.WriteLine("commands: frames N, click X Y, key NAME, destroy NAME, prefs, quit");
                    continue;
            }
            // Printed is cleared after each report, so the next command shows only what its own
            // frames printed.
            Engine.Printed.ForEach(Console.WriteLine);
            Engine.Printed.Clear();
            Console.WriteLine($"scene {Application.loadedLevel}  timeScale {Time.timeScale}  volume {AudioListener.volume}");
            // GUI.Calls holds the most recent OnGUI pass, so "frames 0" shows the previous frame's
            // drawing again.
            foreach (var call in GUI.Calls)
            {
                var r = call.Rect;
                Console.WriteLine($"  {call.Kind} ({r.x:0},{r.y:0} {r.width:0}x{r.height:0}) {call.Name} \"{call.Text}\"");
            }
        }
    }

    static void Frames(int count)
    {
        // A frame that asks to quit ends the run, so after it no further frame of the count runs.
        for (int i = 0; i < count && !Engine.QuitRequested; i++)
        {
            Engine.Frame();
        }
    }
}
