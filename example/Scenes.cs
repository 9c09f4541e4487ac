// Plays the host's part: builds each scene in code, as the engine's scene files would, with named placeholders.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    // Where the two enemy tanks stand in levels 1 to 3; the player stands at the origin.
    static readonly Vector3[][] enemies =
    {
        new[] { new Vector3(0, 0, 20), new Vector3(20, 0, 0) },
        new[] { new Vector3(0, 0, -20), new Vector3(-20, 0, 0) },
        new[] { new Vector3(15, 0, 15), new Vector3(-15, 0, 15) },
    };

    /// <summary>
    /// Assets are bare placeholders that carry only a name, which the host's GUI and sound lines
    /// print.
    /// </summary>
    static Texture Tex(string name) => new Texture { name = name };

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Styles are named by their index, so a GUI line naming style 12 came from customStyles[12];
    /// the menu gets 37 and each level 26.
    /// </summary>
    static GUISkin Skin(int styles) => new GUISkin { customStyles = Enumerable.Range(0, styles).Select(i => new GUIStyle { name = i.ToString() }).ToArray() };

    /// <summary>
    /// The GameObject enters the scene through its constructor; the position defaults to the
    /// origin, where the player stands.
    /// </summary>
    static T Add<T>(string name, Vector3 position = default) where T : Component, new()
    {
        var o = new GameObject(name);
        o.transform.position = position;
        return o.AddComponent<T>();
    }

    public static void Build(int level)
    {
        // Build index 0 is the menu, with no player or enemies; every other index builds a battle.
        if (level == 0)
        {
            var menu = Add<menuScript>("Menu");
            menu.myskin = Skin(37);
            (menu.settings, menu.exit, menu.helpscreen) = (Tex("settings"), Tex("exit"), Tex("helpscreen"));
            menu.gameObject.AddComponent<AudioSource>();
            return;
        }
        // With radius 1 the player touches a 0.25 shot once their centres are within 1.25 of each
        // other.
        var player = Add<SphereCollider>("Player");
        player.radius = 1;
        player.gameObject.tag = "Player";
        // One object with an Animation serves as both Soldier and SoldierAnim.
        var soldier = Add<Animation>("Soldier").gameObject;
        var game = Add<GameController>("GameController");
        game.gameObject.AddComponent<AudioSource>();
        game.guiSkin = Skin(26);
        (game.clockBG, game.clockFG, game.texBG, game.pause) = (Tex("clockBG"), Tex("clockFG"), Tex("texBG"), Tex("pause"));
        (game.gameOver, game.SuccessTexture, game.header) = (Tex("gameOver"), Tex("SuccessTexture"), Tex("header"));
        (game.hit1EnemyDownSound, game.hit2GoodShotCommanderSound, game.hit3WellDoneSound) = (Clip("hit1"), Clip("hit2"), Clip("hit3"));
        (game.hit4TheActionsHereSound, game.hit5TheyWontGetAwaySound, game.PlayerSound) = (Clip("hit4"), Clip("hit5"), Clip("player"));
        (game.Soldier, game.SoldierAnim) = (soldier, soldier);
        // Off until the level switches it on.
        game.Radar = Add<RadarScript>("Radar");
        game.Radar.enabled = false;
        Add<LevelSelection>("LevelSelection");
        // Row level - 1 of enemies is used: in level 1, Tank1 stands at (0, 0, 20) and fires
        // TankShell clones, and Tank2 stands at (20, 0, 0) and fires Bullet clones.
        Tank(1, enemies[level - 1][0], player.transform, Shot<Tankbullettranslate>("TankShell"));
        Tank(2, enemies[level - 1][1], player.transform, Shot<bullettranslate>("Bullet"));
        // The scenery carries only its movement scripts and no collider, so shots pass through it.
        Add<tankrotate>("ScenicTank", new Vector3(60, 0, 0));
        Add<jepprotate1>("Jeep", new Vector3(-60, 0, 0));
        Add<TyreRotate>("Tyre", new Vector3(-60, 0, 0));
        Add<apacherotate1>("Apache1", new Vector3(0, 40, 80));
        Add<apacherotatee>("Apache2", new Vector3(0, 40, -80));
        Add<apache2movement>("Apache3", new Vector3(80, 40, 0));
        Add<WingRotate>("Rotor", new Vector3(0, 42, 80));
        Add<airplane1moment>("Plane", new Vector3(0, 100, 0));
        // NormalMapScroll gets a Renderer, whose material keeps the texture offsets it is given.
        Add<NormalMapScroll>("Water", new Vector3(0, -1, 0)).gameObject.AddComponent<Renderer>();
    }

    // A prefab: kept out of the scene, so only its clones act.
    static GameObject Shot<T>(string name) where T : MonoBehaviour, new()
    {
        // Add registers the object in the scene; the Remove below takes it out again.
        var shot = Add<T>(name).gameObject;
        // Physics.Step moves only bodies with a Rigidbody and skips sphere pairs in which neither
        // has one, so the clones need this to move and to hit.
        shot.AddComponent<Rigidbody>();
        shot.AddComponent<SphereCollider>().radius = 0.25f;
        // Outside Engine.Objects the prefab gets no Start, Update or collision, while
        // Instantiate's new GameObject puts each clone into the scene.
        Engine.Objects.Remove(shot);
        return shot;
    }

    static void Tank(int number, Vector3 position, Transform player, GameObject shot)
    {
        var tank = Add<TankAI>("Tank" + number, position);
        // LevelSelection counts the objects tagged Enemy to tell when the level is cleared.
        tank.gameObject.tag = "Enemy";
        tank.gameObject.AddComponent<AudioSource>();
        var flame = new GameObject("Tank" + number + "Flame");
        // The flame sits a tenth of the way to the player: from (0, 0, 20) towards the origin,
        // that is (0, 0, 18).
        flame.transform.position = position + (player.position - position) * 0.1f;
        (tank.Player_Model, tank.Enemy_Model, tank.flame, tank.flamePos) = (player, tank.transform, flame, flame.transform);
        (tank.sphere, tank.GunSound, tank.attackdistance) = (shot, Clip("gun" + number), 30);
    }
}
