/*
 * Checks each game behaviour on a freshly built scene 1 through the Game helpers, asserting
 * positions, velocities, sound counts, visibility and scene indices. The engine's object list,
 * input and coroutines are static. The constructor therefore first escapes to the menu, which the
 * escape test expects to clear the persistent UI manager left by an earlier test. It then opens
 * scene 1 again and keeps its Player.
 */
using TMPro;
using UnityEngine;
using Xunit;
using static Game;
using static UnityEngine.GameObject;

public class GameTests
{
    private readonly Player player;

    public GameTests()
    {
        Open(1);
        Press("Escape");
        Open(1);
        player = Player.Instance;
    }

    private Vector2 Velocity => player.GetComponent<Rigidbody2D>().velocity;

    [Fact]
    public void MoveSetsVelocityFacingAndAnimation()
    {
        Input.Axes["Horizontal"] = -1;
        Run(0.1f);
        Assert.True(Velocity.x == -5 && player.transform.localScale.x < 0 && player.GetComponentInChildren<Animator>().GetBool("isMoving"));
    }

    [Fact]
    public void JumpOnlyFromTheGround()
    {
        Press("Jump");
        Assert.Equal(0, Velocity.y);
        Touch("Feet", "Ground");
        Press("Jump");
        Assert.Equal(10, Velocity.y);
    }

    [Fact]
    public void TrapKillsAndRespawnsAtTheCheckpointInItsScene()
    {
        Touch("Player", "Clock");
        // The checkpoint is taken in scene 1 and the trap in scene 2. The expected result is a
        // respawn at x 20 back in scene 1, with one death sound and no sideways motion while right
        // is held.
        Touch("Player", "Checkpoint20");
        Press("Fire1");
        Touch("Player", "Trap");
        Input.Axes["Horizontal"] = 1;
        Run(0.1f);
        Assert.Equal((1, 20f, 1, 0f), (Scene, player.transform.position.x, Plays("Player"), Velocity.x));
    }

    [Fact]
    public void FallingTrapIsDestroyedWithoutKilling()
    {
        Touch("Trap", "TrapDestroyer");
        Assert.True(Find("Trap") == null && Plays("Player") == 0);
    }

    [Fact]
    public void ArrowFliesKillsAndVanishes()
    {
        // 20 frames for the spawner at x 40 to fire; with right set to false, the arrow is
        // expected left of 40.
        Run(2);
        GameObject arrow = Find("Arrow(Clone)");
        Touch("Arrow(Clone)", "Player");
        Assert.True(arrow.transform.position.x < 40 && Plays("Player") == 1);
        // The destroyed arrow compares equal to null through Object's equality operator.
        Run(3);
        Assert.True(arrow == null);
    }

    [Fact]
    public void CheckpointSavesOnceAndMovesTheLight()
    {
        Touch("Player", "Checkpoint10");
        Touch("Player", "Checkpoint10");
        Touch("Player", "Checkpoint20");
        Assert.True(Plays("Checkpoint10") == 1 && !Shown("Light10") && Shown("Light20"));
    }

    [Fact]
    public void ClockShownWhenTakenHiddenInBlockingZoneAndTakenOnce()
    {
        // Starts outside the zone, so the first reading is the clock UI before the clock is taken.
        Touch("Player", "Zone", "OnTriggerExit2D");
        bool before = Shown("ClockUi");
        Touch("Player", "Clock");
        Touch("Player", "Zone");
        bool blocked = Shown("ClockUi");
        Touch("Player", "Zone", "OnTriggerExit2D");
        Press("Fire1");
        Assert.Equal((false, false, true, true), (before, blocked, Shown("ClockUi"), Find("Clock") == null));
    }

    [Fact]
    public void TimeTravelNeedsTheClockOutsideBlockingZones()
    {
        Press("Fire1");
        Assert.Equal(1, Scene);
        Touch("Player", "Clock");
        Press("Fire1");
        Animator look = player.GetComponentInChildren<Animator>();
        Assert.Equal((2, "young"), (Scene, look.runtimeAnimatorController.name));
        Press("Fire1");
        Touch("Player", "Zone");
        // In the zone this press is blocked, so scene 1 and the old look must stay.
        Press("Fire1");
        Assert.Equal((1, "old"), (Scene, look.runtimeAnimatorController.name));
    }

    [Fact]
    public void DialogueShowsSentencesInTurnThenEnds()
    {
        Touch("Player", "Sign");
        TMP_Text text = Find("Dialogue").GetComponent<TMP_Text>();
        // 51 frames per run; the second run must reach the cleared text after the last sentence.
        Run(5.1f);
        Assert.Equal("It still ticks.", text.text);
        Run(5.1f);
        Assert.Equal("", text.text);
    }

    [Fact]
    public void EndingDialogueLeavesForTheMenu()
    {
        Touch("Player", "Exit");
        // The ending's one sentence lasts 1.5 s, so scene 3 is expected at 1.4 s and the menu by
        // 1.6 s.
        Run(1.4f);
        Assert.Equal(3, Scene);
        Run(0.2f);
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void EscapeLeavesForTheMenu()
    {
        Press("Escape");
        Assert.True(Scene == 0 && Player.Instance == null && GameUiManager.Instance == null);
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        player.transform.position = new Vector3(7, 2, 0);
        Run(0.1f);
        // One frame is enough because SmoothDamp in this engine returns the target at once.
        Assert.True(Find("Camera").transform.position == new Vector3(7, 2, -10));
    }

    [Fact]
    public void EndSubtitlesShowLinesInTurnThenTheMenu()
    {
        Open(3);
        Object.Destroy(Find("Dialogue"));
        TMP_Text text = Find("Subtitles").GetComponent<TMP_Text>();
        Run(0.5f);
        Assert.Equal("Thank you", text.text);
        Run(2.7f);
        Assert.Equal(("The end.", 0), (text.text, Scene));
    }

    [Fact]
    public void MenuLoadsScenesAndQuits()
    {
        Open(0);
        MenuScript menu = Menu;
        menu.SetScene(2);
        menu.Quit();
        Assert.True(Scene == 2 && Application.HasQuit);
    }

    [Fact]
    public void MusicSurvivesSceneLoadsAndStaysSingle()
    {
        Open(0);
        // The second load builds scene 0 again and adds another MusicController, yet only one may
        // remain.
        Open(0);
        Assert.Single(Object.FindObjectsOfType<MusicController>());
    }
}
