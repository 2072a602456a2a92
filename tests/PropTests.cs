/*
 * Tests for the props, each built on a fresh scene by Prop<T>, with its public fields set and then
 * driven by Engine.Frame or Scene.Run, which turns seconds into a rounded count of frames at 60
 * per second. The tests check position, scale, material colour, the sounds played, console output
 * and static flags. Shared statics such as playerconfig.dead and bonusMode.start are turned on for
 * one frame and then cleared. Each Prop call also resets them through Scene.Fresh. Ground builds a
 * groundDis with the player already inside its trigger.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Hazards and props (JOBS 18 to 23).</summary>
public class PropTests
{
    /// <summary>
    /// Every call starts over with Scene.Fresh, so statics and saves are back at their launch
    /// values. The prop comes from Scene.Make, so it already has a Collider, a Renderer and an
    /// AudioSource, which the asserts below read.
    /// </summary>
    static T Prop<T>(float x = 0, float y = 0) where T : MonoBehaviour, new()
    {
        Scene.Fresh();
        var prop = Scene.Make("prop", x, y).AddComponent<T>();
        return prop;
    }

    [Fact]
    public void DisCrashJumpsWhenThePlayerComesCloseAndGoesHomeOnDeathOrBonus()
    {
        // The crash sits at x 10, and the player starts at the origin, 10 units away, so a tenth
        // of a second (6 frames) must leave the crash at rest.
        var crash = Prop<disCrash>(10, 0);
        crash.side = 2;
        crash.chaseTarget = Scene.Make("player").transform;
        Scene.Run(0.1f);
        Assert.Equal(0, crash.transform.position.y);
        // This puts the player 1.5 units to the left of the crash and 15 units up. One frame later
        // the crash is at y 100.
        crash.chaseTarget.position = new Vector3(8.5f, 15, 0);
        Engine.Frame();
        Assert.Equal(100, crash.transform.position.y);
        // The death flag is held for a single frame and then cleared, and the crash is home at y
        // 0.
        playerconfig.dead = true;
        Engine.Frame();
        playerconfig.dead = false;
        Assert.Equal(0, crash.transform.position.y);
        // The same x offset but 25 units up no longer makes it jump.
        crash.chaseTarget.position = new Vector3(8.5f, 25, 0);
        Engine.Frame();
        Assert.Equal(0, crash.transform.position.y);
        crash.chaseTarget.position = new Vector3(10, 0, 0);
        Engine.Frame();
        // The player returns to the crash's spot for a frame, then bonus mode is on for one frame,
        // and the crash is again at y 0.
        bonusMode.start = true;
        Engine.Frame();
        bonusMode.start = false;
        Assert.Equal(0, crash.transform.position.y);
    }

    [Fact]
    public void SpikeDropsAndComesBackEveryRateSeconds()
    {
        var spike = Prop<spike>(0, 3);
        spike.soundClose = new AudioClip { name = "close" };
        // After the first frame the spike is already down at -10 and has played its close clip
        // once.
        Engine.Frame();
        Assert.Equal(-10, spike.transform.position.y);
        Assert.Equal("close", spike.GetComponent<AudioSource>().played[0].name);
        // 2.9 s is 174 frames, and the spike is back at its start of 3. 2.8 s more (168 frames)
        // brings it down again with a second sound.
        Scene.Run(2.9f);
        Assert.Equal(3, spike.transform.position.y);
        Scene.Run(2.8f);
        Assert.Equal(-10, spike.transform.position.y);
        Assert.Equal(2, spike.GetComponent<AudioSource>().played.Count);
    }

    [Fact]
    public void ShortToLongSwingsItsScaleBetweenMaxAndMin()
    {
        var bar = Prop<ShortToLong>();
        // 2.55 s is 153 frames, with the scale near 5. The next 150 frames bring it near 20; both
        // checks allow 0.2 either way.
        Scene.Run(2.55f);
        Assert.Equal(5, bar.transform.localScale.x, 0.2);
        Scene.Run(2.5f);
        Assert.Equal(20, bar.transform.localScale.x, 0.2);
    }

    [Fact]
    public void MusicCubeHoldsMovesHoldsAndReturnsInEitherMode()
    {
        // The same schedule runs for both modes, with mirrored move points. Each pass gets a fresh
        // scene from Prop.
        foreach (var (mode, point) in new[] { (monsterMode.up, 3f), (monsterMode.down, -3f) })
        {
            var cube = Prop<musicCube>();
            cube.mode = mode;
            cube.movePoint = point;
            cube.moveSpeed = 10;
            // The cube is at its point after 24 frames, still there after 30 more, and back at 0
            // after another 30.
            Scene.Run(0.4f);
            Assert.Equal(point, cube.transform.position.y);
            Scene.Run(0.5f);
            Assert.Equal(point, cube.transform.position.y);
            Scene.Run(0.5f);
            Assert.Equal(0, cube.transform.position.y);
        }
    }

    /// <summary>
    /// colorA is 0 for recovering ground and 1 otherwise. All six materials are set, and there is
    /// one frame to start before the player enters, then 60 frames run.
    /// </summary>
    static groundDis Ground(bool recover)
    {
        var ground = Prop<groundDis>();
        ground.recover = recover;
        ground.colorA = recover ? 0 : 1;
        ground.mat = new Material(); ground.mat2 = new Material(); ground.mat3 = new Material();
        ground.mat4 = new Material(); ground.mat5 = new Material(); ground.mat6 = new Material();
        Engine.Frame();
        Scene.Enter(Scene.Make("player", 0, 0, "Player"), ground.gameObject);
        Scene.Run(1);
        return ground;
    }

    [Fact]
    public void GroundFadesUnderThePlayerAndComesBackWhenLeft()
    {
        var ground = Ground(false);
        Assert.True(ground.mat.color.a < 0.1f);
        Assert.True(ground.mat2.color.a < 0.1f);
        Assert.True(ground.mat5.color.a < 0.1f);
        // The exit message is sent both ways to the player made in Ground.
        Scene.Enter(GameObject.Find("player"), ground.gameObject, "OnTriggerExit");
        Scene.Run(1);
        Assert.True(ground.mat.color.a > 1);
    }

    [Fact]
    public void RecoverGroundAppearsUnderThePlayerAndADeathRestoresBothLooks()
    {
        var ground = Ground(true);
        Assert.True(ground.mat3.color.a > 1);
        Assert.True(ground.mat6.color.a > 1);
        // The first death is never cleared here, because the next Ground call runs Scene.Fresh,
        // which resets playerconfig.dead.
        playerconfig.dead = true;
        Engine.Frame();
        Assert.Equal(0, ground.mat4.color.a);
        ground = Ground(false);
        playerconfig.dead = true;
        Engine.Frame();
        playerconfig.dead = false;
        Assert.Equal(1, ground.mat5.color.a);
    }

    [Fact]
    public void TipsSetsTheTextureTilingAndOffset()
    {
        var tips = Prop<tips>();
        tips.tilingX = 2; tips.tilingY = 3; tips.offsetX = 0.5f; tips.offsetY = 0.25f;
        Engine.Frame();
        // This reads the material of the Renderer that Scene.Make added.
        var material = tips.GetComponent<Renderer>().material;
        Assert.Equal(new Vector2(2, 3), material.mainTextureScale);
        Assert.Equal(new Vector2(0.5f, 0.25f), material.mainTextureOffset);
    }

    [Fact]
    public void TestSFollowsItsTargetAtDepthMinus1()
    {
        var follow = Prop<testS>();
        follow.target = Scene.Make("target", 10, 4).transform;
        // After 120 frames the follower matches the target's x and y to within 0.01. Its z is
        // exactly -1.
        Scene.Run(2);
        Assert.Equal(10, follow.transform.position.x, 0.01);
        Assert.Equal(4, follow.transform.position.y, 0.01);
        Assert.Equal(-1, follow.transform.position.z);
    }

    [Fact]
    public void TestMessagePrintsThroughTest01EveryFrame()
    {
        var message = Prop<testMessage>();
        message.gameObject.AddComponent<test01>();
        message.n = 3;
        // Console output goes into a StringWriter and is restored before the assert. 0.05 s is 3
        // frames, so the line is counted three times, as the number of Split pieces minus one.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        Scene.Run(0.05f);
        Console.SetOut(console);
        Assert.Equal(3, output.ToString().Split("test01 play!No.3").Length - 1);
    }

    [Fact]
    public void TestOverQuits()
    {
        Prop<testover>();
        Engine.Frame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void GameStartGivesControlBack()
    {
        Prop<gamestart>();
        // Scene.Fresh leaves cancontrol true, so it is cleared here to show that the frame sets it
        // back.
        playerControls.cancontrol = false;
        Engine.Frame();
        Assert.True(playerControls.cancontrol);
    }
}
