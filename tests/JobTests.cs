/*
 * Drives the game's finish-line, water, menu, ad-button and rain scripts through the engine and ad
 * stubs, playing the engine's part: it builds scene objects, sends Start, lets pending ad loads
 * answer, then sends trigger, collision and Update messages and checks the saved ints, the active
 * scene, the ads shown and the log. The constructor resets all of that shared static state before
 * each test and sends console output to a per-test log. Track and Menu assemble scripts by
 * reflection, Tagged makes the colliders that enter triggers, and Click plays one frame with a
 * left click.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state (saved ints, scene, ads) is one for the run, as in one play session.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Each test instance owns its writer, so the "loaded", initialization and ON/OFF messages its
    /// assertions search for come only from that test.
    /// </summary>
    private readonly StringWriter log = new StringWriter();
    /// <summary>
    /// One clip per test, set into each script's saw field, so the sound assertion can compare
    /// audio.clip against this exact object.
    /// </summary>
    private readonly AudioClip saw = new AudioClip();

    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        // Loading a scene first sends OnDestroy to objects left by earlier tests and empties the
        // scene list, so their banners and colliders cannot affect this test.
        SceneManager.LoadScene("track");
        // Loads still pending from earlier tests answer here, before Shown is cleared, so they
        // cannot show ads during this test.
        AdNetwork.Answer();
        AdNetwork.Shown.Clear();
        // Set last, so the "Scene loaded" message from the reset stays out of this test's log.
        Console.SetOut(log);
    }

    /// <summary>
    /// Each row pairs a finish-line class with the ReachedLevel it must save; for example,
    /// unlock_14 saves 1.
    /// </summary>
    public static TheoryData<string, int> FinishLines => new TheoryData<string, int>
    {
        { "level1_unlocker", 10 }, { "level3_unlock", 12 }, { "level4_unlock", 13 }, { "level5_unlock", 14 },
        { "level6_unlock", 15 }, { "level7_unlock", 16 }, { "level8_unlock", 18 }, { "unlock_11", 7 },
        { "unlock_12", 8 }, { "unlock_13", 9 }, { "unlock_14", 1 }, { "unlock_15", 2 }, { "unlock_16", 3 },
        { "unlock_17", 4 }, { "unlock_18", 5 }, { "unlock_19", 6 }, { "unlock_20", 17 }, { "track_9_finish", 19 },
    };

    /// <summary>
    /// level9_unlock is added only here: it loads MainMenu instead of raising progress, but its
    /// banner still shows.
    /// </summary>
    public static TheoryData<string> BannerTracks =>
        new TheoryData<string>(FinishLines.Select(row => (string)row[0]).Append("level9_unlock"));

    // A track's object as the scene holds it, started by the engine.
    private GameObject Track(string name, string interstitialId = "test-interstitial")
    {
        var track = new GameObject(name);
        track.AddComponent<Collider>();
        track.AddComponent<AudioSource>();
        var type = typeof(waterfallen).Assembly.GetType(name);
        var script = track.AddComponent(type);
        // GetField with default flags finds public instance fields only, and ?. skips classes that
        // have no such field.
        type.GetField("saw")?.SetValue(script, saw);
        type.GetField("InterstitialId")?.SetValue(script, interstitialId);
        // Sent after the fields are set, so Start sees the clip and the interstitial id as it
        // would with the Inspector's values.
        track.SendMessage("Start");
        return track;
    }

    private static Collider Tagged(string tag) => new GameObject(tag) { tag = tag }.AddComponent<Collider>();

    private static string Scene() => SceneManager.GetActiveScene().name;

    [Theory]
    [MemberData(nameof(FinishLines))]
    public void FinishLineRaisesProgressOnlyForThePlayer(string name, int level)
    {
        var track = Track(name);
        var audio = track.GetComponent<AudioSource>();
        // Lets the interstitial requested in Start finish loading, so the trigger has an ad to
        // show.
        AdNetwork.Answer();

        track.SendMessage("OnTriggerEnter", Tagged("Untagged"));
        // GetInt returns 0 for a key never set, so 0 means the untagged collider saved nothing.
        Assert.Equal(("track", 0, false), (Scene(), PlayerPrefs.GetInt("ReachedLevel"), audio.isPlaying));

        track.SendMessage("OnTriggerEnter", Tagged("Player"));
        Assert.Equal((false, saw, true), (audio.playOnAwake, audio.clip, audio.isPlaying));
        Assert.Contains("interstitial", AdNetwork.Shown);
        Assert.Equal((level, "display"), (PlayerPrefs.GetInt("ReachedLevel"), Scene()));

        // Progress already above this track's level must stay: for unlock_14, saved 2 remains 2
        // after the trigger.
        PlayerPrefs.SetInt("ReachedLevel", level + 1);
        track.SendMessage("OnTriggerEnter", Tagged("Player"));
        Assert.Equal(level + 1, PlayerPrefs.GetInt("ReachedLevel"));
    }

    [Fact]
    public void LastTrackLoadsMainMenuAndKeepsProgress()
    {
        PlayerPrefs.SetInt("ReachedLevel", 5);
        var track = Track("level9_unlock");
        AdNetwork.Answer();
        track.SendMessage("OnTriggerEnter", Tagged("Player"));
        Assert.True(track.GetComponent<AudioSource>().isPlaying);
        Assert.Contains("interstitial", AdNetwork.Shown);
        Assert.Equal((5, "MainMenu"), (PlayerPrefs.GetInt("ReachedLevel"), Scene()));
    }

    [Theory]
    [MemberData(nameof(BannerTracks))]
    public void BannerShowsOnceLoadedAndGoesWithTheScene(string name)
    {
        Track(name);
        // Nothing shows until AdNetwork.Answer fires the banner's OnAdLoaded.
        Assert.Empty(AdNetwork.Shown);
        AdNetwork.Answer();
        var position = name == "level1_unlocker" ? "Bottom" : "Top";
        Assert.Equal(new[] { "banner at " + position }, AdNetwork.Shown);
        Assert.Contains("loaded", log.ToString());

        // The scene change sends OnDestroy, and an empty OnScreen shows the banner was destroyed
        // with it.
        SceneManager.LoadScene("display");
        Assert.Empty(AdNetwork.OnScreen);
    }

    [Fact]
    public void BlankInterstitialIdShowsNothingButTheSceneChanges()
    {
        // AdNetwork.Load ignores an empty id, so the interstitial never becomes loaded.
        var track = Track("unlock_14", "");
        AdNetwork.Answer();
        track.SendMessage("OnTriggerEnter", Tagged("Player"));
        Assert.DoesNotContain("interstitial", AdNetwork.Shown);
        Assert.Equal("display", Scene());
    }

    [Fact]
    public void ButtonShowsTheInterstitialOnceLoaded()
    {
        var button = new GameObject("Button");
        button.AddComponent<onclickadd>().InterstitialId = "test-interstitial";
        button.SendMessage("Start");
        button.SendMessage("adddshow");
        Assert.Empty(AdNetwork.Shown);
        AdNetwork.Answer();
        button.SendMessage("adddshow");
        // FullScreenAd.Show clears its loaded flag, so the second call shows nothing and Shown
        // keeps one entry.
        button.SendMessage("adddshow");
        Assert.Equal(new[] { "interstitial" }, AdNetwork.Shown);
    }

    [Fact]
    public void GameOverShowsTheRewardedVideoOnceLoaded()
    {
        var game = new GameObject("Game");
        game.AddComponent<videoadd>();
        game.SendMessage("Start");
        // MobileAds.Initialize writes the app id to the log, so this checks that Start passed this
        // id.
        Assert.Contains("ca-app-pub-3940256099942544~3347511713", log.ToString());
        game.SendMessage("GameOver");
        Assert.Empty(AdNetwork.Shown);
        AdNetwork.Answer();
        game.SendMessage("GameOver");
        Assert.Equal(new[] { "rewarded video" }, AdNetwork.Shown);
    }

    [Theory]
    [InlineData("waterfallen", "Track1")]
    [InlineData("wf_t9", "Track9")]
    public void WaterLoadsTheTrackOneSecondAfterThePlayerFalls(string name, string scene)
    {
        var water = new GameObject(name);
        water.AddComponent(typeof(waterfallen).Assembly.GetType(name));
        water.SendMessage("OnTriggerEnter", Tagged("Untagged"));
        Assert.Equal("track", Scene());
        var clock = Stopwatch.StartNew();
        // SendMessage runs the coroutine to its end and sleeps for each WaitForSeconds, so the
        // stopwatch measures the wait; 0.95 allows for timer resolution.
        water.SendMessage("OnTriggerEnter", Tagged("Player"));
        Assert.True(clock.Elapsed.TotalSeconds >= 0.95);
        Assert.Equal(scene, Scene());
    }

    [Fact]
    public void WaterCollisionLoadsTrack1OnlyForCube2ByItsExactName()
    {
        var water = new GameObject("Water");
        water.AddComponent<waterfallen>();
        water.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Cube (2)") });
        Assert.Equal("track", Scene());
        // Only the lowercase name loads Track1, so the comparison is exact and case-sensitive.
        water.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("cube (2)") });
        Assert.Equal("Track1", Scene());
    }

    // The menu scene: its three buttons, 5 units (or buttonDepth) in front of the camera.
    private static dynamic Menu(Type type, int reached1, int reached2, float buttonDepth = 5)
    {
        // Starting a fresh scene drops the buttons of earlier menus, which the raycast would
        // otherwise also hit.
        SceneManager.LoadScene("menu");
        dynamic menu = new GameObject("Menu").AddComponent(type);
        foreach (var field in type.GetFields().Where(field => field.FieldType == typeof(GUITexture)))
            field.SetValue(menu, new GUITexture());
        for (var level = 1; level <= 3; level++)
        {
            var button = new GameObject($"Level{level}Collider");
            var box = button.AddComponent<Collider>();
            // Click casts along +z from (10·level, 0, 0), so it enters this 1×1×1 box at depth
            // 4.5; at buttonDepth 25 it enters at 24.5, where the test expects no load.
            box.center = new Vector3(10 * level, 0, buttonDepth);
            type.GetField($"level{level}Collider").SetValue(menu, button);
        }
        menu.levelReached1 = reached1;
        menu.levelReached2 = reached2;
        return menu;
    }

    // One frame with a left click on the button of that level: the scene it leaves loaded.
    private static string Click(dynamic menu, int level)
    {
        GameObject gameObject = menu.gameObject;
        // The button counts as down only while this one Update runs; Press resets it afterwards,
        // even if Update throws.
        Input.Press(0, new Vector3(10 * level, 0, 0), () => gameObject.SendMessage("Update"));
        return Scene();
    }

    [Theory]
    [InlineData(typeof(MenuLevelLock), 1, 2)]
    [InlineData(typeof(LevelUnlocker), 4, 5)]
    public void MenuLoadsOnlyUnlockedLevelsWithinReach(Type type, int unlock2, int unlock3)
    {
        // Level 1 always loads. Level 2 needs levelReached1 at unlock2, and level 3 needs
        // levelReached2 at unlock3 (1 and 2 for MenuLevelLock, 4 and 5 for LevelUnlocker).
        Assert.Equal("level1", Click(Menu(type, 0, 0), 1));
        Assert.Equal("menu", Click(Menu(type, 0, 0), 2));
        Assert.Equal("menu", Click(Menu(type, unlock2, 0), 3));
        Assert.Equal("level2", Click(Menu(type, unlock2, 0), 2));
        Assert.Equal("level3", Click(Menu(type, 0, unlock3), 3));
        Assert.Equal("menu", Click(Menu(type, unlock2, unlock3, 25), 2));

        for (var level = 2; level <= 3; level++)
        {
            var menu = Menu(type, unlock2, unlock3);
            // An Update with both thresholds met comes first; the level must still load after both
            // values change to 7.
            menu.Update();
            menu.levelReached1 = menu.levelReached2 = 7;
            Assert.Equal($"level{level}", Click(menu, level));
        }

        PlayerPrefs.SetInt("SavedLevel1", 7);
        PlayerPrefs.SetInt("SavedLevel2", 8);
        PlayerPrefs.SetInt("SavedLevel3", 9);
        var saved = Menu(type, 0, 0);
        // Main must copy SavedLevel1 to SavedLevel3 into levelReached1 to levelReached3.
        saved.Main();
        Assert.Equal((7, 8, 9), ((int)saved.levelReached1, (int)saved.levelReached2, (int)saved.levelReached3));
    }

    [Fact]
    public void LevelUnlockerLockFlagFollowsLevel2()
    {
        var menu = Menu(typeof(LevelUnlocker), 4, 0);
        menu.Update();
        Assert.False(menu.isLocked);
        menu.levelReached1 = 0;
        menu.Update();
        // The flag follows levelReached1 only after an Update: 4 leaves it unlocked, 0 locks it.
        Assert.True(menu.isLocked);
    }

    [Fact]
    public void RainDropsFollowThePlayerInAndOut()
    {
        var rain = new GameObject("Rain").AddComponent<Rain>();
        rain.camDrops = new ParticleSystem();
        rain.camDrops.Play();
        rain.gameObject.SendMessage("Start");
        // Start must stop drops that were already playing.
        Assert.False(rain.camDrops.isPlaying);
        rain.gameObject.SendMessage("OnTriggerEnter", Tagged("Untagged"));
        Assert.False(rain.camDrops.isPlaying);
        rain.gameObject.SendMessage("OnTriggerEnter", Tagged("Player"));
        Assert.True(rain.camDrops.isPlaying);
        rain.gameObject.SendMessage("OnTriggerExit", Tagged("Untagged"));
        Assert.True(rain.camDrops.isPlaying);
        rain.gameObject.SendMessage("OnTriggerExit", Tagged("Player"));
        Assert.False(rain.camDrops.isPlaying);
        // Carriage returns are removed so the check that ON comes just before OFF holds with
        // either line ending.
        Assert.Contains("ON\nOFF", log.ToString().Replace("\r", ""));
    }
}
