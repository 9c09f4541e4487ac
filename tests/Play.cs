using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, as they do in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes through the stand-in's frame loop, as a player would.
static class Play
{
    // Loads a scene over these saved prefs and runs its first frame.
    public static void Scene(int level, params (string key, object value)[] prefs)
    {
        PlayerPrefs.Open(null);
        foreach (var (key, value) in prefs)
        {
            if (value is int number)
            {
                PlayerPrefs.SetInt(key, number);
            }
            else
            {
                PlayerPrefs.SetString(key, (string)value);
            }
        }
        Engine.BuildScene = Scenes.Build;
        Engine.QuitRequested = false;
        Engine.Load(level);
        Engine.Printed.Clear();
        Frames(1);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    // Runs frames until the next one is a tanks' firing step.
    public static void UntilFiring() => Frames(99 - Mathf.RoundToInt(Time.fixedTime / Time.fixedDeltaTime) % 100);

    public static string[] Drawn() => GUI.Calls.Select(c => c.Name).ToArray();

    public static Rect Rect(string name) => GUI.Calls.Single(c => c.Name == name).Rect;

    // Clicks the middle of what the last frame drew under that style, for one frame.
    public static void Click(string name)
    {
        var r = Rect(name);
        Input.Click(r.x + r.width / 2, r.y + r.height / 2);
        Frames(1);
    }

    public static void Key(KeyCode key)
    {
        Input.Press(key);
        Frames(1);
    }

    public static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
}
