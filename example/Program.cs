// The host's part: builds the two scenes from the real scripts, wires their fields as the Unity
// editor would, and hands standard input to the stand-in engine's loop.
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;

public static class Program
{
    /// <summary>
    /// The index into this array is the scene build index: Title is scene 0 and World is scene 1.
    /// </summary>
    public static readonly Action[] Scenes = { Title, World };

    static void Main()
    {
        Engine.scenes = Scenes;
        Engine.Load(0);
        // Returns only when standard input ends; each line is one frame, or n frames when it
        // carries *n.
        Engine.Run(Console.In);
    }

    public static void Title()
    {
        Make("title", 0, 0, 0).AddComponent<playthegame>().startmusic = Make("startmusic", 0, 0, 0);
        var body = Make("body", 0, 1, 0);
        var camera = Make("camera", 0, 1.8f, 0, body.transform);
        // The tag together with the Camera component makes this the object Camera.main returns
        // while it is active and enabled.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<mouselook>().playerBody = body.transform;
    }

    public static void World()
    {
        // A 200 by 1 by 200 solid box centred at y -0.5, so its top face lies at y 0, the height
        // that NavMesh sampling and character grounding settle on.
        Box("ground", 0, -0.5f, 0, new Vector3(200, 1, 200));
        var frog = Make("frog", 0, 1, 0);
        frog.tag = "frog";
        var model = Make("frogmodel", 0, 1, 0, frog.transform);
        var camera1 = Make("camera1", 0, 1.8f, 0, frog.transform);
        camera1.tag = "MainCamera";
        var camera2 = Make("camera2", 0, 1.8f, 0, frog.transform);
        var hands = Make("froghands", 0, 1.5f, 0.5f, frog.transform);
        var walking = Make("walking", 0, 1, 0, frog.transform);
        var girl = Make("girl", 8, 1, 3);
        girl.AddComponent<Billboard>();
        var youwin = Make("YOUWIN", 0, 0, 0);

        var controller = frog.AddComponent<FPSController>();
        controller.playerCamera = camera1.AddComponent<Camera>();
        controller.buildingcam = camera2.AddComponent<Camera>();
        controller.frogsound1 = Sound("croak1");
        controller.frogsound2 = Sound("croak2");
        controller.YOUWINN = youwin;
        // Set looks the field up by exact name, so a name the type does not declare makes GetField
        // return null and SetValue then throws.
        Set(controller, "jumpSound", Sound("jump"));
        Set(controller, "footstepsSound", walking.AddComponent<AudioSource>());
        Set(controller, "walkin", walking.AddComponent<Animator>());
        Set(controller, "girl", girl);
        frog.AddComponent<jumpsound>().jumpSound = Sound("hop");

        var clock = frog.AddComponent<timer1>();
        clock.timeText = Make("clock", 0, 0, 0).AddComponent<TMP_Text>();
        clock.youwin = youwin;
        clock.playerfrog = model;
        clock.dedfrog = Make("deadfrog", 0, 0.2f, 0, frog.transform);
        clock.dafrogdieded = Make("deathscreen", 0, 0, 0);
        clock.cam1 = camera1;
        clock.cam2 = camera2;
        clock.froghands = hands;
        clock.walking = walking;

        var build = frog.AddComponent<BuildSystem>();
        build.shootingPoint = camera2.transform;
        build.parent = Make("blocks", 0, 0, 0).transform;
        // Ten unit blocks, block0 to block9, all at the origin, tagged Block and hidden; while
        // hidden they take no part in physics and their scripts get no Awake.
        for (int i = 0; i < 10; i++)
        {
            var block = Box("block" + i, 0, 0, 0, Vector3.one).gameObject;
            block.tag = "Block";
            block.SetActive(false);
            Set(build, "block" + i, block);
        }

        Make("playermanager", 0, 0, 0).AddComponent<playermanager>().player = frog;
        Make("timer", 0, 0, 0).AddComponent<Timer>();
        var counter = Make("bugcounter", 0, 0, 0).AddComponent<collectiblecount>();
        counter.bugz = Make("bugtext", 0, 0, 0).AddComponent<TMP_Text>();
        counter.YOUWIN = youwin;
        var eat = Sound("eat");
        // Point values of the four bugs, 15 in all; bug i sits at x 0, z 4 + 3i, so bug2 is at z
        // 10.
        int[] values = { 5, 4, 3, 3 };
        for (int i = 0; i < values.Length; i++)
        {
            var bug = Trigger<Collectible>("bug" + i, 0, 4 + 3 * i, 1);
            bug.value = values[i];
            bug.YOUWIN = youwin;
            bug.eatSound = eat;
        }

        // Teleport needs the script to declare playur, player and tppoint; here the trigger is a
        // 3-unit box at x 6, z 0 and the destination is (7, 1, 0).
        var talk = Teleport<dialogtrig>("girltrigger", 6, 0, 3, frog, new Vector3(7, 1, 0));
        talk.frog = model;
        talk.girl = girl;
        var hearts = Make("hearts", 12, 2, 0);
        Trigger<hearttrig>("hearttrigger", 12, 0, 2).heartparticles = hearts;
        var dog = Trigger<mkwinteractionz>("dogtrigger", 16, 0, 2);
        dog.woof1 = Sound("woof1");
        dog.woof2 = Sound("woof2");
        dog.woof3 = Sound("woof3");
        dog.mkw = Make("mkw", 16, 2.5f, 0);
        var wander = Make("dog", 22, 0, 6).AddComponent<RandomMovement>();
        wander.gameObject.AddComponent<NavMeshAgent>();
        wander.range = 4;
        wander.centrePoint = Make("dogcentre", 22, 0, 6).transform;

        Teleport<triggg>("teleport", -5, 0, 2, frog, new Vector3(-9, 1, 0));
        var hide = Teleport<diatrig3>("hidetrigger", -13, 0, 2, frog, new Vector3(-17, 1, 0));
        hide.frog = model;
        hide.girl = girl;
        var music = Sound("buildmusic");
        var enter = Teleport<diatrig4>("buildentry", -21, 0, 2, frog, new Vector3(0, 1, -40));
        enter.frog = model;
        enter.girl = girl;
        enter.camera1 = camera1;
        enter.camera2 = camera2;
        enter.froghands = hands;
        enter.minecraftmusic = music;
        // The exit trigger is 30 wide, spanning x -15 to 15 and z -75 to -45, and it returns the
        // frog to (0, 1, -4).
        var leave = Teleport<diatrig2>("buildexit", 0, -60, 30, frog, new Vector3(0, 1, -4));
        leave.frog = model;
        leave.girl = girl;
        leave.camera1 = camera1;
        leave.camera2 = camera2;
        leave.froghands = hands;
        leave.minceraftmusic = music;
        // Reads controller.buildingcam, so it has to come after that field is assigned above;
        // placed earlier it would pass null.
        Make("sign", 3, 1.5f, -36).AddComponent<billboard2>().buildcam = controller.buildingcam;

        // One falling prop per drop height: height 15 gives a unit box centred at (-45, 15.5, 30),
        // whose bottom starts 15 above the ground top.
        foreach (int height in new[] { 1, 5, 15, 25, 50 })
        {
            var prop = Box("prop" + height, height - 60, height + 0.5f, 30, Vector3.one).gameObject;
            prop.AddComponent<Rigidbody>();
            prop.AddComponent<ImpactSound>().audioPlayer = prop.AddComponent<AudioSource>();
            prop.AddComponent<particles>().funny = prop.AddComponent<ParticleSystem>();
        }

        // Hidden last, after every field that points at them is wired; the hiding prints nothing
        // during the build, and their scripts get no Awake until they are shown.
        foreach (var hidden in new[] { camera2, hands, youwin, clock.dedfrog, clock.dafrogdieded, dog.mkw, hearts })
            hidden.SetActive(false);
    }

