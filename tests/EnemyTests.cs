/*
 * Plays level 1 on the stub engine to check the enemy tanks. One test traces a TankShell from
 * Tank1, with its flame, sound and velocity, and then lowers attackdistance until no shot comes.
 * The others remove one tank with DestroyImmediate, so every hit comes from a single kind of shot,
 * and they read the damage from the saved pHealth: 3 for a shell and 5 for a Bullet. The shell
 * test also checks that pausing stops the damage, and that hitting something other than the player
 * clears AnimBool.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void TankFiresEveryHundredthFrameOnlyWithinAttackDistance()
    {
        Play.Scene(1);
        var tank = Play.Find<TankAI>("Tank1");
        Play.UntilFiring();
        Assert.Null(GameObject.Find("TankShell(Clone)"));
        Engine.Printed.Clear();
        Play.Frames(1);
        var shell = GameObject.Find("TankShell(Clone)");
        Assert.True(tank.flame.activeSelf);
        Assert.Contains("sound gun1", Engine.Printed);
        // Fired from flamePos (0, 0, 18) towards the player at the origin, with force 100 times the way.
        Assert.Equal(-36, shell.GetComponent<Rigidbody>().velocity.z, 3);
        // One fixed step at -36 units per second moves the shell 0.72 in its first frame, to
        // 17.28.
        Assert.Equal(18 - 36 * 0.02f, shell.transform.position.z, 3);
        Play.Frames(1);
        // The flame shows for a single frame after the shot.
        Assert.False(tank.flame.activeSelf);

        // Tank1 stands exactly 20 from the player, so at 20 and at 10 it is not within range and
        // no shot sounds.
        foreach (var distance in new[] { 20f, 10f })
        {
            tank.attackdistance = distance;
            Play.UntilFiring();
            Engine.Printed.Clear();
            Play.Frames(1);
            Assert.DoesNotContain("sound gun1", Engine.Printed);
        }
    }

    [Fact]
    public void TankShellTakesThreeFromThePlayerUnlessPausedAndClearsAnimBoolElsewhere()
    {
        Play.Scene(1);
        // Only Tank1 remains, so any damage comes from its shells; 40 frames of 0.72 carry a shell
        // well past the 18 units to the player.
        Object.DestroyImmediate(GameObject.Find("Tank2"));
        Play.UntilFiring();
        Play.Frames(40);
        Assert.Equal(997, PlayerPrefs.GetFloat("pHealth"));
        Assert.True(Tankbullettranslate.AnimBool);
        Assert.Null(GameObject.Find("TankShell(Clone)"));

        // A hit while paused takes nothing, so health stays at 997.
        GameController.isPause = true;
        Play.UntilFiring();
        Play.Frames(40);
        Assert.Equal(997, PlayerPrefs.GetFloat("pHealth"));
        GameController.isPause = false;

        // A rock at z 10 lies in the shell's path, so the shell hits the rock. AnimBool, set true
        // in the meantime, comes back false, and health is unchanged.
        new GameObject("Rock").AddComponent<SphereCollider>().transform.position = new Vector3(0, 0, 10);
        Play.UntilFiring();
        Play.Frames(3);
        Tankbullettranslate.AnimBool = true;
        Play.Frames(20);
        Assert.False(Tankbullettranslate.AnimBool);
        Assert.Null(GameObject.Find("TankShell(Clone)"));
        Assert.Equal(997, PlayerPrefs.GetFloat("pHealth"));
    }

    [Fact]
    public void BulletTakesFiveFromThePlayer()
    {
        Play.Scene(1);
        Object.DestroyImmediate(GameObject.Find("Tank1"));
        Play.UntilFiring();
        Play.Frames(40);
        Assert.Equal(995, PlayerPrefs.GetFloat("pHealth"));
        Assert.Null(GameObject.Find("Bullet(Clone)"));
    }
}
