/*
 * Checks in-level play by loading scenes through Play, seeding PlayerPrefs, stepping frames and
 * then reading back prefs, static fields, time scale, listener volume, printed engine lines and
 * the names GUI drew in the last frame. Each test starts with Play.Scene, which reopens the prefs
 * before loading and running the first frame, so values passed there are what the scene starts
 * from. Play.Click aims at the centre of a rect from the previous frame's draw calls. It uses
 * Single, so that name must have been drawn exactly once just before.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void HudShowsHealthScoresAndPauseWithRadarOnAndSoundFromSoundOn()
    {
        // Health starts at 1000, which is a full clock bar: its expected width is 1280 * 0.8345 =
        // 1068.16, checked to two decimals.
        Play.Scene(1, ("SoundOn", "True"), ("BestScore", 40));
        Assert.Equal(1000, PlayerPrefs.GetFloat("pHealth"));
        Assert.Equal(1280 * 0.8345f, Play.Rect("clockFG").width, 2);
        // Exactly two labels are drawn, in this order: the current score 0 and the saved best
        // score 40.
        Assert.Equal(new[] { "0", "40" }, GUI.Calls.Where(c => c.Kind == "Label").Select(c => c.Text));
        Assert.Contains("10", Play.Drawn());
        Assert.True(Play.Find<RadarScript>("Radar").enabled);
        Assert.Equal(1, AudioListener.volume);

        // Halving health to 500 must halve the bar by the next frame, to 534.08.
        PlayerPrefs.SetFloat("pHealth", 500);
        Play.Frames(1);
        Assert.Equal(1280 * 0.8345f / 2, Play.Rect("clockFG").width, 2);

        // Reloading with SoundOn saved as "False" leaves the listener muted.
        Play.Scene(1, ("SoundOn", "False"));
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void PauseButtonStopsTimeAndSoundAndItsMenuResumesOrLeaves()
    {
        Play.Scene(3, ("SoundOn", "True"));
        var audio = Play.Find<AudioSource>("GameController");
        // Clicking the "10" style must stop time, mute the listener and disable the controller's
        // AudioSource, all in the click's own frame.
        Play.Click("10");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(audio.enabled);
        // The ad line must print once in total across the pause frames, not once per frame.
        Play.Frames(3);
        Assert.Equal(new[] { "pause", "11", "9", "21" }, Play.Drawn());
        Assert.Single(Engine.Printed, "The pause ad is here");
        Assert.Equal(1, PlayerPrefs.GetInt("Pause"));

        // Clicking "11" must undo every part of the pause.
        Play.Click("11");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(audio.enabled);
        // Escape pauses again so that "21" is drawn and can be clicked, and "21" loads level 0.
        Play.Key(KeyCode.Escape);
        Play.Click("21");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void EscapePauseSetsPauseNewLevelResetsLevelClearAndReplayReloadsThisLevel()
    {
        // A LevelClear of 1 left from earlier is reset to 0 when the level starts.
        Play.Scene(2, ("LevelClear", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("LevelClear"));
        // Escape must set both the static isPause flag and the saved Pause pref.
        Play.Key(KeyCode.Escape);
        Assert.True(GameController.isPause);
        Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
        Play.Click("9");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void GameOverStopsTheLevelSavesABeatenBestScoreAndOffersReplayOrLevelSelect()
    {
        // A score of 50 against a saved best of 10, with health at 0, must end the game within two
        // frames.
        Play.Scene(2, ("BestScore", 10));
        GameController.score = 50;
        PlayerPrefs.SetFloat("pHealth", 0);
        Play.Frames(2);
        Assert.True(Play.Find<Animation>("Soldier").IsPlaying("soldierDieFront"));
        Assert.False(Play.Find<RadarScript>("Radar").enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
        Assert.Single(Engine.Printed, "The gameover ad is here");
        Assert.Equal(new[] { "gameOver", "9", "21" }, Play.Drawn());
        // Escape does not pause once the game is over.
        Play.Key(KeyCode.Escape);
        Assert.False(GameController.isPause);

        Play.Click("9");
        Play.Frames(1);
        Assert.Equal(2, Application.loadedLevel);
        // Replaying through "9" restores health to 1000.
        Assert.Equal(1000, PlayerPrefs.GetFloat("pHealth"));
        // Start sets the score back to 0, which does not beat the best score.
        PlayerPrefs.SetFloat("pHealth", -3);
        Play.Frames(1);
        Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));
        Play.Click("21");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ClearingEachLevelShowsItsSuccessScreenAndUnlocksTheNext()
    {
        // Levels 1 to 3 are cleared in turn. Each pass destroys two tanks one frame apart, and the
        // success screen may appear only after the second one is gone.
        Play.Scene(1);
        foreach (var level in new[] { 1, 2, 3 })
        {
            // None of LevelSelection's three flags may be set at the start of any level.
            Assert.False(LevelSelection.FirstLevelFlag || LevelSelection.SecondLevelFlag || LevelSelection.ThirdLevelFlag);
            Object.DestroyImmediate(GameObject.Find("Tank1"));
            Play.Frames(1);
            Assert.DoesNotContain("SuccessTexture", Play.Drawn());
            Object.DestroyImmediate(GameObject.Find("Tank2"));
            Play.Frames(1);
            // Skip(2) leaves out the first two drawn names. Only levels 1 and 2 also draw "22",
            // which the test clicks to move on.
            Assert.Equal(level == 3 ? new[] { "SuccessTexture", "9", "21" } : new[] { "SuccessTexture", "22", "9", "21" }, Play.Drawn().Skip(2));
            Assert.False(Play.Find<RadarScript>("Radar").enabled);
            Assert.Equal(1, PlayerPrefs.GetInt("LevelClear"));
            // Level2Cleared stays empty until the second pass, while Level1Cleared reads "True"
            // from the first clear onward.
            Assert.Equal(level > 1 ? "True" : "", PlayerPrefs.GetString("Level2Cleared"));
            Assert.Equal("True", PlayerPrefs.GetString("Level1Cleared"));
            // Level 3 leaves through "21" to level 0, and the others go to level + 1, so level 1
            // loads 2.
            Play.Click(level == 3 ? "21" : "22");
            Assert.Equal(level == 3 ? 0 : level + 1, Application.loadedLevel);
            Play.Frames(1);
        }
    }

    [Fact]
    public void HitSoundPlaysEachOfTheFiveClipsOneTimeInFive()
    {
        Play.Scene(1);
        var game = Play.Find<GameController>("GameController");
        // With five clips each picked one time in five, 1000 calls give about 200 plays per clip.
        // The range 150 to 250 allows for random spread.
        for (int i = 0; i < 1000; i++)
        {
            game.PlayeHitSound();
        }
        foreach (var clip in new[] { "hit1", "hit2", "hit3", "hit4", "hit5" })
        {
            Assert.InRange(Engine.Printed.Count(line => line == "sound " + clip), 150, 250);
        }
    }
}
