// The game's start: does Unity's part through the stand-in in stubs/. It builds the main menu and one
// level as their scenes would hold them, runs frames with keys held, delivers contacts, and prints
// what the scripts of src/ did after each step.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Engine.Reset(new[] { "01-Menu", "Game", "02-Select", "Select", "Level1", "Level2", "Level3", "Level4",
    "Level5", "Level6", "Level7", "Level8", "Level9", "Level10" });
const float frame = 0.02f;

// The main menu scene.
Button start = new GameObject("StartButton").AddComponent<Button>();
new GameObject("IntroductionButton").AddComponent<Button>();
new GameObject("ExitButton").AddComponent<Button>();
Menu menu = new GameObject("Menu").AddComponent<Menu>();
menu.Introdution = new GameObject("Introdution").AddComponent<Image>();
menu.returnButton = new GameObject("returnButton").AddComponent<Button>();
Engine.RunFrame(frame);
start.onClick.Invoke();
Engine.RunFrame(frame);
Console.WriteLine($"Clicked Start: scene {SceneManager.GetActiveScene().name}");

// The story and level select screens lead to the first level.
SceneManager.LoadScene("Level1");
Engine.RunFrame(frame);

// The first level's scene.
const int groundLayer = 8;
GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
camera.AddComponent<Camera>();
camera.transform.position = new Vector3(0, 0, -10);
new GameObject("Ground") { layer = groundLayer }.AddComponent<Collider2D>();

GameObject player = new GameObject("Player") { tag = "Player" };
Rigidbody2D body = player.AddComponent<Rigidbody2D>();
player.AddComponent<Animator>();
player.AddComponent<SpriteRenderer>();
PlayerControl control = player.AddComponent<PlayerControl>();
(control.moveSpeed, control.maxSpeed, control.forceMagnitude, control.enlargementFactor, control.dieTime) = (8, 6, 10, 1.5f, 1);
control.foot = new GameObject("foot").transform;
control.foot.parent = player.transform;
control.Ground = 1 << groundLayer;
control.fireworksParticle = new GameObject("Fireworks");
control.fireworksParticleSystem = control.fireworksParticle.AddComponent<ParticleSystem>();

Shoot shoot = new GameObject("Shoot").AddComponent<Shoot>();
shoot.transform.parent = player.transform;
shoot.firePoint = shoot.transform;
shoot.bulletPrefab = Engine.Prefab(new GameObject("bubble") { tag = "bubble" });
shoot.bulletPrefab.AddComponent<Rigidbody2D>();
shoot.spawnPrefab = Engine.Prefab(new GameObject("Aim"));
shoot.spawnPrefab.AddComponent<FollowMouse>();

AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
audio.audioSource = audio.gameObject.AddComponent<AudioSource>();
audio.sounds = new[] { new AudioClip { name = "bbb" }, new AudioClip { name = "ccc" } };
GameObject pickup = new GameObject("Pickup") { tag = "B" };
Collider2D goal = new GameObject("Goal") { tag = "C" }.AddComponent<Collider2D>();

Engine.RunFrame(frame);
Print("Level started");
Input.Press(KeyCode.D);
for (int i = 0; i < 10; i++) Engine.RunFrame(frame);
Print("Walked right");
Input.Press(KeyCode.W);
Engine.RunFrame(frame);
Input.Release(KeyCode.W);
Input.Release(KeyCode.D);
Print("Jumped");
player.SendMessage("OnCollisionEnter2D", new Collision2D(pickup));
Engine.RunFrame(frame);
Print("Touched the pickup");
player.SendMessage("OnTriggerEnter2D", goal);
Print("Entered the goal");
Engine.RunFrame(frame);
Console.WriteLine($"Next frame: scene {SceneManager.GetActiveScene().name}");

void Print(string step)
{
    string sound = audio.audioSource.isPlaying ? audio.audioSource.clip.name : "none";
    Console.WriteLine($"{step}: scene {SceneManager.GetActiveScene().name}, velocity {body.velocity}, " +
        $"state {control.stateNum}, scale {player.transform.localScale}, sound {sound}");
}
