// The objects of the game's scenes, built as Unity would load them from the scene files, which are not
// part of this repository. The start and the tests build their scenes with it.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The build order that the scripts' scene names and indexes assume.</summary>
    public static readonly string[] BuildOrder =
    {
        "01-Menu", "Game", "02-Select", "Select", "Level1", "Level2", "Level3", "Level4", "Level5",
        "Level6", "Level7", "Level8", "Level9", "Level10",
    };

    public const int GroundLayer = 8;

    /// <summary>The main menu: the three buttons that Menu finds by name, the introduction image and its
    /// return button.</summary>
    public static Menu BuildMenu()
    {
        foreach (string name in new[] { "StartButton", "IntroductionButton", "ExitButton" }) new GameObject(name).AddComponent<Button>();
        Menu menu = new GameObject("Menu").AddComponent<Menu>();
        menu.Introdution = new GameObject("Introdution").AddComponent<Image>();
        menu.returnButton = new GameObject("returnButton").AddComponent<Button>();
        return menu;
    }

    /// <summary>A level: the camera, the ground, the player standing on it with its Shoot and aim, and
    /// an AudioManager with the sounds "bbb" and "ccc".</summary>
    public static PlayerControl BuildLevel()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        new GameObject("Ground") { layer = GroundLayer }.AddComponent<Collider2D>();

        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        PlayerControl control = player.AddComponent<PlayerControl>();
        (control.moveSpeed, control.maxSpeed, control.forceMagnitude, control.enlargementFactor, control.dieTime) = (8, 6, 10, 1.5f, 1);
        control.foot = new GameObject("foot").transform;
        control.foot.parent = player.transform;
        control.Ground = 1 << GroundLayer;
        control.fireworksParticle = new GameObject("Fireworks");
        control.fireworksParticleSystem = control.fireworksParticle.AddComponent<ParticleSystem>();

        Shoot shoot = new GameObject("Shoot").AddComponent<Shoot>();
        shoot.transform.parent = player.transform;
        shoot.firePoint = shoot.transform;
        shoot.maxTimePressed = 2;
        shoot.bulletPrefab = Engine.Prefab(new GameObject("bubble") { tag = "bubble" });
        shoot.bulletPrefab.AddComponent<Rigidbody2D>();
        shoot.spawnPrefab = Engine.Prefab(new GameObject("Aim"));
        shoot.spawnPrefab.AddComponent<FollowMouse>();

        AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        audio.audioSource = audio.gameObject.AddComponent<AudioSource>();
        audio.sounds = new[] { new AudioClip { name = "bbb" }, new AudioClip { name = "ccc" } };
        return control;
    }
}