    /// <summary>
    /// The parent is set before the position, so the given world position is converted into the
    /// parent's space; in the other order, a camera at y 1.8 under a body at y 1 would end up at y
    /// 2.8.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, Transform parent = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// A fresh object at the origin that holds only an AudioSource; a source made once, like eat,
    /// is shared by every script it is given to.
    /// </summary>
    static AudioSource Sound(string name) => Make(name, 0, 0, 0).AddComponent<AudioSource>();

    static BoxCollider Box(string name, float x, float y, float z, Vector3 size)
    {
        var box = Make(name, x, y, z).AddComponent<BoxCollider>();
        box.size = size;
        return box;
    }

    /// <summary>
    /// Height is fixed: centred at y 1 with height 2, the box spans y 0 to 2 above the ground; note
    /// that z comes before size in the arguments.
    /// </summary>
    static T Trigger<T>(string name, float x, float z, float size) where T : Component
    {
        var box = Box(name, x, 1, z, new Vector3(size, 2, size));
        box.isTrigger = true;
        return box.gameObject.AddComponent<T>();
    }

    static T Teleport<T>(string name, float x, float z, float size, GameObject frog, Vector3 to) where T : Component
    {
        var trigger = Trigger<T>(name, x, z, size);
        Set(trigger, "playur", frog);
        Set(trigger, "player", frog.transform);
        Set(trigger, "tppoint", Make(name + "point", to.x, to.y, to.z).transform);
        return trigger;
    }

    // Sets a field by name, public or [SerializeField] private, as Unity's serializer does.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
