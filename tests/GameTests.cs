/*
 * Tests drive the game through Program.Command, as the example host does, and then check
 * positions, PlayerPrefs, the Animator's state and the text the game prints. The constructor sends
 * Console output to a fresh StringWriter, so strings such as Jump1 or ButtonClick can be asserted
 * per test. It also resets static game state that an earlier test may have changed: sound mutes,
 * gravity and the first-time tutorial flags. Load queues a scene and runs one frame, so the
 * builder and the new objects' Awake and Start have run before the test acts. Until runs up to
 * 1000 frames, 20 seconds at the 0.02 step, while it waits for a condition.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene through the example's builders and plays it with the example's commands.
public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // Each test gets a new instance and so a new writer, which keeps log down to what this
        // test printed.
        Console.SetOut(log);
        Scenes.Register();
        SoundManager.MuteSFX(false);
        SoundManager.MuteMusic(false);
        Physics.gravity = new Vector3(0, -9.81f, 0);
        // Tutorials are switched off by default so the run isn't held by hints;
        // TutorialsHoldTheRunUntilThePlayerActsOnce turns them back on itself.
        jumptutorial.firsttimejump = doublejumptutorial.firsttimedoublejump = tutorial.firsttime = false;
    }

    static GameObject Load(int scene)
    {
        Application.LoadLevel(scene);
        Engine.Frame();
        // In both scenes the runner is named player; on the menu it is the rabbit that
        // MenuRabbitRunsJumpsOnSpaceAndDragsTheTree checks.
        return Get("player");
    }
    static string Do(string command) => Program.Command(command);
    /// <summary>
    /// First throws when no object has the name, unlike Program.Named, so a missing object fails
    /// the test at once.
    /// </summary>
    static GameObject Get(string name) => Engine.objects.First(o => o.name == name);
    static float X(string name) => Get(name).transform.position.x;
    static void Until(Func<bool> done)
    {
        // The cap keeps a condition that never comes from hanging the test; the assertions after
        // it then fail instead.
        for (int i = 0; i < 1000 && !done(); i++) Engine.Frame();
    }

    [Fact]
    public void RabbitRunsOnThePlatforms()
    {
        var player = Load(2);
        Do("wait 1");
        Assert.InRange(player.transform.position.x, 15f, 25f);
        // Exact equality holds because the stub's CharacterController puts a landed body at the
        // floor's top plus half its height.
        Assert.Equal(2, player.transform.position.y);
        Assert.True(jump.sidespeed > 20);
        Assert.Equal(true, player.GetComponent<Animator>().parameters["isrunning"]);
    }

    [Fact]
    public void JumpButtonJumpsOnceMoreInTheAirAndNoMore()
    {
        var player = Load(2);
        Do("wait 0.5");
        Do("click jumpbutton");
        Assert.Contains("Jump1", log.ToString());
        Do("wait 0.3");
        Assert.True(player.transform.position.y > 2);
        Do("click jumpbutton");
        // The second click, made in the air, still jumps. The third, 0.3 s later, must leave
        // verticalvelocity below 11.
        Assert.True(jump.verticalvelocity > 11);
        Do("wait 0.3");
        Do("click jumpbutton");
        Assert.True(jump.verticalvelocity < 11);
    }

    [Fact]
    public void TapDropsTheTreeUnderItOnThePressOnly()
    {
        Load(2);
        Do("wait 0.1");
        var trees = Get("trees").transform;
        // The camera ray starts at the camera's position plus the tap point. Subtracting the
        // camera's x therefore aims at world x 150: with the camera at x 5, the tap is at 145.
        Do($"tap {150 - X("camera")} 5");
        Assert.Equal(-17, trees.GetChild(0).position.y);
        Assert.Contains("spikeSwipe1", log.ToString());
        // The log is cleared so that the DoesNotContain check below sees only the later taps.
        log.GetStringBuilder().Clear();
        Do("tap 20 30");
        // With the camera at y 10, as CameraFollowsTheRabbit asserts, tap y -10 starts the ray at
        // world y 0.
        Do($"tap {38 - X("camera")} -10");
        Assert.Equal(0, Get("platforms").transform.GetChild(0).position.y);
        // A press held while the next tree scrolls under the pointer leaves it standing.
        Do($"tap {290 - X("camera")} 5 1");
        Assert.Equal(12.5f, trees.GetChild(1).position.y);
        Assert.DoesNotContain("spikeSwipe1", log.ToString());
    }

    [Fact]
    public void HittingATreeEndsTheRun()
    {
        var player = Load(2);
        PlayerPrefs.SetString("sound", "off");
        // This puts the first tree in the rabbit's path at x 20, so Until stops once it is hit.
        Get("trees").transform.GetChild(0).position = new Vector3(20, 12.5f);
        Until(() => Staticchecks.treehit);
        float x = player.transform.position.x;
        Assert.Equal(32, player.transform.position.y);
        Assert.InRange(PlayerPrefs.GetInt("sc"), 17, 19);
        Assert.Contains("BodyHit", log.ToString());
        Assert.Equal("deathanim", player.GetComponent<Animator>().state);
        Assert.True(Get("particles(Clone)").activeSelf);
        Do("wait 0.02");
        // The camera has left y 10 one frame after the hit and is back at 10 within half a second,
        // while the rabbit stays where it died.
        Assert.NotEqual(10, Get("camera").transform.position.y);
        Do("wait 0.5");
        Assert.Equal(new Vector3(x, 32), player.transform.position);
        Assert.Equal(10, Get("camera").transform.position.y, 0.001f);
        Assert.True(Get("gameover").activeSelf && Get("gameover1").activeSelf);
        Assert.DoesNotContain(Engine.objects, o => o.name == "particles(Clone)");
        Assert.False(Get("treehitsound").activeSelf);
    }

    [Fact]
    public void FallingOntoTheGroundEndsTheRun()
    {
        Load(2);
        PlayerPrefs.SetString("sound", "on");
        Until(() => Get("gameover").activeSelf);
        Assert.Equal(0, jump.sidespeed);
        Assert.True(Get("gameover1").activeSelf && Get("fallsound").activeSelf);
        Assert.InRange(PlayerPrefs.GetInt("sc"), 50, 70);
    }

    [Fact]
    public void LevelIsLaidAheadOfTheRabbit()
    {
        var player = Load(2);
        Do("click pausebutton");
        Do("wait 2");
        Assert.True(X("bg1") > -79 && X("bg2") < 79);
        Do("wait 106.1");
        Assert.InRange(X("bg1") - X("camera"), -80f, -79f);
        // Moving the player to x 1000 checks that each row is laid ahead of it: children stay in
        // rising x order, and the last one lies past 1000.
        player.transform.position = new Vector3(1000, 2);
        Do("wait 1");
        foreach (var name in new[] { "platforms", "trees", "backtrees", "othertrees", "collectibles" })
        {
            var t = Get(name).transform;
            for (int i = 1; i < t.childCount; i++) Assert.True(t.GetChild(i).position.x > t.GetChild(i - 1).position.x, name);
            Assert.True(t.GetChild(t.childCount - 1).position.x > 1000, name);
        }
    }

    [Fact]
    public void CameraFollowsTheRabbit()
    {
        var player = Load(2);
        Do("wait 1");
        Assert.Equal(new Vector3(player.transform.position.x, 10, -6.4f), Get("camera").transform.position);
    }

    [Fact]
    public void ScoreIsTheDistanceAndABigOneSwapsTheEnemy()
    {
        var player = Load(2);
        Do("wait 1");
        // The score is the player's x truncated, and the score text shows the same number.
        Assert.Equal((int)player.transform.position.x, score.points);
        Assert.Equal(score.points.ToString(), Get("score").GetComponent<Text>().text);
        // Each change of sc needs one frame to show. 300 still leaves enemy1, and 301 swaps in
        // enemy2.
        PlayerPrefs.SetInt("sc", 300);
        Do("wait 0.02");
        Assert.True(Get("enemy1").activeSelf);
        PlayerPrefs.SetInt("sc", 301);
        Do("wait 0.02");
        Assert.True(Get("enemy2").activeSelf && !Get("enemy1").activeSelf);
    }

    static void AssertHeld(string hint)
    {
        // A hint holds the run at zero side speed, shows itself and disables pause until the
        // player acts.
        Assert.Equal(0, jump.sidespeed);
        Assert.True(Get(hint).activeSelf);
        Assert.False(Get("pausebutton").GetComponent<Button>().interactable);
    }
    static void AssertGoesOn(string hint)
    {
        // Once the player acts, speed is back to about 20, the hint's text is cleared and pause
        // works again.
        Assert.InRange(jump.sidespeed, 20f, 20.1f);
        Assert.Equal("", Get(hint).GetComponent<Text>().text);
        Assert.True(Get("pausebutton").GetComponent<Button>().interactable);
    }

    [Fact]
    public void TutorialsHoldTheRunUntilThePlayerActsOnce()
    {
        jumptutorial.firsttimejump = doublejumptutorial.firsttimedoublejump = tutorial.firsttime = true;
        var player = Load(2);
        Do("wait 3");
        AssertHeld("jumphint");
        Do("click jumpbutton");
        AssertGoesOn("jumphint");
        Do("wait 0.6");
        AssertHeld("doublejumphint");
        // Gravity is zero while the double-jump hint holds the rabbit, which is one reason the
        // constructor resets it.
        Assert.Equal(Vector3.zero, Physics.gravity);
        Do("click jumpbutton");
        AssertGoesOn("doublejumphint");
        Do("wait 4");
        AssertHeld("treehint");
        Do($"tap {150 - X("camera")} 5");
        AssertGoesOn("treehint");
        // A second load after all three hints were acted on must run past the first hint point
        // without stopping.
        Load(2);
        Do("wait 2.3");
        Assert.True(jump.sidespeed > 20);
        Assert.False(Get("jumphint").activeSelf);
    }

    [Fact]
    public void PauseStopsTheRabbitAndResumeGoesOn()
    {
        var player = Load(2);
        Do("wait 0.5");
        Do("click pausebutton");
        float x = player.transform.position.x;
        Do("wait 0.5");
        Assert.Equal(x, player.transform.position.x);
        Assert.True(Get("pausepanel").activeSelf && Get("pauseimg").activeSelf);
        Do("click resume");
        // The click's own frame already moves the rabbit past x.
        Assert.True(player.transform.position.x > x);
        Assert.False(Get("pausepanel").activeSelf || Get("pauseimg").activeSelf);
    }

    [Fact]
    public void GameOverButtonsRestartOrGoHome()
    {
        Load(2);
        Until(() => Get("gameover").activeSelf);
        // Gravity is zeroed here so the next assert can show that restart puts it back.
        Physics.gravity = Vector3.zero;
        Do("click restart");
        Assert.Contains("ButtonClick", log.ToString());
        Assert.Equal(2, Engine.scene);
        Assert.False(Get("gameover").activeSelf);
        Assert.InRange(X("player"), 0f, 1f);
        Assert.Equal(new Vector3(0, -9.81f, 0), Physics.gravity);
        Until(() => Get("gameover").activeSelf);
        // The half time scale shows that home resets it to 1.
        Time.timeScale = 0.5f;
        Do("click home");
        Assert.Equal(1, Engine.scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MenuRabbitRunsJumpsOnSpaceAndDragsTheTree()
    {
        var rabbit = Load(1);
        Assert.Equal(-1, Get("tree").transform.position.y);
        Do("key space");
        Assert.Equal("rabbitjump", rabbit.GetComponent<Animator>().state);
        Do("wait 1");
        Assert.Equal("run", rabbit.GetComponent<Animator>().state);
        Assert.InRange(rabbit.transform.position.x, 2.9f, 3.2f);
        Do("tap 5 5 0.5");
        Assert.Equal(new Vector3(0, 1), Get("tree").transform.position);
    }

    [Fact]
    public void MenuButtonRaisesAndLowersThePanel()
    {
        Load(1);
        Do("click menubutton");
        Assert.Equal("panelanimation", Get("menu").GetComponent<Animator>().state);
        Do("click menubutton");
        Assert.Equal("panelanimationdown", Get("menu").GetComponent<Animator>().state);
        Assert.Contains("ButtonClick", log.ToString());
    }

    [Fact]
    public void SoundAndMusicToggle()
    {
        Load(1);
        var sound = Get("sound").GetComponent<Image>();
        Do("click sound");
        Assert.True(SoundManager.IsSFXMuted());
        Assert.Equal("off", PlayerPrefs.GetString("sound"));
        // The sprite is cleared to check that a frame sets it again from the muted state.
        sound.sprite = null;
        Do("wait 0.02");
        Assert.Equal("soundoff", sound.sprite.name);
        Do("click sound");
        Assert.False(SoundManager.IsSFXMuted());
        Assert.Equal(("soundon", "on"), (sound.sprite.name, PlayerPrefs.GetString("sound")));
        Do("click music");
        Assert.True(SoundManager.IsMusicMuted());
        Assert.Equal(("musicoff", "off"), (Get("music").GetComponent<Image>().sprite.name, PlayerPrefs.GetString("music")));
        Do("click music");
        Assert.Equal(("musicon", "on"), (Get("music").GetComponent<Image>().sprite.name, PlayerPrefs.GetString("music")));
        Do("click music");
        // With music muted again and its button hidden, musicon must unmute, save on and show the
        // music button again.
        Get("music").SetActive(false);
        Do("click musicon");
        Assert.False(SoundManager.IsMusicMuted());
        Assert.Equal("on", PlayerPrefs.GetString("music"));
        Assert.True(Get("music").activeSelf);
    }

    [Fact]
    public void PanelsAndHelpOpenAndClose()
    {
        Load(1);
        var menu = Get("menu").GetComponent<Animator>();
        foreach (var (open, shown, close) in new[] { ("panelbutton", "panel", "panelclose"), ("panel2button", "panel2", "panel2close"), ("helpbutton", "help", "helpclose") })
        {
            // Opening a panel plays panelanimationdown, as asserted below, so each round first
            // puts the menu back up.
            menu.Play("panelanimation");
            Do("click " + open);
            // The close control is checked with activeInHierarchy, which also needs every parent
            // active.
            Assert.True(Get(shown).activeSelf && Get(close).activeInHierarchy, open);
            Assert.Equal("panelanimationdown", menu.state);
            Do("click " + close);
            Assert.False(Get(shown).activeSelf, close);
        }
    }

    [Fact]
    public void LeaderboardIsAskedOfTheSignInService()
    {
        Load(1);
        Do("click leaderboard");
        Assert.Contains("ButtonClick", log.ToString());
        Assert.Contains("leaderboard asked for", log.ToString());
    }

    [Fact]
    public void PlayShowsTheLoadingScreenThenLoadsTheRun()
    {
        Load(1);
        Do("click play");
        foreach (var name in new[] { "play", "menubutton", "leaderboard", "title", "menu" }) Assert.False(Get(name).activeSelf, name);
        Assert.True(Get("loadingscreen").activeSelf);
        foreach (var flag in new[] { "triElegible", "squElegible", "rectElegible", "circElegible" }) Assert.Equal("no", PlayerPrefs.GetString(flag));
        // The click ran one frame, so the run's scene loads between 1.9 s and 2.1 s after it, and
        // the menu is still scene 1 at the first check.
        Do("wait 1.9");
        Assert.Equal(1, Engine.scene);
        Do("wait 0.2");
        Assert.Equal(2, Engine.scene);
    }
}
