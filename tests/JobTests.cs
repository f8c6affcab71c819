/*
 * Drives the game's scenes through Engine as xUnit facts. Each test loads a scene with Load, feeds
 * input lines to Engine.Line, and checks positions, sounds, active objects and static counters
 * that it looks up by name. All tests share static state such as collectiblecount.count and the
 * cursor, which is why the assembly attribute turns off parallel test runs. Visit, Heard, Near and
 * Faces wrap the common steps: placing the frog, sampling randomly chosen sounds, and comparing
 * vectors within 0.01.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static GameObject Load(int scene)
    {
        // The bug count is static, so it is reset first; otherwise a previous test's total would
        // leak into this test's win and clock checks.
        collectiblecount.count = 0;
        // The scene list is handed to Engine before Engine.Load is called with an index into it.
        Engine.scenes = Program.Scenes;
        Engine.Load(scene);
        // One empty input line advances the engine once, so every test starts after that first
        // step has run.
        Engine.Line("");
        return Find("frog");
    }

    static GameObject Find(string name) => Engine.Find(name);
    static AudioSource Sound(string name) => Find(name).GetComponent<AudioSource>();
    static Transform Place(string name) => Find(name).transform;
    static void Line(string line) => Engine.Line(line);

    static void Visit(GameObject frog, float x, float z)
    {
        // Height 1 matches the resting height the frog returns to after a jump. The empty line
        // that follows lets any trigger at the new spot react before the caller makes its
        // assertions.
        frog.transform.position = new Vector3(x, 1, z);
        Line("");
    }

    /// <summary>
    /// The tolerance applies to the distance between the two vectors, not to each component
    /// separately.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, $"{actual} is not {expected}");

    // Repeats the action, each time hearing exactly one of the sounds; returns how many were heard.
    static int Heard(string[] sounds, Action action)
    {
        var heard = new HashSet<string>();
        // Thirty tries make a miss unlikely. If one of two sounds were picked uniformly each time,
        // the chance of never hearing one of them is 2 × 0.5^30, about two in a billion.
        for (int i = 0; i < 30; i++)
        {
            // Every source is stopped first, so afterwards isPlaying reflects only what this run
            // of the action started.
            foreach (var s in sounds) Sound(s).Stop();
            action();
            // Fails if no sound plays or if more than one plays at once.
            Assert.Single(sounds, s => Sound(s).isPlaying);
            heard.Add(sounds.First(s => Sound(s).isPlaying));
            Line("");
        }
        return heard.Count;
    }

    // The sprite's facing is the direction with its height dropped.
    static void Faces(Transform sprite, Vector3 direction) => Near(new Vector3(direction.x, 0, direction.z).normalized, sprite.forward);

    [Fact]
    public void ReturnLoadsTheWorldAndHidesTheTitleMusic()
    {
        Load(0);
        var music = Find("startmusic");
        Line("Return");
        Assert.False(music.activeSelf);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Find("frog"));
    }

    [Fact]
    public void TitleMouseTurnsTheBodyAndTiltsTheCameraWithinNinety()
    {
        Load(0);
        // Each mouse unit gives two degrees, and negative MouseY tilts down: -10 becomes an x
        // angle of 20.
        Line("MouseX=10 MouseY=-10");
        Assert.Equal(20, Place("body").rotation.eulerAngles.y, 0.01);
        Assert.Equal(20, Place("camera").localRotation.eulerAngles.x, 0.01);
        // Starting from 20 degrees down, +100 asks for 180 degrees more. A forward.y of 1 shows
        // the pitch is clamped at straight up; the -200 that follows clamps it at straight down.
        Line("MouseY=100");
        Assert.Equal(1, Place("camera").forward.y, 0.001);
        Line("MouseY=-200");
        Assert.Equal(-1, Place("camera").forward.y, 0.001);
    }

    [Fact]
    public void TheFrogWalksAlongItsFacingAndJumpsFromTheGround()
    {
        var frog = Load(1);
        var walking = Find("walking");
        Line("W *10");
        Near(new Vector3(0, 1, 2.4f), frog.transform.position);
        Assert.True(walking.GetComponent<Animator>().enabled && walking.GetComponent<AudioSource>().enabled);
        // Turning with the mouse alone, without a movement key, leaves both the walking animator
        // and its sound off.
        Line("MouseX=45");
        Assert.False(walking.GetComponent<Animator>().enabled || walking.GetComponent<AudioSource>().enabled);
        // MouseX=45 turns the frog 90 degrees, so it faces +x and its right is -z. D *10 then
        // carries it the same 2.4 back to the origin.
        Line("D *10");
        Near(new Vector3(0, 1, 0), frog.transform.position);
        Line("Space W *2");
        Assert.True(Sound("jump").isPlaying);
        Assert.True(frog.transform.position.y > 1.2f);
        Assert.False(walking.GetComponent<AudioSource>().enabled);
        // The long run lets the frog land and settle back at height 1.
        Line("*200");
        Assert.Equal(1, frog.transform.position.y, 0.001);
    }

    [Fact]
    public void MouseTurnsTheFrogAndTiltsBothCamerasWithinFortyFive()
    {
        var frog = Load(1);
        Line("MouseX=45 MouseY=-10");
        Assert.Equal(90, frog.transform.rotation.eulerAngles.y, 0.01);
        Assert.Equal(20, Place("camera1").localRotation.eulerAngles.x, 0.01);
        // The request of 20 + 60 = 80 degrees down is clamped at 45 on both cameras.
        Line("MouseY=-30");
        Assert.Equal(45, Place("camera1").localRotation.eulerAngles.x, 0.01);
        Assert.Equal(45, Place("camera2").localRotation.eulerAngles.x, 0.01);
        // Moving 120 degrees up from 45 down is clamped at 45 up, which eulerAngles reports as
        // 315.
        Line("MouseY=60");
        Assert.Equal(315, Place("camera1").localRotation.eulerAngles.x, 0.01);
        Assert.Equal(315, Place("camera2").localRotation.eulerAngles.x, 0.01);
    }

    [Fact]
    public void LeftShiftFreesTheCursorAndTakesItBack()
    {
        Load(1);
        Line("LeftShift");
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // The empty step in between makes the second LeftShift count as a fresh press.
        Line("");
        Line("LeftShift");
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void QCroaksOneOfTheTwoSounds()
    {
        Load(1);
        Assert.Equal(2, Heard(new[] { "croak1", "croak2" }, () => Line("Q")));
    }

    [Fact]
    public void EHidesTheWinScreen()
    {
        Load(1);
        Find("YOUWIN").SetActive(true);
        Line("E");
        Assert.False(Find("YOUWIN").activeSelf);
    }

    [Fact]
    public void SpaceInTheAirPlaysTheHopButDoesNotJump()
    {
        var frog = Load(1);
        // Lifting the frog to 20 and running one step puts it in the air before Space is pressed.
        frog.transform.position = new Vector3(0, 20, 0);
        Line("");
        Line("Space");
        Assert.True(Sound("hop").isPlaying);
        Assert.False(Sound("jump").isPlaying);
        Assert.True(frog.transform.position.y < 20);
    }

    [Fact]
    public void LeftClickBuildsOnTheGroundThenInTheNeighbouringCell()
    {
        Load(1);
        // A 45-degree downward tilt makes the aim meet the ground ahead of the frog.
        Line("MouseY=-22.5");
        Line("Alpha1");
        Line("Mouse0");
        var first = Find("block1(Clone)");
        Assert.Equal(new Vector3(0, 0, 2), first.transform.position);
        Assert.Equal("Block", first.tag);
        // The first block is renamed, so the next lookup of the clone name can only return the
        // second block.
        first.name = "first";
        Line("");
        Line("Mouse0");
        // The second click hits the first block, and the new block goes into the neighbouring cell
        // nearer the frog, one unit back along z.
        Assert.Equal(new Vector3(0, 0, 1), Place("block1(Clone)").position);
    }

    [Fact]
    public void NoPickOrNoHitBuildsNothing()
    {
        Load(1);
        Line("MouseY=-22.5");
        // This click comes before any block is picked with Alpha1 or Alpha2.
        Line("Mouse0");
        Line("Alpha2");
        // Moving 90 degrees up from 45 down leaves the view 45 degrees up, where the aim hits
        // nothing.
        Line("MouseY=45");
        Line("Mouse0");
        Assert.Null(Find("block1(Clone)"));
        Assert.Null(Find("block2(Clone)"));
    }

    [Fact]
    public void RightClickRemovesABlockButNotTheGround()
    {
        Load(1);
        Line("MouseY=-22.5");
        Line("Alpha1");
        Line("Mouse0");
        Line("Mouse1");
        Assert.Null(Find("block1(Clone)"));
        Line("");
        // The second right click aims at the ground, which must stay active.
        Line("Mouse1");
        Assert.True(Find("ground").activeInHierarchy);
    }

    [Fact]
    public void EatingAllFifteenBugsShowsTheWinScreen()
    {
        Load(1);
        Line("W *60");
        Assert.Equal(15, collectiblecount.count);
        Assert.Equal("bugs eaten: 15/15", Find("bugtext").GetComponent<TMP_Text>().text);
        Assert.Null(Find("bug3"));
        Assert.True(Sound("eat").isPlaying);
        Assert.True(Find("YOUWIN").activeSelf);
    }

    [Fact]
    public void ATotalThatJumpsPastFifteenShowsNothing()
    {
        var frog = Load(1);
        // The bug at (0, 4) raises 14 to 19. The win screen appears only when the total lands
        // exactly on fifteen.
        collectiblecount.count = 14;
        Visit(frog, 0, 4);
        Assert.Equal(19, collectiblecount.count);
        Assert.False(Find("YOUWIN").activeSelf);
    }

    [Fact]
    public void TheClockRunsOnceFifteenAreEatenAndTheFrogDiesAtTwoMinutes()
    {
        var frog = Load(1);
        var text = Find("clock").GetComponent<TMP_Text>();
        var clock = frog.GetComponent<timer1>();
        Line("");
        // Until fifteen bugs are eaten, the clock text is never set.
        Assert.Null(text.text);
        collectiblecount.count = 15;
        Line("*2");
        Assert.Equal("00 : 01", text.text);
        // timeremaining counts upward: setting 59.5 and running one step shows 01 : 00.
        clock.timeremaining = 59.5f;
        Line("");
        Assert.Equal("01 : 00", text.text);
        // The cameras are swapped first, so the test can check that death switches back to
        // camera1.
        Find("camera1").SetActive(false);
        Find("camera2").SetActive(true);
        // One step from 119.99 crosses 120 seconds, which kills the frog.
        clock.timeremaining = 119.99f;
        Line("");
        Assert.False(frog.GetComponent<FPSController>().enabled);
        Assert.True(Find("deadfrog").activeSelf && Find("deathscreen").activeSelf);
        Assert.False(Find("frogmodel").activeSelf);
        Assert.True(Find("camera1").activeSelf);
        Assert.False(Find("camera2").activeSelf);
    }

    [Fact]
    public void TheCountdownStopsAtZero()
    {
        Load(1);
        var timer = Find("timer").GetComponent<Timer>();
        // After enough steps the countdown must rest at exactly 0, not below it, and stop running.
        Line("*520");
        Assert.Equal(0, timer.timeRemaining);
        Assert.False(timer.timerIsRunning);
    }

    [Fact]
    public void SpritesTurnOnlyTheirYawToTheirCameras()
    {
        Load(1);
        Find("girl").SetActive(true);
        Line("MouseX=10 MouseY=-10");
        Faces(Place("girl"), Place("camera1").position - Place("girl").position);
        Faces(Place("sign"), Place("camera2").position - Place("sign").position);
        // In static mode each sprite follows its camera's forward direction instead of the
        // direction toward the camera.
        Find("girl").GetComponent<Billboard>().useStaticBillboard = true;
        Find("sign").GetComponent<billboard2>().useStaticBillboard = true;
        Line("MouseX=10");
        Faces(Place("girl"), Place("camera1").forward);
        Faces(Place("sign"), Place("camera2").forward);
    }

    [Fact]
    public void TheGirlsTriggerHidesTheFrogUntilItLeaves()
    {
        var frog = Load(1);
        Visit(frog, 5, 0);
        Assert.False(Find("frogmodel").activeSelf);
        Assert.True(Find("girl").activeSelf);
        // The girl's trigger also pushes the frog from x = 5 to x = 7.
        Near(new Vector3(7, 1, 0), frog.transform.position);
        Visit(frog, 0, 0);
        Assert.True(Find("frogmodel").activeSelf);
    }

    [Fact]
    public void EnteringTheBuildingAreaSwitchesToTheBuildingCamera()
    {
        var frog = Load(1);
        Find("girl").SetActive(true);
        Visit(frog, -21, 0);
        Assert.True(Find("camera2").activeSelf && Find("froghands").activeSelf);
        Assert.False(Find("camera1").activeSelf || Find("frogmodel").activeSelf || Find("girl").activeSelf);
        // Entering at x = -21 moves the frog to (0, 1, -40), inside the building area.
        Near(new Vector3(0, 1, -40), frog.transform.position);
        Assert.True(Sound("buildmusic").isPlaying);
    }

    [Fact]
    public void LeavingTheBuildingAreaSwitchesBack()
    {
        var frog = Load(1);
        Visit(frog, -21, 0);
        Find("girl").SetActive(true);
        // Leaving at z = -50 moves the frog to (0, 1, -4).
        Visit(frog, 0, -50);
        Assert.True(Find("camera1").activeSelf && Find("frogmodel").activeSelf);
        Assert.False(Find("camera2").activeSelf || Find("froghands").activeSelf || Find("girl").activeSelf);
        Near(new Vector3(0, 1, -4), frog.transform.position);
        Assert.False(Sound("buildmusic").isPlaying);
    }

    [Fact]
    public void TheHidingTriggerHidesTheFrogAndTheGirlAndMovesThePlayer()
    {
        var frog = Load(1);
        Find("girl").SetActive(true);
        Visit(frog, -13, 0);
        Assert.False(Find("frogmodel").activeSelf || Find("girl").activeSelf);
        Near(new Vector3(-17, 1, 0), frog.transform.position);
    }

    [Fact]
    public void TheTeleportMovesThePlayer()
    {
        var frog = Load(1);
        Visit(frog, -5, 0);
        Near(new Vector3(-9, 1, 0), frog.transform.position);
    }

    [Fact]
    public void HeartsShowOnlyWhileTheFrogIsInside()
    {
        var frog = Load(1);
        Visit(frog, 12, 0);
        Assert.True(Find("hearts").activeSelf);
        Visit(frog, 0, 0);
        Assert.False(Find("hearts").activeSelf);
    }

    [Fact]
    public void TheDogWoofsOnceAndShowsMkwWhileTheFrogIsInside()
    {
        var frog = Load(1);
        // Each pass enters and leaves the dog's trigger once. Heard requires exactly one woof per
        // entry, and all three woofs across the thirty passes.
        Assert.Equal(3, Heard(new[] { "woof1", "woof2", "woof3" }, () =>
        {
            Visit(frog, 16, 0);
            Assert.True(Find("mkw").activeSelf);
            Visit(frog, 0, 0);
            Assert.False(Find("mkw").activeSelf);
        }));
    }

    [Fact]
    public void TriggersIgnoreAnObjectNotTaggedFrog()
    {
        var frog = Load(1);
        // Once the tag is changed, each of the triggers visited below must leave both the frog and
        // the scene unchanged.
        frog.tag = "Untagged";
        Visit(frog, 0, 4);
        Assert.NotNull(Find("bug0"));
        Visit(frog, -5, 0);
        Near(new Vector3(-5, 1, 0), frog.transform.position);
        Visit(frog, 12, 0);
        Assert.False(Find("hearts").activeSelf);
        Visit(frog, 16, 0);
        Assert.False(Find("mkw").activeSelf);
    }

    [Fact]
    public void FallingPropsSoundLouderTheHarderTheyHit()
    {
        Load(1);
        Line("*200");
        Assert.False(Sound("prop1").isPlaying);
        // Each listed prop must be playing at its listed volume after the fall, while prop1 stays
        // silent.
        foreach (var (prop, volume) in new[] { ("prop5", 0.2f), ("prop15", 0.5f), ("prop25", 0.8f), ("prop50", 1f) })
        {
            Assert.True(Sound(prop).isPlaying, prop);
            Assert.Equal(volume, Sound(prop).volume);
        }
    }

    [Fact]
    public void ParticlesPlayAboveSixWhereTheSoundStaysSilent()
    {
        Load(1);
        Line("*100");
        var prop = Find("prop1");
        Assert.False(prop.GetComponent<ParticleSystem>().isPlaying);
        // A downward speed of 7 is set directly, so the next step's impact exceeds six.
        prop.GetComponent<Rigidbody>().velocity = new Vector3(0, -7, 0);
        Line("");
        Assert.True(prop.GetComponent<ParticleSystem>().isPlaying);
        Assert.False(prop.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheDogWandersOnTheGroundAroundItsCentre()
    {
        Load(1);
        var dog = Place("dog");
        Line("*200");
        var first = dog.position;
        Line("*200");
        Assert.NotEqual(first, dog.position);
        Assert.Equal(0, dog.position.y, 0.001);
        // The dog stays at ground height and within 5 units of dogcentre.
        Assert.True((dog.position - Place("dogcentre").position).magnitude <= 5);
    }

    [Fact]
    public void ThePlayerManagerFindsTheFrog()
    {
        var frog = Load(1);
        // The check is on the same reference, not merely an equal object.
        Assert.Same(frog, playermanager.instance.player);
    }
}
