// One short test for each thing the game does, then the rules they rest on: each through the example's scene,
// driven by the stand-in's frame loop with keys and game time, the way a player drives the game.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh instance, so the constructor removes the saved prefs file and loads the
/// scene anew before every test. HighScoreIsTheHiScoreAtTheNextStart is the one place a restart
/// keeps the file. The helpers feed one key per frame, advance game time, and read results back
/// through Scene.Show, GUIText strings, colours and transforms. Walls are moved by hand to force a
/// pass or a crash at a chosen moment rather than waiting for them to arrive. Parallel runs are
/// turned off for the assembly because the engine, input, time and prefs are static and shared by
/// every test.
/// </summary>
public class GameTests
{
    private GameController game;

    public GameTests()
    {
        // File.Delete raises no error when the file is missing, so a clean folder needs no setup.
        // Deleting it keeps a hi score saved by an earlier test from being read.
        File.Delete("PlayerPrefs.txt");
        this.game = GameTests.Restart();
    }

    // A new start of the program: the game's statics as they are then, the scene loaded afresh.
    private static GameController Restart()
    {
        // Static fields keep their values for the whole process, so a scene load alone would carry
        // over the previous test's flags. Clearing them imitates a new program start.
        GameController.bGameIsInPlay = GameController.bGameIsOver = GameController.bIntroIsFinished = false;
        GameController.bAwaitingInput = GameController.bQuitScreenActive = GameController.bHowToPlayScreen = false;
        return Scene.Load();
    }

    private static void Press(string key)
    {
        // The key is added before the frame runs, so Input.GetKeyDown and GetButtonDown report it
        // to the game's code during that frame.
        Engine.Press(key);
        Engine.Frame();
    }

    private static GameObject Named(string name)
    {
        // First throws when no object has that name, so a missing object fails the test instead of
        // giving null.
        return Engine.objects.First(shown => shown.name == name);
    }

    private static string Digits(GameObject digits)
    {
        return ((TextMesh)digits.GetComponent(typeof(TextMesh))).text;
    }

