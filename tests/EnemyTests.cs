using UnityEngine;
using Xunit;

// The scripts share static state, as they do in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EnemyTests
{
    [Fact]
    public void TankShellTakesThreeFromThePlayerUnlessPaused()
    {
        PlayerPrefs.Open(null);
        Engine.BuildScene = level =>
        {
            var player = new GameObject("Player") { tag = "Player" };
            player.AddComponent<SphereCollider>();
            var shell = new GameObject("Shell");
            shell.transform.position = new Vector3(0, 0, 5);
            shell.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, -10);
            shell.AddComponent<SphereCollider>();
            shell.AddComponent<Tankbullettranslate>();
        };
        foreach (var paused in new[] { false, true })
        {
            GameController.isPause = paused;
            PlayerPrefs.SetFloat("pHealth", 1000);
            Engine.Load(1);
            for (int i = 0; i < 40; i++)
            {
                Engine.Frame();
            }
            Assert.Equal(paused ? 1000 : 997, PlayerPrefs.GetFloat("pHealth"));
            Assert.Null(GameObject.Find("Shell"));
        }
    }
}
