/*
 * Checks the game's behaviour by driving the scenes from Scenes with Program's helpers and reading
 * the scripts' fields. xUnit builds a new instance for each test, so each test starts from a
 * freshly loaded game scene that has run one frame. Staff peeks are random in time, so tests wait
 * for conditions with Until, wait out a peek first, or deactivate GameMode to stop peeking.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's scene and clock are static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the game does, played through the scenes that the start builds
public class GameTests
{
    GameMode game;

    public GameTests()
    {
        Scenes.Register();
        SceneManager.LoadScene("Vend-etta");
        Program.Run(1);
        game = Program.Find<GameMode>();
    }

    static void Until(Func<bool> condition)
    {
        // The limit is 60000 frames, 1000 s at 60 frames a second, after which the assert fails.
        for (int i = 0; i < 60000 && !condition(); i++)
            Program.Run(1);
        Assert.True(condition());
    }

    // After a peek, the next one is at least 1 s away
    void WaitOutAPeek()
    {
        Until(() => game.people.WatchingCount() > 0);
        Until(() => game.people.people.TrueForAll(staff => !staff.isPeakingOut));
    }

    static float ThrownSpeed()
    {
        // The speed of the first Rigidbody in the scene, which is a thrown copy of the leg, since
        // the prefab stays outside the scene.
        return Vector3.Distance(Program.Find<Rigidbody>().velocity, new Vector3());
    }

    [Fact]
    public void StartMenuPlaysAndQuits()
    {
        SceneManager.LoadScene("StartMenu");
        Program.Run(1);
        StartMenuScript menu = Program.Find<StartMenuScript>();
        Assert.True(menu.StartMenu.activeSelf);
        bool quit = false;
        Application.quitting += () => quit = true;
        menu.Quit();
        Assert.True(quit);
        menu.Play();
        Assert.False(menu.StartMenu.activeSelf);
        Assert.NotNull(Program.Find<GameMode>());
    }

    [Fact]
    public void HoldsOnTheMachineKickItemsIntoTheTray()
    {
        // Up to four 1 s holds on the machine, stopping as soon as an item lands; exactly one item
        // is expected.
        for (int holds = 0; holds < 4 && game.vending.itemsInTray == 0; holds++)
        {
            WaitOutAPeek();
            Program.Run(1, Program.TouchAt(TouchPhase.Began, Program.Centre));
            Assert.True(game.leg.IsLegging());
            Program.Hold(1f, Program.Centre);
            Assert.False(game.leg.IsLegging());
        }
        Assert.Equal(1, game.vending.itemsInTray);
    }

    [Fact]
    public void ATouchOffTheMachineHidesTheLegAndKicksNothing()
    {
        Program.Run(1, Program.TouchAt(TouchPhase.Began, Program.Centre));
        // Moving the touch to the screen corner takes the ray off the machine's sphere.
        Program.Run(1, Program.TouchAt(TouchPhase.Stationary, new Vector2(0f, 0f)));
        Assert.False(game.leg.IsLegging());
        Program.Run(1, Program.TouchAt(TouchPhase.Ended, new Vector2(0f, 0f)));
        // Ending the touch there throws nothing, so no leg copy joins the scene.
        Assert.Null(Program.Find<Rigidbody>());
    }

    [Fact]
    public void TheKickIsHeldTo3SecondsAndTheThrownLegFliesToTheTargetFor2()
    {
        game.gameObject.SetActive(false); //no peeking, so that holds can be long
        Program.Hold(0f, Program.Centre);
        // The stub's AddForce turns a force into speed × 0.02 / mass, so the shortest hold expects
        // a force of 300 and a hold past 3 s expects 3000.
        Assert.Equal(300f * 0.02f, ThrownSpeed(), 3);
        Program.Hold(4f, Program.Centre);
        Assert.Equal(3000f * 0.02f, ThrownSpeed(), 3);
        Assert.Equal(1, game.vending.itemsInTray);
        Program.Hold(2.4f, Program.Centre);
        // A 2.4 s hold still leaves VendingMachine.Kick short of a second whole kick.
        Assert.Equal(1, game.vending.itemsInTray);

        Transform thrown = Program.Find<Rigidbody>().transform, target = game.leg.ThrowTarget.transform;
        float distance = Vector3.Distance(thrown.position, target.position);
        Program.Run(1);
        Assert.True(Vector3.Distance(thrown.position, target.position) < distance);
        // 114 frames after the throw the copy is still there; 12 frames later, past 2 s, it is
        // gone.
        Program.Run(Program.Frames(1.9f));
        Assert.NotNull(Program.Find<Rigidbody>());
        Program.Run(Program.Frames(0.2f));
        Assert.Null(Program.Find<Rigidbody>());
    }

    [Fact]
    public void StaffLeanOutToTheirAngleStayAndLeanBackIn()
    {
        SceneManager.LoadScene("Vend-etta");
        List<Staff> people = Program.Find<PeopleController>().people;
        // Captured before any frame runs, while the rotations still hold the angles the scene set.
        List<float> angles = people.ConvertAll(staff => staff.transform.rotation.z);
        Program.Run(1);
        for (int i = 0; i < people.Count; i++) //one of them leans to a negative angle
        {
            Staff staff = people[i];
            Until(() => staff.isPeakingOut && staff.finishedLean);
            Assert.Equal(angles[i], staff.transform.rotation.z);
            // After 174 more frames of full lean, the staff member is fully visible.
            Program.Run(Program.Frames(2.9f));
            Assert.Equal(1f, staff.PlayerVisability());
            Until(() => !staff.isPeakingOut);
            Assert.Equal(0f, staff.transform.rotation.z);
        }
    }

    [Fact]
    public void CaughtWithTheLegOutPausesTheGameUntilRetry()
    {
        game.vending.itemsInTray = 2;
        Program.Hold(0.25f, Program.Centre); //the first peek starts at once
        GameOver gameOver = Program.Find<GameOver>();
        Assert.True(game.isGamePaused);
        Assert.True(gameOver.pauseMenu.activeSelf);
        // The score shows the two items in the tray.
        Assert.Equal("2", gameOver.Score.text);

        Vector3 legAt = game.leg.transform.position;
        List<float> leans = game.people.people.ConvertAll(staff => staff.transform.rotation.z);
        // While paused, a 5 s hold moves neither the leg nor any staff member's lean.
        Program.Hold(5f, Program.Centre);
        Assert.Equal(legAt, game.leg.transform.position);
        Assert.Equal(leans, game.people.people.ConvertAll(staff => staff.transform.rotation.z));

        gameOver.Retry();
        Assert.False(Program.Find<GameMode>().isGamePaused);
        Assert.Null(Program.Find<GameOver>());
    }

    [Fact]
    public void DebugCounterCountsClicksUpToError()
    {
        UI_Debug debug = Program.Find<UI_Debug>();
        Program.Click();
        Assert.Equal("1", debug.itemText.text);
        Assert.Equal(Color.green, debug.itemText.color);
        // One more click from 998 is expected to show ERROR in red at the big font size.
        debug.numItems = 998;
        Program.Click();
        Assert.Equal("ERROR", debug.itemText.text);
        Assert.Equal(Color.red, debug.itemText.color);
        Assert.Equal(debug.fontBig, debug.itemText.fontSize);
    }
}