    /// <summary>
    /// Output is redirected only while act runs. The finally restores the console even when act
    /// throws, so later tests still print normally.
    /// </summary>
    private static string Printed(Action act)
    {
        TextWriter screen = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(screen);
        }
        return printed.ToString();
    }

    // Degrees turned from one angle to another, the short way round.
    private static float Turned(float from, float to)
    {
        // The result lies in [-180, 180). From 350 to 10, (-340 % 360 + 540) % 360 - 180 gives 20,
        // and from 10 to 350 it gives -20. Adding 540 keeps the left side positive, since C#'s %
        // keeps the sign of its left operand.
        return ((to - from) % 360f + 540f) % 360f - 180f;
    }

    private float PlayerAngle()
    {
        // This is the angle of the player's position in the xy plane, in degrees from the x axis:
        // a player at (0, 2) gives 90.
        Vector3 at = this.game.Player.transform.position;
        return (float)(Math.Atan2(at.y, at.x) * 180.0 / Math.PI);
    }

    private void StartRun()
    {
        // Eight seconds ends the intro. The first a then opens the how-to-play screen and the
        // second starts the run.
        Engine.Run(8f);
        GameTests.Press("a");
        GameTests.Press("a");
    }

    // Sets a wall just ahead, turned so that its collider stands at the player's angle plus turn.
    private void PlaceWall(int index, float z, float turn)
    {
        // With turn 180, as the callers use it, the collider sits opposite the player, so the wall
        // goes by without a hit.
        this.game.Obstacles[index].transform.position = new Vector3(0f, 0f, z);
        this.game.Obstacles[index].transform.eulerAngles = new Vector3(0f, 0f, this.PlayerAngle() + turn);
    }

    private void PassWall()
    {
        // At the -10 z speed the start test expects, 0.4 s carries the wall from z = 1 to about z
        // = -3.
        this.PlaceWall(0, 1f, 180f);
        Engine.Run(0.4f);
    }

    // Stops wall 0 with its collider's centre at (x, z) from the ray emitter, for one frame.
    private void Block(float x, float z)
    {
        Transform wall = this.game.Obstacles[0].transform;
        // Velocity and rotation are cleared before placing, so the wall is neither carried nor
        // turned before the frame's ray checks run.
        wall.rigidbody.velocity = Vector3.zero;
        wall.eulerAngles = Vector3.zero;
        wall.position = this.game.RayEmitter.transform.position + new Vector3(x - 2f, 0f, z);
        Engine.Frame();
    }

    private void Crash()
    {
        // A zero offset centres the collider on the emitter, which the tests expect to end the run
        // within that one frame.
        this.Block(0f, 0f);
    }

    [Fact]
    public void IntroShowsSplashThenCopyrightThenTitle()
    {
        Assert.Equal("[DORDELIN]\n", Scene.Show());
        Assert.Equal(Screen.width, this.game.DORDELIN.pixelInset.width);
        Assert.Equal(Screen.height, this.game.DORDELIN.pixelInset.height);
        Engine.Run(2.9f);
        Assert.True(this.game.DORDELIN.enabled);
        Engine.Run(0.1f);
        Assert.Equal("(C) DORDELIN\n60.00\n", Scene.Show());
        Assert.False(this.game.Web.activeSelf || this.game.Player.activeSelf);
        Engine.Run(4.9f);
        Assert.True(this.game.CopyrightText.enabled);
        Engine.Run(0.1f);
        Assert.Equal("codestorm (green)\nPRESS 'A' TO PLAY, ESC TO QUIT\n60.00\nSCORE 0 HI SCORE 0", Scene.Show());
    }

    [Fact]
    public void HowToPlayReplacesBannerAndInstructions()
    {
        Engine.Run(8f);
        GameTests.Press("space");
        Assert.True(this.game.HowToPlayText.enabled);
        Assert.False(this.game.TextBanner.enabled || this.game.InstructionsText.enabled);
    }

    [Fact]
    public void StartingARunSendsTheWallsAndShowsWebAndPlayer()
    {
        Engine.Run(8f);
        // Fire1 is expected to open how-to-play just as a does, since otherwise the following a
        // would leave HowToPlayText enabled.
        GameTests.Press("Fire1");
        GameTests.Press("a");
        Assert.False(this.game.HowToPlayText.enabled);
        for (int index = 0; index < this.game.Obstacles.Length; ++index)
        {
            // Walls start 10 apart from z = 20, so wall 3 is at 50, and each moves at -10 in z.
            Assert.Equal(20f + 10f * index, this.game.Obstacles[index].transform.position.z, 0.001f);
            Assert.Equal(-10f, this.game.Obstacles[index].rigidbody.velocity.z);
        }
        Assert.True(this.game.Web.activeSelf && this.game.Player.activeSelf);
        Assert.Equal(Color.green, this.game.Web.renderer.material.color);
        Assert.Equal("sound: Music (loop)\n60.00\nSCORE 0 HI SCORE 0", Scene.Show());
    }

    [Fact]
    public void PlayerOrbitsAgainstTheWebAndTheKeyReversesIt()
    {
        Engine.Run(8f);
        // On the title the first star field turns 10 degrees in 0.5 s. Once playing, the player
        // moves -60 degrees (-120 per second) at radius 2 in that time, while the web turns +60
        // and the second star field -100.
        float stars = GameTests.Named("StarField").transform.eulerAngles.z;
        Engine.Run(0.5f);
        Assert.Equal(10f, GameTests.Turned(stars, GameTests.Named("StarField").transform.eulerAngles.z), 0.01f);
        GameTests.Press("a");
        GameTests.Press("a");
        float angle = this.PlayerAngle();
        float web = this.game.Web.transform.eulerAngles.z;
        stars = GameTests.Named("StarField2").transform.eulerAngles.z;
        Engine.Run(0.5f);
        Assert.Equal(-60f, GameTests.Turned(angle, this.PlayerAngle()), 0.01f);
        Assert.Equal(2f, this.game.Player.transform.position.magnitude, 0.001f);
        Assert.Equal(60f, GameTests.Turned(web, this.game.Web.transform.eulerAngles.z), 0.01f);
        Assert.Equal(-100f, GameTests.Turned(stars, GameTests.Named("StarField2").transform.eulerAngles.z), 0.01f);
        // Space reverses the orbit: the next half second gives +60 instead of -60.
        GameTests.Press("space");
        angle = this.PlayerAngle();
        Engine.Run(0.5f);
        Assert.Equal(60f, GameTests.Turned(angle, this.PlayerAngle()), 0.01f);
    }

    [Fact]
    public void PassingAWallScoresAndRaisesTheHiScore()
    {
        this.StartRun();
        // Wall 3's colour is noted first, because the test expects passing wall 0 to recolour it.
        Color colour = this.game.Obstacles[3].renderer.material.color;
        this.PassWall();
        Assert.Equal("1", GameTests.Digits(this.game.ScoreDigits));
        Assert.Equal("1", GameTests.Digits(this.game.HiScoreDigits));
        Assert.NotEqual(colour, this.game.Obstacles[3].renderer.material.color);
    }

    [Fact]
    public void WallsPastTheEndGoToTheBackOfTheLine()
    {
        this.StartRun();
        // Walls are expected to be recycled in index order: wall 0 goes to wall 9's z plus 10, and
        // wall 1 then to wall 0's z plus 10.
        this.PlaceWall(0, -4.9f, 180f);
        this.PlaceWall(1, -4.9f, 180f);
        Engine.Run(0.1f);
        Assert.Equal(10f, this.game.Obstacles[0].transform.position.z - this.game.Obstacles[9].transform.position.z, 0.001f);
        Assert.Equal(10f, this.game.Obstacles[1].transform.position.z - this.game.Obstacles[0].transform.position.z, 0.001f);
    }

    [Fact]
    public void CrashingEndsTheRunAndOffersARetryAfterThreeSeconds()
    {
        this.StartRun();
        this.Crash();
        // After a crash the test expects a red banner, stopped walls, the explosion sound played
        // once, loosened and spinning player parts, and particles playing.
        Assert.Equal("SPACE DEATH", this.game.TextBanner.text);
        Assert.Equal(Color.red, this.game.TextBanner.color);
        Assert.All(this.game.Obstacles, wall => Assert.Equal(0f, wall.rigidbody.velocity.z));
        Assert.Equal("Explosion", this.game.audio.clip.name);
        Assert.True(this.game.audio.isPlaying && !this.game.audio.loop);
        Assert.All(this.game.PlayerParts, part => Assert.True(!part.rigidbody.isKinematic && part.rigidbody.angularVelocity.x >= 500f));
        Assert.True(this.game.Player.particleSystem.isPlaying);
        // The retry text appears between 2.9 and 3.1 s after the crash.
        Engine.Run(2.9f);
        Assert.False(this.game.RetryText.enabled);
        Engine.Run(0.2f);
        Assert.Contains("SPACE DEATH (red)\nPRESS 'A' TO RETRY\nPRESS 'B' TO EXIT\n", Scene.Show());
    }

    [Fact]
    public void RaysReachSidewaysAndTwiceAsFarForward()
    {
        this.StartRun();
        // Offsets of 1.7 to either side miss, while 1.75 straight ahead hits. Each 1.6 side case
        // needs a new run, so it waits 3.1 s for the retry prompt and presses a.
        this.Block(1.7f, 0f);
        this.Block(-1.7f, 0f);
        Assert.False(GameController.bGameIsOver);
        this.Block(0f, 1.75f);
        Assert.True(GameController.bGameIsOver);
        foreach (float side in new[] { 1.6f, -1.6f })
        {
            Engine.Run(3.1f);
            GameTests.Press("a");
            this.Block(side, 0f);
            Assert.True(GameController.bGameIsOver);
        }
    }

    [Fact]
    public void AfterACrashRetryOrGoBackToTheTitle()
    {
        this.StartRun();
        this.PassWall();
        this.Crash();
        Engine.Run(3.1f);
        // Space is expected to retry as well as a. The new run starts at score 0 with a blue web
        // and the player's parts kinematic again.
        GameTests.Press("space");
        Assert.StartsWith("sound: Music (loop)\n60.00\n", Scene.Show());
        Assert.Equal("0", GameTests.Digits(this.game.ScoreDigits));
        Assert.Equal(Color.blue, this.game.Web.renderer.material.color);
        Assert.All(this.game.PlayerParts, part => Assert.True(part.rigidbody.isKinematic));
        this.Crash();
        Engine.Run(3.1f);
        // Fire2 leaves the retry screen for the title, now with a red banner and no player or web.
        // There, a opens how-to-play as on first arrival.
        GameTests.Press("Fire2");
        Assert.Contains("codestorm (red)\nPRESS 'A' TO PLAY, ESC TO QUIT\n", Scene.Show());
        Assert.False(this.game.RetryText.enabled || this.game.Player.activeSelf || this.game.Web.activeSelf);
        GameTests.Press("a");
        Assert.True(this.game.HowToPlayText.enabled);
    }

    [Fact]
    public void PauseStopsGameTimeAndMusicUntilPressedAgain()
    {
        this.StartRun();
        // While paused, the test expects timeScale 0 and no wall movement over a second of frames.
        // Pressing Pause again should restore scale 1 and the music.
        GameTests.Press("Pause");
        float z = this.game.Obstacles[0].transform.position.z;
        Engine.Run(1f);
        Assert.Equal(z, this.game.Obstacles[0].transform.position.z);
        Assert.Equal("PAUSED (blue)\n60.00\nSCORE 0 HI SCORE 0", Scene.Show());
        Assert.Equal(0f, Time.timeScale);
        GameTests.Press("Pause");
        Assert.False(this.game.TextBanner.enabled);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(this.game.audio.isPlaying);
    }

    [Fact]
    public void QuitScreenCancelsWithBAndQuitsWithA()
    {
        Engine.Run(8f);
        // On the quit screen, b returns to the title and puts back the retry line's own text. Then
        // a prints "quitting", and the test expects Engine.hasQuit, which Application.Quit sets.
        GameTests.Press("escape");
        Assert.Equal("QUIT GAME? (red)\nPRESS 'A' TO CONFIRM\nPRESS 'B' TO CANCEL\n60.00\nSCORE 0 HI SCORE 0", Scene.Show());
        GameTests.Press("b");
        Assert.Equal("codestorm (green)\nPRESS 'A' TO PLAY, ESC TO QUIT\n60.00\nSCORE 0 HI SCORE 0", Scene.Show());
        Assert.Equal("PRESS 'A' TO RETRY", this.game.RetryText.text);
        GameTests.Press("escape");
        Assert.Equal("quitting\n", GameTests.Printed(() => GameTests.Press("a")));
        Assert.True(Engine.hasQuit);
    }

    [Fact]
    public void HighScoreIsTheHiScoreAtTheNextStart()
    {
        this.StartRun();
        this.PassWall();
        this.Crash();
        Engine.Run(3.1f);
        // The prefs file is not deleted here, so the reloaded scene is expected to read back the
        // hi score of 1 saved by the previous run.
        this.game = GameTests.Restart();
        Engine.Run(8f);
        Assert.Equal("1", GameTests.Digits(this.game.HiScoreDigits));
    }

    [Fact]
    public void KeysDoNothingWhereTheGameIgnoresThem()
    {
        Engine.Run(8f);
        // On the title, b and Pause do nothing. Escape is then ignored on the how-to-play screen
        // and during a run, so no quit screen opens.
        GameTests.Press("b");
        GameTests.Press("Pause");
        Assert.Equal("codestorm (green)\nPRESS 'A' TO PLAY, ESC TO QUIT\n60.00\nSCORE 0 HI SCORE 0", Scene.Show());
        Assert.Equal(1f, Time.timeScale);
        GameTests.Press("a");
        GameTests.Press("escape");
        Assert.True(this.game.HowToPlayText.enabled);
        GameTests.Press("a");
        GameTests.Press("escape");
        Assert.False(GameController.bQuitScreenActive);
    }

    [Fact]
    public void FlashTextBlinksOnTheTitleOnly()
    {
        GUIText flash = GameTests.Named("FlashText").GetComponent<GUIText>();
        // From 10 s the flash text toggles each second; once a leaves the title, it stays off.
        Engine.Run(10f);
        Assert.True(flash.enabled);
        Engine.Run(1f);
        Assert.False(flash.enabled);
        Engine.Run(1f);
        Assert.True(flash.enabled);
        GameTests.Press("a");
        Engine.Run(2f);
        Assert.False(flash.enabled);
    }

    [Fact]
    public void FramesPerSecondShowsTheRateOrDisablesItselfWithoutAGUIText()
    {
        Engine.Run(0.5f);
        Assert.Equal("60.00", GameTests.Named("FPS").GetComponent<GUIText>().text);
        // A FramesPerSecond with no GUIText is expected to print its warning and disable itself on
        // the next frame.
        FramesPerSecond bare = new GameObject("Bare").AddComponent<FramesPerSecond>();
        Assert.Equal("FramesPerSecond needs a GUIText component!\n", GameTests.Printed(Engine.Frame));
        Assert.False(bare.enabled);
    }

    [Fact]
    public void CameraDriftsAndTurnsBackAtTheEdges()
    {
        Transform camera = GameTests.Named("Main Camera").transform;
        // The camera is expected at (0.5, 0.25) after 3 s and at the mirror point (-0.5, -0.25)
        // after 7 s.
        Engine.Run(3f);
        Assert.Equal(0.5f, camera.position.x, 0.05f);
        Assert.Equal(0.25f, camera.position.y, 0.05f);
        Engine.Run(4f);
        Assert.Equal(-0.5f, camera.position.x, 0.05f);
        Assert.Equal(-0.25f, camera.position.y, 0.05f);
    }

    [Fact]
    public void CogSpinsAboutZAtFiveRadiansASecond()
    {
        Transform cog = GameTests.Named("Cog").transform;
        Engine.Run(1f);
        // Five radians is about 286.48 degrees, under 360, so the angle read back needs no wrap.
        Assert.Equal(5f * 180f / (float)Math.PI, cog.eulerAngles.z, 0.01f);
    }
}
