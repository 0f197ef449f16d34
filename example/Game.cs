/*
 * Builds each scene of the game from code and drives the engine frame by frame for the example
 * script and the tests. Open installs Build as the SceneManager load hook. From then on, every
 * LoadScene call, including those made by game scripts, clears the non-persistent root objects and
 * rebuilds that scene. Open then steps one 0.1-second frame so Start and Update run. Press, Touch
 * and Run feed in a button, a pair of trigger messages or elapsed time, and Scene, Menu, Plays and
 * Shown read state back by object name. Make and Set are the pieces Build uses to create objects
 * and fill private serialized fields.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Game
{
    public static void Open(int scene)
    {
        // Load must be assigned before LoadScene, which calls it right after clearing the old
        // scene's objects.
        SceneManager.Load = Build;
        SceneManager.LoadScene(scene);
        Time.Step(0.1f);
    }

    public static int Scene => SceneManager.GetActiveScene().buildIndex;

    public static MenuScript Menu => GameObject.Find("Menu").GetComponent<MenuScript>();

    /// <summary>
    /// GameObject.Find gives null for an unknown name, so Plays and Shown then throw
    /// NullReferenceException; Plays also needs an AudioSource on that object.
    /// </summary>
    public static int Plays(string name) => GameObject.Find(name).GetComponent<AudioSource>().Plays;

    public static bool Shown(string name) => GameObject.Find(name).activeSelf;

    /// <summary>
    /// Each object receives the other's Collider2D, which Make gives every object it builds; pass
    /// "OnTriggerExit2D" to model leaving. No frame is stepped, so the handlers run at once.
    /// </summary>
    public static void Touch(string a, string b, string message = "OnTriggerEnter2D")
    {
        GameObject first = GameObject.Find(a), second = GameObject.Find(b);
        first.SendMessage(message, second.GetComponent<Collider2D>());
        second.SendMessage(message, first.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Input.Down is cleared at the end of the step, so the button reads as pressed during exactly
    /// one frame of Update.
    /// </summary>
    public static void Press(string button)
    {
        Input.Down.Add(button);
        Time.Step(0.1f);
    }

    /// <summary>
    /// Steps seconds × 10 frames of 0.1 s each: Run(2f) is 20 frames and Run(10.5f) is 105.
    /// </summary>
    public static void Run(float seconds, Func<string> watch = null)
    {
        string shown = null;
        for (int frame = 0; frame < seconds * 10; frame++)
        {
            Time.Step(0.1f);
            // Prints only when the watched value differs from the last printed one; a null value
            // before anything is printed is never shown.
            if (watch != null && watch() != shown) Console.WriteLine("  " + (shown = watch()));
        }
    }

    /// <summary>
    /// Scene 0 is the menu. Every other index gets a SceneChanger and a Dialogue, then either the
    /// ending (index 3) or the same level layout (every remaining index).
    /// </summary>
    private static void Build(int scene)
    {
        if (scene == 0)
        {
            Make("Menu").AddComponent<MenuScript>();
            GameObject music = Make("Music");
            music.AddComponent<MusicController>();
            music.AddComponent<CreatedOnce>();
            return;
        }
        Make("SceneChanger").AddComponent<SceneChanger>();
        GameObject dialogue = Make("Dialogue");
        // AddComponent runs Awake before Set writes the field, so a value filled in by Set is
        // first visible from Start onward.
        Set(dialogue.AddComponent<DialogueManager>(), "_text", dialogue.AddComponent<TMP_Text>());
        if (scene == 3)
        {
            GameObject subtitles = Make("Subtitles");
            subtitles.AddComponent<TMP_Text>();
            Set(subtitles.AddComponent<EndSubtitles>(), "ui", Make("Ui"), "amountPerFrame", 1f, "text", new[] { "Thank you", "for playing.", "The end." });
            GameObject ending = Make("Ending");
            Set(ending.AddComponent<AutoDialogueTrigger>(), "dialogue", new Dialogue { Sentences = new[] { "You are home." }, TimeBetweenSentences = 1.5f });
            ending.AddComponent<GoToMainMenu>();
            return;
        }
        GameObject player = Make("Player", "Player");
        // One controller object is both the sprite's starting look and the Player's _oldAnimator;
        // the output and tests compare the names "old" and "young".
        RuntimeAnimatorController old = new RuntimeAnimatorController { name = "old" };
        Make("Sprite", parent: player).AddComponent<Animator>().runtimeAnimatorController = old;
        Make("Feet", parent: player).AddComponent<GroundChecker>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        player.AddComponent<CheckpointController>();
        player.AddComponent<ClockGrabber>();
        Set(player.AddComponent<Player>(), "_oldAnimator", old, "_youngAnimator", new RuntimeAnimatorController { name = "young" });
        GameObject ui = Make("GameUi"), clock = Make("ClockUi", parent: ui);
        clock.SetActive(false);
        Set(ui.AddComponent<GameUiManager>(), "_clock", clock);
        Make("Camera").AddComponent<CameraFollow>();
        Make("Ground", layer: 11);
        foreach (int x in new[] { 10, 20 })
        {
            // Two checkpoints, at x 10 and x 20, each with a child light that starts inactive.
            GameObject checkpoint = Make("Checkpoint" + x, "Checkpoint", x: x);
            checkpoint.AddComponent<AudioSource>();
            checkpoint.AddComponent<CheckpopintController>();
            Make("Light" + x, parent: checkpoint).SetActive(false);
        }
        Make("Trap", x: 30).AddComponent<Trap>();
        Make("TrapDestroyer").AddComponent<TrapDestroyer>();
        GameObject arrow = Make("Arrow");
        arrow.AddComponent<Arrow>();
        // The arrow is a template: an inactive object gets no Start or Update, while the
        // "Arrow(Clone)" copies made from it are active.
        arrow.SetActive(false);
        Set(Make("ArrowSpawner", x: 40).AddComponent<ArrowSpawner>(), "arrowPrefab", arrow, "right", false);
        Make("Clock", "ClockItem").AddComponent<ClockItem>();
        Make("Zone", layer: 14);
        Set(Make("Sign").AddComponent<DialogueTrigger>(), "dialogue", new Dialogue { Sentences = new[] { "This clock is old.", "It still ticks." } });
        Make("Exit").AddComponent<Exit>();
    }

    /// <summary>
    /// Only x is set, so y and z stay 0; the parent link is what Destroy and GetComponentInChildren
    /// follow to reach children.
    /// </summary>
    private static GameObject Make(string name, string tag = "Untagged", int layer = 0, float x = 0, GameObject parent = null)
    {
        GameObject go = new GameObject(name) { tag = tag, layer = layer };
        go.AddComponent<Collider2D>();
        go.transform.position = new Vector3(x, 0, 0);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>
    /// Takes name/value pairs, as in Set(x, "a", 1, "b", 2). Only non-public instance fields
    /// visible on the runtime type are found, so a base class's private fields are not. An unknown
    /// name makes GetField return null and SetValue then throws, and an odd argument count throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static void Set(object target, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
        }
    }
}
