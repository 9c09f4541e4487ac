/*
 * Covers the menu scene, level 0: start-up defaults for MusicOn and SoundOn, the level picker,
 * settings, help, the exit dialog and the button click sound. Each test checks the names drawn in
 * the last frame together with the prefs, listener volume and printed lines left behind.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The names the home screen draws, in order. Tests compare against this after a sub-screen
    /// closes.
    /// </summary>
    static readonly string[] home = { "7", "6", "8", "5" };

    [Fact]
    public void StartTurnsMusicAndSoundOnUnlessSavedOffAndUpdateSetsVolumeFromMusic()
    {
        // With no saved prefs, Start writes "True" for both switches, and the volume is 1.
        Play.Scene(0);
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal(1, AudioListener.volume);

        // Saved "False" values are kept. The volume follows MusicOn on each frame, so setting
        // MusicOn back to "True" raises it to 1 one frame later.
        Play.Scene(0, ("MusicOn", "False"), ("SoundOn", "False"));
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal(0, AudioListener.volume);
        PlayerPrefs.SetString("MusicOn", "True");
        Play.Frames(1);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void LevelPickerShowsLevelsAsTheyAreClearedAndStartsLevelOne()
    {
        // The picker's second name depends on which cleared key is saved: "35" with Level2Cleared,
        // "34" with Level1Cleared.
        Play.Scene(0, ("Level2Cleared", "True"));
        Play.Click("7");
        Play.Frames(1);
        Assert.Equal(new[] { "bg", "33", "35", "36" }, Play.Drawn());
        Play.Click("36");
        Play.Frames(1);
        Assert.Equal(home, Play.Drawn());

        Play.Scene(0, ("Level1Cleared", "True"));
        Play.Click("7");
        Play.Frames(1);
        Assert.Equal(new[] { "bg", "33", "34", "36" }, Play.Drawn());
        // "33" loads level 1 and prints that the large spinner shows.
        Play.Click("33");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("spinner Large shows", Engine.Printed);
    }

    [Fact]
    public void SettingsSwitchMusicAndSoundAndClose()
    {
        Play.Scene(0);
        Play.Click("8");
        Play.Frames(1);
        Assert.Equal(new[] { "settings", "27", "29", "32" }, Play.Drawn());
        // Turning sound off mutes the listener in the click's own frame. Turning music off changes
        // the drawn styles only on the next frame, from "27" and "29" to "28" and "30".
        Play.Click("29");
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal(0, AudioListener.volume);
        Play.Click("27");
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Play.Frames(1);
        Assert.Equal(new[] { "settings", "28", "30", "32" }, Play.Drawn());
        Play.Click("32");
        Play.Frames(1);
        Assert.Equal(home, Play.Drawn());
    }

    [Fact]
    public void HelpShowsUntilAnyKey()
    {
        Play.Scene(0);
        Play.Click("5");
        Play.Frames(1);
        Assert.Equal(new[] { "helpscreen" }, Play.Drawn());
        // Any key closes help within that key's frame. Skip(1) leaves out the first name drawn in
        // that frame.
        Play.Key(KeyCode.Space);
        Assert.Equal(home, Play.Drawn().Skip(1));
    }

    [Fact]
    public void EscapeOpensTheExitDialogAloneWhichQuitsOrCloses()
    {
        Play.Scene(0);
        Play.Click("7");
        // Escape opened from inside the picker leaves only the exit dialog drawn.
        Play.Key(KeyCode.Escape);
        Assert.Equal(new[] { "exit", "14", "15" }, Play.Drawn());
        Play.Click("15");
        Play.Frames(1);
        Assert.Equal(home, Play.Drawn());
        // "15" returns to home, and "14" sets the quit request.
        Play.Key(KeyCode.Escape);
        Play.Click("14");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void MoreAppsOpensTheStoreAddress()
    {
        Play.Scene(0);
        // Only the start of the opened address is checked.
        Play.Click("6");
        Assert.Contains(Engine.Printed, line => line.StartsWith("open https://play.google.com/store/"));
    }

    [Fact]
    public void ButtonsClickOnlyWhileMusicIsOn()
    {
        Play.Scene(0);
        Play.Click("7");
        Assert.Contains("sound button_click", Engine.Printed);

        // The click sound follows MusicOn, not SoundOn. Play.Scene clears the printed lines, so
        // the second run starts with none.
        Play.Scene(0, ("MusicOn", "False"));
        Play.Click("7");
        Assert.DoesNotContain("sound button_click", Engine.Printed);
    }
}
