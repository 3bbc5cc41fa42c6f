/*
 * Runs the game one whole frame at a time with no screen, and checks it through scene objects,
 * static engine state and the lines printed to the console. xUnit builds a fresh instance for each
 * test, so the constructor clears PlayerPrefs, routes Console output into a buffer and loads level
 * 0 before every test. Helpers send messages to tagged objects, place obstacle prefabs, simulate
 * presses and advance frames. Assertions read components, tags and Time.timeScale, and count exact
 * printed lines such as sounds, opened URLs and ad notices. Time, Input, PlayerPrefs and the
 * console are shared statics, so parallel runs are switched off.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game cold, as the example does: empty PlayerPrefs, the scene loaded and
// its first frame run, paused at the menu.
public class Jobs
{
    /// <summary>
    /// Holds every line printed since this test's constructor ran; Count searches it.
    /// </summary>
    readonly StringWriter printed = new StringWriter();

    public Jobs()
    {
        // Clearing first keeps best scores, death counts and settings from one test out of the
        // next.
        PlayerPrefs.DeleteAll();
        // This comes before the load so that sounds printed while the scene starts, such as the
        // first music track, are counted.
        Console.SetOut(printed);
        Scene.Register();
        Engine.LoadLevel(0);
        Engine.Frame();
    }

    /// <summary>
    /// At timeScale 1 a frame is 1/30 s of game time, so Run(30) is one second; after a death at
    /// timeScale 0.2, Run(400) is only about 2.7 s.
    /// </summary>
    static void Run(int frames) { for (int i = 0; i < frames; i++) Engine.Frame(); }
    static GameObject Tagged(string tag) { return GameObject.FindGameObjectWithTag(tag); }
    /// <summary>
    /// The tag "null" is the object that carries Game and RandomTrack and receives the menu, level
    /// and settings messages.
    /// </summary>
    static void Send(string tag, string method, object value) { Tagged(tag).SendMessage(method, value); }
    static void Play() { Send("null", "SetMenuMode", 0); }
    static Game Game { get { return Tagged("null").GetComponent<Game>(); } }
    static GameObject Climber { get { return Tagged("Player"); } }
    static GameObject Body { get { return Climber.transform.GetChild(0).gameObject; } }
    static GameObject Hand1 { get { return Climber.transform.GetChild(1).gameObject; } }
    static GameObject Level { get { return Game.Level; } }
    /// <summary>
    /// Anchoring to whole lines, with an optional trailing \r for Windows line ends, keeps "Sound:
    /// Fire" from also matching longer lines.
    /// </summary>
    int Count(string line) { return Regex.Matches(printed.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count; }

    // The lift stopped and the climber placed at a height, with no more obstacles spawned.
    static void Hold(float y)
    {
        Send("null", "NextZone", 2);
        // The chained assignment gives both vectors the same zero value, so the climber stays
        // where the next line puts it.
        Climber.GetComponent<MoveUp>().Speed = Climber.GetComponent<MoveUp>().IncrementInFiveSecond = new Vector3(0, 0, 0);
        Climber.transform.position = new Vector3(0, y, 0);
    }

    static GameObject Place(int zoneObject, float x, float y)
    {
        // The tests use index 0 as a falling rock, 1 as a box, 2 as a wheel and 3 as a stone.
        GameObject prefab = Tagged("null").GetComponent<RandomTrack>().UndegroundObj[zoneObject];
        // The cast is needed because Instantiate returns the base Object type.
        return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    }

    // The screen point of a world point, the camera being 2 above a held climber.
    static void ClickAt(float x, float y) { Engine.ClickFire1(240 + x * 80, 400 + (y - Climber.transform.position.y - 2) * 80); }

    [Fact]
    public void ColdStartShowsThePausedMenuAndModesSwitch()
    {
        Assert.Equal(0, Time.timeScale);
        // Menu index 1 is the paused menu; index 0 shows while playing and index 2 after a death.
        Assert.Equal(new[] { false, true, false }, Game.Menu.Select(m => m.activeSelf));
        Assert.Equal("Touch Screen", Game.MessageText.text);
        Play();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { true, false, false }, Game.Menu.Select(m => m.activeSelf));
        Send("null", "SetMenuMode", 1);
        Assert.Equal(0, Time.timeScale);
        // An unrecognised mode such as 99 resumes play just as mode 0 does.
        Send("null", "SetMenuMode", 99);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.Menu[0].activeSelf);
    }

    [Fact]
    public void RestartPlaysAtOnceAndSetLevelPlacesTheLevelOnTheNextLoad()
    {
        Game before = Game;
        Send("null", "SetLevel", 1);
        // SetLevel leaves the loaded level where it is; it only takes effect after Restart.
        Assert.Equal(0, Level.transform.position.y);
        Send("null", "Restart", null);
        // Two frames let the pending reload happen before the new Game is read, and NotSame
        // confirms it is a fresh instance.
        Run(2);
        Assert.NotSame(before, Game);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.Menu[0].activeSelf);
        Assert.Equal(-487.6f, Level.transform.position.y);
        Send("null", "SetLevel", 0);
        Send("null", "Restart", null);
        Run(2);
        Assert.Equal(0, Level.transform.position.y);
    }

    [Fact]
    public void ScoreIsTheBestRoundedHeightAndANewBestIsCelebratedOnceSavedAndMarked()
    {
        Play();
        Hold(7.4f);
        // Sixteen frames are about half a second, long enough for the rounded height to reach the
        // score text.
        Run(16);
        Assert.Equal("7", Game.ScoreText[0].text);
        Assert.Equal(1, Count("Sound: NewBestScore"));
        Assert.Equal(1, Count("Sound: End"));
        Assert.Equal("New Best Score!!!", Game.MessageText.text);
        Assert.Contains(GameObject.FindGameObjectsWithTag("temp2"), o => o.name == "BestScoreEffect");
        // 5.6 rounds to 6, below the best of 7, so the score stays at 7.
        Hold(5.6f);
        Run(16);
        Assert.Equal("7", Game.ScoreText[0].text);
        Hold(8.6f);
        Run(16);
        Assert.Equal("9", Game.ScoreText[0].text);
        // The climb from 7 to 9 is still a new best, but the celebration sound plays only once per
        // run.
        Assert.Equal(1, Count("Sound: NewBestScore"));
        // The best score shown stays at 0 during play and is refreshed only when the menu opens
        // with mode 1.
        Assert.Equal("0", Game.BestScoreText[0].text);
        Send("null", "SetMenuMode", 1);
        Assert.Equal("9", Game.BestScoreText[0].text);
        Send("null", "Restart", null);
        Run(2);
        Assert.Equal("9", Game.BestScoreText[0].text);
        // After the reload the saved best of 9 is read back from PlayerPrefs and the marker is
        // placed at that height.
        Assert.Equal(9, Game.BestScoreMarker.transform.position.y);
    }

    [Fact]
    public void MessagesFadeOut()
    {
        Play();
        Hold(0);
        // 600 frames are 20 s of game time, and the message is still marked as showing; by 800
        // frames, about 26.7 s, it has faded to zero alpha.
        Run(600);
        Assert.True(Game.MessageFlag);
        Run(200);
        Assert.False(Game.MessageFlag);
        Assert.Equal(0, Game.MessageText.color.a);
    }

    [Fact]
    public void GraphicsSettingsHaveDefaultsAndAreApplied()
    {
        Vignette vignette = Camera.main.GetComponent<Vignette>();
        Light2D light = Tagged("Light").GetComponent<Light2D>();
        Assert.False(vignette.enabled);
        Assert.False(light.enabled);
        // The power arrives as a string and is parsed; sending 0 later switches the effect off
        // again.
        Send("null", "Vignette", "0.5");
        Assert.True(vignette.enabled);
        Assert.Equal(0.5f, vignette.VignettePower);
        var details = new[] { Light2D.LightDetailSetting.Rays_50, Light2D.LightDetailSetting.Rays_100, Light2D.LightDetailSetting.Rays_200, Light2D.LightDetailSetting.Rays_300, Light2D.LightDetailSetting.Rays_500 };
        // Light levels 1 to 5 map in order onto the five ray counts, and level 0 disables the
        // light.
        for (int level = 1; level <= 5; level++)
        {
            Send("null", "Light", level);
            Assert.True(light.enabled);
            Assert.Equal(details[level - 1], light.LightDetail);
        }
        Send("null", "Light", 0);
        Assert.False(light.enabled);
        Send("null", "Vignette", 0);
        Assert.False(vignette.enabled);
        Send("null", "BestShadow", "true");
        Send("null", "Restart", null);
        Run(2);
        // Exactly one Untagged object carries a Toggle, and the saved BestShadow setting turns it
        // on after the reload.
        Assert.True(GameObject.FindGameObjectsWithTag("Untagged").Single(o => o.GetComponent<Toggle>()).GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void RatingOpensTheStorePage()
    {
        Tagged("null").SendMessage("GiveFive");
        // Exactly one printed line confirms the store page was opened once.
        Assert.Equal(1, Count("Open URL: https://play.google.com/store/apps/details?id=com.CyvoTia.OneUP"));
    }

    [Fact]
    public void APressFiresTheArrowFromTheHigherHandAndTheNextReleasesIt()
    {
        Play();
        Hold(0);
        ClickAt(-0.4f, 5);
        Run(1);
        GameObject arrow = Tagged("Arrow");
        // The aim point lies straight above the climber, so the arrow starts at x -0.4 with no
        // sideways speed.
        Assert.Equal(-0.4f, arrow.transform.position.x, 3);
        Assert.Equal(0.9f, arrow.transform.position.y, 3);
        Assert.True(arrow.GetComponent<Rigidbody2D>().velocity.y > 5);
        Assert.Equal(0, arrow.GetComponent<Rigidbody2D>().velocity.x, 3);
        // The first rope point hangs from the second child of the climber, its upper hand.
        Assert.Same(Hand1.GetComponent<Rigidbody2D>(), arrow.GetComponent<Strela>().points[0].GetComponent<SpringJoint2D>().connectedBody);
        Assert.Equal(1, Count("Sound: Fire"));
        ClickAt(-0.4f, 5);
        Run(1);
        // Assert.False works because a destroyed object converts to false; the second press
        // removes the flying arrow.
        Assert.False(arrow);
        Assert.Null(Tagged("Arrow"));
        // A touch at the same pixel takes the same path as a mouse click.
        Engine.Touch(208, 640);
        Run(1);
        Assert.True(Tagged("Arrow").GetComponent<Rigidbody2D>().velocity.y > 5);
        Engine.Touch(208, 640);
        Run(1);
        Assert.Null(Tagged("Arrow"));
        Assert.Equal(2, Count("Sound: Fire"));
    }

    [Fact]
    public void NoPressFiresWhilePausedOrDead()
    {
        // The game is still paused at the menu here, so neither the click nor the touch fires.
        Hold(0);
        ClickAt(-0.4f, 5);
        Engine.Touch(208, 640);
        Run(1);
        Play();
        // 101 damage is more than the full 100 HP, so the climber is dead before the next press.
        Body.SendMessage("Damage", 101);
        ClickAt(-0.4f, 5);
        Run(1);
        Assert.Null(Tagged("Arrow"));
        Assert.Equal(0, Count("Sound: Fire"));
    }

    [Fact]
    public void TheRopeFollowsTheArrowAndAnchorsItToABox()
    {
        Play();
        Hold(0);
        GameObject box = Place(1, -0.4f, 5);
        ClickAt(-0.4f, 5);
        // One second of flight lets the arrow reach the box placed on its path at height 5.
        Run(30);
        GameObject arrow = Tagged("Arrow");
        Strela rope = arrow.GetComponent<Strela>();
        Assert.Same(box.transform, arrow.transform.parent);
        Assert.Null(arrow.GetComponent<Rigidbody2D>());
        Assert.Null(arrow.GetComponent<BoxCollider2D>());
        // The rope should have used between 4 and 10 links to cover that distance.
        Assert.InRange(rope.lastpoints, 4, 10);
        GameObject end = rope.points[rope.lastpoints];
        Assert.Same(box.transform, end.transform.parent);
        Assert.True(end.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Null(end.GetComponent<BoxCollider2D>());
        for (int i = 1; i <= rope.lastpoints; i++)
            Assert.Same(rope.points[i - 1].GetComponent<Rigidbody2D>(), rope.points[i].GetComponent<SpringJoint2D>().connectedBody);
        Assert.All(rope.points.Take(rope.lastpoints + 1), p => Assert.Equal(0.25f, p.GetComponent<SpringJoint2D>().distance));
        Assert.Equal(0, Count("Sound: Whip"));
    }

    [Fact]
    public void OutOfRopeTheArrowWhipsAndFreesTheRopeStart()
    {
        Play();
        Hold(0);
        // A sideways shot at height 0.9 meets nothing, so the rope runs out.
        ClickAt(3, 0.9f);
        Run(1);
        Strela rope = Tagged("Arrow").GetComponent<Strela>();
        Run(90);
        Assert.Null(Tagged("Arrow"));
        Assert.Equal(1, Count("Sound: Whip"));
        // The rope ends with lastpoints at 19, and the first link loses its spring so the rope
        // drops free of the hand.
        Assert.Equal(19, rope.lastpoints);
        Assert.Null(rope.points[0].GetComponent<SpringJoint2D>());
        Assert.NotNull(rope.points[1].GetComponent<SpringJoint2D>());
    }

    [Fact]
    public void AHitLowersHPAndBelowZeroTheClimberDies()
    {
        Play();
        Hold(0);
        Body.SendMessage("Damage", 60);
        // 100 - 60 = 40, and the HP slider mirrors the new value.
        Assert.Equal(40, Body.GetComponent<Player>().HP);
        Assert.Equal(40, Scene.HPSlider.value);
        Assert.Equal(1, Count("Sound: Auch1") + Count("Sound: Auch2"));
        Body.SendMessage("Damage", 40);
        // At exactly 0 HP the climber is still alive; only the next point of damage kills it.
        Run(1);
        Assert.NotNull(Body.GetComponent<Player>());
        Assert.Equal(1, Time.timeScale);
        Assert.All(Climber.transform.GetComponentsInChildren<Rigidbody2D>(), p => Assert.True(p.CompareTag("Element")));
        Body.SendMessage("Damage", 1);
        Run(1);
        Assert.Null(Body.GetComponent<Player>());
        Assert.Empty(Climber.transform.GetComponentsInChildren<HingeJoint2D>());
        Assert.All(Climber.transform.GetComponentsInChildren<Rigidbody2D>(), p => Assert.True(p.CompareTag("PlayerDead")));
        Assert.Equal(1, Count("Sound: Dead"));
        // Death slows the game to 0.2 speed, shows menu 2 and adds one to the saved death count.
        Assert.Equal(0.2f, Time.timeScale);
        Assert.Equal("DEAD!!!", Game.MessageText.text);
        Assert.True(Game.Menu[2].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("CountDead"));
    }

    [Fact]
    public void EveryThirdDeathShowsAnInterstitial()
    {
        for (int death = 1; death <= 3; death++)
        {
            // No ad is shown on the first or second death; the third shows one and resets the
            // count to 0.
            Assert.Equal(0, Count("Interstitial ad shown"));
            Body.SendMessage("Damage", 101);
            Send("null", "Restart", null);
            Run(2);
        }
        Assert.Equal(1, Count("Interstitial ad shown"));
        Assert.Equal(0, PlayerPrefs.GetInt("CountDead"));
    }

    [Fact]
    public void AnObstacleFallingOntoTheClimberHurtsIt()
    {
        Play();
        Hold(0);
        GameObject rock = Place(0, 0, 4);
        // After 25 frames the rock has no physics yet; by frame 35 it has a dynamic body of mass
        // 100 and is falling.
        Run(25);
        Assert.Null(rock.GetComponent<Rigidbody2D>());
        Run(10);
        Assert.False(rock.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(100, rock.GetComponent<Rigidbody2D>().mass);
        Run(20);
        int hp = Body.GetComponent<Player>().HP;
        // One hit takes off 10 to 30 HP, always in steps of 10, with one hurt sound and Blood and
        // Fall effects.
        Assert.InRange(hp, 70, 90);
        Assert.Equal(0, hp % 10);
        Assert.Equal(1, Count("Sound: Auch1") + Count("Sound: Auch2"));
        Assert.Contains(GameObject.FindGameObjectsWithTag("temp2"), o => o.name == "Blood");
        Assert.Contains(GameObject.FindGameObjectsWithTag("temp2"), o => o.name == "Fall");
    }

    [Fact]
    public void AFastObstacleSmashesTempAndStoneObjectsAndDeadPartsButNotBoxesOrSlowly()
    {
        Play();
        Hold(0);
        // The climber is killed first so its parts are tagged PlayerDead and can be smashed.
        Body.SendMessage("Damage", 101);
        GameObject wheel = Place(2, 3, 0), stone = Place(3, 6, 0), box = Place(1, -3, 0);
        foreach (float x in new[] { 0f, 3, 6, -3 })
            Place(0, x, 4);
        GameObject slowTarget = Place(2, 9, 0);
        // This rock falls only 1.6 units instead of 4, too slowly to smash the wheel beneath it.
        Place(0, 9, 1.6f);
        Run(400);
        Assert.False(wheel);
        Assert.False(stone);
        Assert.True(box);
        Assert.True(slowTarget);
        // At least one body part has been knocked off the climber.
        Assert.True(Climber.transform.childCount < 3);
        Assert.True(Count("Sound: Blood1") + Count("Sound: Blood2") > 0);
        Assert.True(Count("Sound: Dest") > 0);
    }

    [Fact]
    public void WheelsSpinAndObstaclesLeftBelowDrop()
    {
        Play();
        Hold(0);
        GameObject wheel = Place(2, 3, 0), box = Place(1, -3, -2);
        Run(2);
        float turn = wheel.transform.rotation.eulerAngles.z;
        Run(1);
        Assert.NotEqual(0, turn);
        // The wheel turns the same angle every frame, so three frames give 1.5 times the turn of
        // two.
        Assert.Equal(turn * 1.5f, wheel.transform.rotation.eulerAngles.z, 3);
        Run(40);
        // The box placed 2 below the climber starts to fall, while the wheel level with it gets no
        // physics.
        Assert.False(box.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Null(wheel.GetComponent<Rigidbody2D>());
    }

    /// <summary>
    /// Collects every spawned obstacle whatever zone it came from.
    /// </summary>
    static GameObject[] Obstacles() { return new[] { "temp", "Box", "Stone" }.SelectMany(GameObject.FindGameObjectsWithTag).ToArray(); }

    [Fact]
    public void ObstaclesSpawnFromTheZonesSetAsTheClimberRises()
    {
        Play();
        Run(100);
        GameObject[] underground = Obstacles();
        Assert.True(underground.Length >= 3);
        Assert.All(underground, o => Assert.Contains(o.name, new[] { "Rock", "Box", "Wheel", "Stone" }));
        Assert.All(underground.Where(o => o.name != "Wheel"), o => Assert.InRange(o.transform.rotation.eulerAngles.z, -30, 30));
        // Spawned obstacles are scaled between 0.7 and 1.3, and may be mirrored on x, which flips
        // its sign.
        Assert.All(underground, o => Assert.InRange(o.transform.localScale.y, 0.7f, 1.3f));
        Assert.All(underground, o => Assert.Equal(o.transform.localScale.y, Math.Abs(o.transform.localScale.x)));
        Send("null", "NextZone", 1);
        Run(100);
        GameObject[] street = Obstacles().Except(underground).ToArray();
        Assert.NotEmpty(street);
        Assert.All(street, o => Assert.Contains(o.name, new[] { "Brick", "Box", "Tire" }));
        Send("null", "NextZone", 2);
        GameObject[] before = Obstacles();
        Run(100);
        // In zone 2 nothing new spawns in 100 frames.
        Assert.Empty(Obstacles().Except(before));
    }

    [Fact]
    public void AZoneBorderSwitchesTheZoneOnceAndGoes()
    {
        // The level's first three children are the zone backdrops.
        GameObject[] backdrops = Enumerable.Range(0, 3).Select(i => Level.transform.GetChild(i).gameObject).ToArray();
        Play();
        Send("null", "NextZone", 2);
        Climber.transform.position = new Vector3(0, 10, 0);
        Run(30);
        // Crossing height 10 switches to the street zone, showing only the middle backdrop.
        Assert.Equal(new[] { false, true, false }, backdrops.Select(b => b.activeSelf));
        Assert.Equal(4, Level.transform.childCount);
        GameObject[] before = Obstacles();
        Run(60);
        // New spawns after the crossing use the street set of obstacles.
        Assert.NotEmpty(Obstacles().Except(before));
        Assert.All(Obstacles().Except(before), o => Assert.Contains(o.name, new[] { "Brick", "Box", "Tire" }));
    }

    [Fact]
    public void ClearKeepsMaxTempTempObjectsAndRemovesTemp2()
    {
        Play();
        Hold(0);
        for (int i = 0; i < 15; i++)
            new GameObject("Debris") { tag = i < 13 ? "temp" : "temp2" };
        Run(140);
        // 140 frames, about 4.7 s, leave all 13 temp objects in place.
        Assert.Equal(13, GameObject.FindGameObjectsWithTag("temp").Length);
        Run(12);
        // By 152 frames, about 5.1 s, the clean-up has cut temp objects to 10 and removed every
        // temp2 object.
        Assert.Equal(10, GameObject.FindGameObjectsWithTag("temp").Length);
        Assert.Empty(GameObject.FindGameObjectsWithTag("temp2"));
    }

    [Fact]
    public void TheCameraAndBackdropsFollowTheClimbersHeight()
    {
        Play();
        Send("null", "NextZone", 2);
        Run(60);
        float height = Climber.transform.position.y;
        // The camera keeps 2 above the climber and the first backdrop stays near its height.
        Assert.Equal(height + 2, Camera.main.transform.position.y, 0.2f);
        Assert.Equal(height, Level.transform.GetChild(0).position.y, 1f);
    }

    [Fact]
    public void TheLiftSpeedsUpEveryFiveSeconds()
    {
        Play();
        Send("null", "NextZone", 2);
        Run(30);
        // After one second at the starting speed the climber has risen about 2 units.
        Assert.Equal(2, Climber.transform.position.y, 0.1f);
        Run(125);
        // 155 frames, just over five seconds, bring the first speed-up to 2.5.
        Assert.Equal(2.5f, Climber.GetComponent<MoveUp>().Speed.y);
        Assert.True(Climber.transform.position.y > 10);
    }

    [Fact]
    public void MusicPlaysTracksInTurnAndSoundsCanBeSwitchedOff()
    {
        // One music track starts with the scene, and a second follows within 301 frames.
        Assert.Equal(1, Count("Sound: Track1") + Count("Sound: Track2"));
        Play();
        Hold(0);
        Run(301);
        Assert.Equal(2, Count("Sound: Track1") + Count("Sound: Track2"));
        Send("Music", "PlaySound", "Whip");
        Assert.Equal(1, Count("Sound: Whip"));
        // Switching sound off makes later sounds silent and disables the level's music source;
        // switching it on starts another track.
        Send("Music", "OnOff", "false");
        Send("Music", "PlaySound", "Whip");
        Assert.Equal(1, Count("Sound: Whip"));
        Assert.False(Level.GetComponent<AudioSource>().enabled);
        Send("Music", "OnOff", "true");
        Assert.Equal(3, Count("Sound: Track1") + Count("Sound: Track2"));
        Assert.True(Level.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void AdsShowAnInterstitialOnRequestOrRemoveThemselves()
    {
        // Show_Full is received by the main camera and prints one interstitial notice.
        Camera.main.SendMessage("Show_Full");
        Assert.Equal(1, Count("Interstitial ad shown"));
        GameObject noAds = new GameObject("NoAds");
        noAds.AddComponent<AdMobPlugin>();
        noAds.AddComponent<AddMob>();
        // One frame later the ad components on the NoAds object have removed themselves.
        Run(1);
        Assert.Null(noAds.GetComponent<AdMobPlugin>());
        Assert.Null(noAds.GetComponent<AddMob>());
    }
}
