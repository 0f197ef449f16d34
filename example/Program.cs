using TMPro;
using UnityEngine;
using static System.Console;
using static Game;
using static UnityEngine.GameObject;

Open(0);
Run(0.1f);
WriteLine($"menu: scene {Scene}");
Find("Menu").GetComponent<MenuScript>().SetScene(1);
Run(0.1f);
Player player = Player.Instance;
Rigidbody2D body = player.GetComponent<Rigidbody2D>();
Animator look = player.GetComponentInChildren<Animator>();
AudioSource deathSound = player.GetComponent<AudioSource>();
foreach (float axis in new[] { 1f, -1f, 0f })
{
    Input.Axes["Horizontal"] = axis;
    Run(0.1f);
    WriteLine($"Horizontal {axis}: velocity x {body.velocity.x}, facing {player.transform.localScale.x}, isMoving {look.GetBool("isMoving")}");
}
Press("Jump");
WriteLine($"Jump in the air: velocity y {body.velocity.y}");
Touch("Feet", "Ground");
Press("Jump");
WriteLine($"Jump on the ground: velocity y {body.velocity.y}");
Touch("Player", "Clock");
WriteLine($"clock taken: HasClock {player.HasClock}, clock shown {Find("ClockUi").activeSelf}");
for (int i = 0; i < 2; i++)
{
    Press("Fire1");
    WriteLine($"Fire1: scene {Scene}, look {look.runtimeAnimatorController.name}, clock item {Find("Clock") != null}");
}
Touch("Player", "Zone");
Press("Fire1");
WriteLine($"Fire1 in the blocking zone: scene {Scene}, clock shown {Find("ClockUi").activeSelf}");
Touch("Player", "Zone", "OnTriggerExit2D");
WriteLine($"out of the zone: clock shown {Find("ClockUi").activeSelf}");
player.transform.position = new Vector3(10, 0, 0);
for (int i = 0; i < 2; i++)
{
    Touch("Player", "Checkpoint10");
    WriteLine($"checkpoint at x 10: sounds {Find("Checkpoint10").GetComponent<AudioSource>().Plays}, lit {Find("Checkpoint10").transform.GetChild(0).gameObject.activeSelf}");
}
Press("Fire1");
player.transform.position = new Vector3(30, 0, 0);
Touch("Player", "Trap");
WriteLine($"trap in scene 2: death sounds {deathSound.Plays}, back at x {player.transform.position.x} in scene {Scene}");
Input.Axes["Horizontal"] = 1;
Run(0.1f);
WriteLine($"0.1 s later: velocity x {body.velocity.x}");
Run(0.2f);
WriteLine($"0.3 s later: velocity x {body.velocity.x}");
Input.Axes["Horizontal"] = 0;
Touch("Trap", "TrapDestroyer");
WriteLine($"trap reaches the destroyer: trap gone {Find("Trap") == null}");
Run(2f);
GameObject arrow = Find("Arrow(Clone)");
Touch("Arrow(Clone)", "Player");
WriteLine($"arrow facing {arrow.transform.localScale.x} hits at x {arrow.transform.position.x}: death sounds {deathSound.Plays}, back at x {player.transform.position.x}");
Run(2f);
WriteLine($"arrow gone after 3 s: {arrow == null}; camera at x {Find("Camera").transform.position.x}, z {Find("Camera").transform.position.z}");
Touch("Player", "Sign");
TMP_Text dialogue = Find("Dialogue").GetComponent<TMP_Text>();
Run(10.5f, () => dialogue.text);
Press("Escape");
WriteLine($"Escape: scene {Scene}, player gone {Player.Instance == null}");
Find("Menu").GetComponent<MenuScript>().SetScene(1);
Run(0.1f);
WriteLine($"new game: music objects {Object.FindObjectsOfType<MusicController>().Length}, HasClock {Player.Instance.HasClock}");
Touch("Player", "Exit");
WriteLine($"exit zone: scene {Scene}");
TMP_Text subtitles = Find("Subtitles").GetComponent<TMP_Text>();
dialogue = Find("Dialogue").GetComponent<TMP_Text>();
Run(3f, () => subtitles.text + " | " + dialogue.text);
WriteLine($"after the ending: scene {Scene}");
Find("Menu").GetComponent<MenuScript>().Quit();
WriteLine($"Quit: {Application.HasQuit}");
