/*
 * Plays one session from the menu to quitting and prints what each action leaves behind: moving,
 * jumping, the clock, travel between scenes 1 and 2, the blocking zone, checkpoints, the trap, the
 * arrow, the sign, escaping and the ending. Each step starts from the state the earlier ones left,
 * so moving a step changes later output.
 */
using TMPro;
using UnityEngine;
using static System.Console;
using static Game;
using static UnityEngine.GameObject;

Open(0);
WriteLine($"menu: scene {Scene}");
Menu.SetScene(1);
// One frame lets the newly built scene run Start before Player.Instance is read.
Run(0.1f);
Player player = Player.Instance;
Rigidbody2D body = player.GetComponent<Rigidbody2D>();
Animator look = player.GetComponentInChildren<Animator>();
foreach (float axis in new[] { 1f, -1f, 0f })
{
    Input.Axes["Horizontal"] = axis;
    Run(0.1f);
    WriteLine($"Horizontal {axis}: velocity x {body.velocity.x}, facing {player.transform.localScale.x}, isMoving {look.GetBool("isMoving")}");
}
// The feet touch the ground first, since the tests expect Jump to do nothing otherwise.
Touch("Feet", "Ground");
Press("Jump");
WriteLine($"Jump on the ground: velocity y {body.velocity.y}");
Touch("Player", "Clock");
WriteLine($"clock taken: {player.HasClock}, shown {Shown("ClockUi")}");
// SceneChanger toggles 1 to 2 and then 2 to 1, so the two presses print scene 2 and then scene 1.
for (int i = 0; i < 2; i++)
{
    Press("Fire1");
    WriteLine($"Fire1: scene {Scene}, look {look.runtimeAnimatorController.name}, clock item {Find("Clock") != null}");
}
Touch("Player", "Zone");
Press("Fire1");
WriteLine($"Fire1 in the blocking zone: scene {Scene}, clock shown {Shown("ClockUi")}");
Touch("Player", "Zone", "OnTriggerExit2D");
for (int i = 0; i < 2; i++)
{
    Touch("Player", "Checkpoint10");
    WriteLine($"checkpoint at x 10: sounds {Plays("Checkpoint10")}, lit {Shown("Light10")}");
}
// This press travels to scene 2, where the trap is then touched.
Press("Fire1");
Touch("Player", "Trap");
Input.Axes["Horizontal"] = 1;
Run(0.1f);
WriteLine($"trap in scene 2: death sounds {Plays("Player")}, back at x {player.transform.position.x} in scene {Scene}, blocked {body.velocity.x == 0}");
Touch("Trap", "TrapDestroyer");
WriteLine($"trap meets the destroyer: gone {Find("Trap") == null}");
Run(2f);
GameObject arrow = Find("Arrow(Clone)");
Touch("Arrow(Clone)", "Player");
WriteLine($"arrow facing {arrow.transform.localScale.x} hits at x {arrow.transform.position.x}: death sounds {Plays("Player")}");
Run(2f);
// arrow == null turns true once the object is destroyed, through Object's equality operator.
WriteLine($"arrow gone after 3 s: {arrow == null}; camera at x {Find("Camera").transform.position.x}");
Touch("Player", "Sign");
TMP_Text dialogue = Find("Dialogue").GetComponent<TMP_Text>();
// 105 frames, printing each new dialogue line as it appears.
Run(10.5f, () => dialogue.text);
Press("Escape");
WriteLine($"Escape: scene {Scene}, player gone {Player.Instance == null}");
Menu.SetScene(1);
Run(0.1f);
WriteLine($"new game: music objects {Object.FindObjectsOfType<MusicController>().Length}");
Touch("Player", "Exit");
WriteLine($"exit zone: scene {Scene}");
TMP_Text subtitles = Find("Subtitles").GetComponent<TMP_Text>();
dialogue = Find("Dialogue").GetComponent<TMP_Text>();
Run(2f, () => subtitles.text + " | " + dialogue.text);
WriteLine($"after the ending: scene {Scene}");
Menu.Quit();
WriteLine($"Quit: {Application.HasQuit}");
