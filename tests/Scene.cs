using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game's statics last from test to test as they do from scene to scene.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as a scene holds them and plays frames in the engine stand-in.</summary>
static class Scene
{
    /// <summary>A new launch in the given level: fresh statics and saves, and the main camera.</summary>
    public static GameObject Fresh(string level = "stage1")
    {
        Engine.Reset(level);
        PlayerPrefs.DeleteAll();
        gameConfig.language = "ChineseSimplified";
        gameConfig.pauseMode = gameConfig.continueMode = gameConfig.playerControlFalse = false;
        gameConfig.firstGame = true;
        gameConfig.player = 2;
        gameConfig.jiongBi = gameConfig.superTotal = gameConfig.allStar = 0;
        gameConfig.stages = new int[10];
        gameConfig.powerPoint = 10;
        gameConfig.worldMostNumber = 1;
        playerControls.cancontrol = playerControls.canJump = true;
        playerControls.drag = Vector3.zero;
        playerControls.deadRecover = playerControls.stop = false;
        playerconfig.superTime = playerconfig.dead = playerconfig.preDead = playerconfig.timeover = false;
        playerconfig.hp = 0;
        stageOver.stageO = stageOverLast.stageO = bonusMode.start = moveLand.chk = false;
        storyboss3.talkMode = storystage7.talkMode = fire.start = false;
        cameraSmooth2D.cameraShake = lightapper.lightDark = false;
        enemy_boss2.hp = enemy_boss3.hp = 0;
        var camera = Make("Main Camera", 0, 0, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        camera.AddComponent<cameraFade>();
        return camera;
    }

    public static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        o.AddComponent<Collider>();
        o.AddComponent<Renderer>();
        o.AddComponent<AudioSource>();
        return o;
    }

    /// <summary>The player as a stage holds it, with its start point.</summary>
    public static GameObject Player(float x = 0, float y = 0)
    {
        var p = Make("player", 0, 0, "Player");
        p.AddComponent<CharacterController>();
        p.AddComponent<Animator>();
        p.AddComponent<playerControls>();
        p.AddComponent<playerconfig>().startPoint = Make("startPoint", x, y).transform;
        return p;
    }

    public static void Run(float seconds) => Engine.Frames((int)Math.Round(seconds * 60));

    /// <summary>Holds a button, key or mouse button for one frame (or more), then lets it go for one.</summary>
    public static void Press(string name, int times = 1, int frames = 1)
    {
        for (int n = 0; n < times; n++)
        {
            Input.Hold(name, true);
            Engine.Frames(frames);
            Input.Hold(name, false);
            Engine.Frame();
        }
    }

    /// <summary>Clicks the GUI point (x, y), y running down the screen.</summary>
    public static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, Screen.height - y, 0);
        Press("mouse 0");
    }

    /// <summary>The two colliders meet, as the scene's physics would tell both.</summary>
    public static void Enter(GameObject a, GameObject b, string message = "OnTriggerEnter")
    {
        a.SendMessage(message, b.GetComponent<Collider>());
        b.SendMessage(message, a.GetComponent<Collider>());
    }

    public static string Level => SceneManager.GetActiveScene().name;
    public static string Shown => GUI.drawn.FindLast(d => d.kind == "label")?.text;
    public static float Fade => Camera.main.GetComponent<cameraFade>().alpha;
    public static AudioSource Music => Camera.main.GetComponent<AudioSource>();
}
