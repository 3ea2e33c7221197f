// The game's start: does Unity's part through the stand-in in stubs/. It builds the main menu and one
// level as their scenes would hold them, runs frames with keys held, delivers contacts, and prints
// what the scripts of src/ did after each step.
using static System.Console;
using UnityEngine;
using UnityEngine.SceneManagement;

const float frame = 0.02f;
Engine.Reset(Scenes.BuildOrder);
Menu menu = Scenes.BuildMenu();
Engine.RunFrame(frame);
menu.startButton.onClick.Invoke();
Engine.RunFrame(frame);
WriteLine($"Clicked Start: scene {SceneManager.GetActiveScene().name}");

// The story and level select screens lead to the first level.
SceneManager.LoadScene("Level1");
Engine.RunFrame(frame);
PlayerControl player = Scenes.BuildLevel();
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
player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(pickup));
Engine.RunFrame(frame);
Print("Touched the pickup");
player.gameObject.SendMessage("OnTriggerEnter2D", goal);
Print("Entered the goal");
Engine.RunFrame(frame);
WriteLine($"Next frame: scene {SceneManager.GetActiveScene().name}");

void Print(string step)
{
    AudioSource source = Object.FindObjectOfType<AudioManager>().audioSource;
    string sound = source.isPlaying ? source.clip.name : "none";
    WriteLine($"{step}: scene {SceneManager.GetActiveScene().name}, velocity {player.GetComponent<Rigidbody2D>().velocity}, " +
        $"state {player.stateNum}, scale {player.transform.localScale}, sound {sound}");
}
