/*
 * Tests for the opening, the story screens, the talk scripts and the boss talks. Each test starts
 * from Scene.Fresh in a named level and drives input through Scene.Press, Scene.Click and Tap. It
 * then reads the last drawn label through Scene.Shown, along with the camera fade, the music
 * source and the active level name. Talk<T> and Boss<T> set script fields through dynamic, so one
 * helper serves every script type. Drop ends a talk by moving obj below its target. Rounds of talk
 * are started by setting static talkMode flags directly, and the next Fresh clears them again.
 */
using UnityEngine;
using Xunit;

/// <summary>Title, story and boss talks (JOBS 1 to 8).</summary>
public class StoryTests
{
    /// <summary>
    /// Language is set after Fresh, which would otherwise leave it Simplified. The music is started
    /// so the test can see it stop. The boy starts at y 10, and one frame shows the first line.
    /// </summary>
    static opGUI Opening(string language)
    {
        Scene.Fresh("title");
        gameConfig.language = language;
        Scene.Music.Play();
        var op = Scene.Make("op");
        op.AddComponent<Camera>();
        var gui = op.AddComponent<opGUI>();
        gui.Obj = Scene.Make("boy", 0, 10);
        gui.slash = new AudioClip { name = "slash" };
        Engine.Frame();
        return gui;
    }

    [Fact]
    public void OpeningShowsItsLinesOverAbout51SecondsThenLoadsLevel4()
    {
        var gui = Opening("ChineseSimplified");
        Assert.Equal("在一堆高楼大厦下有一座矮房子", Scene.Shown);
        // 11.5 s is 690 frames. By then the second line shows, the fade is full, and the boy has
        // come down to y 0.
        Scene.Run(11.5f);
        Assert.Equal("这里有一位喜欢玩游戏的少年", Scene.Shown);
        Assert.Equal(1, Scene.Fade);
        Assert.Equal(0, gui.Obj.transform.position.y);
        // After 1920 more frames the fade is back to 0, the music has stopped, the slash has
        // played and the background is black.
        Scene.Run(32);
        Assert.Equal(0, Scene.Fade);
        Assert.False(Scene.Music.isPlaying);
        Assert.Equal("slash", gui.GetComponent<AudioSource>().played[0].name);
        Assert.Equal(Color.black, gui.GetComponent<Camera>().backgroundColor);
        Scene.Run(3);
        Assert.Equal("这里突然发生什么了！", Scene.Shown);
        // 4 s later the level is still title, and one more second loads "4", about 51.5 s in all.
        Scene.Run(4);
        Assert.Equal("title", Scene.Level);
        Scene.Run(1);
        Assert.Equal("4", Scene.Level);
    }

    [Fact]
    public void TraditionalOpeningEndsInLevel3()
    {
        Opening("ChineseTraditional");
        Assert.Equal("在一堆高樓大廈下有一座矮房子", Scene.Shown);
        Scene.Run(52);
        Assert.Equal("3", Scene.Level);
    }

    [Fact]
    public void OpeningSkipsWithHOrAClickOnlyOnceAHighScoreIsSaved()
    {
        Opening("ChineseSimplified");
        // Without a saved highScore, neither H nor a click leaves the title. After one is saved, a
        // single H press loads "4". The second pass builds the opening again to test the click.
        Scene.Press("h");
        Scene.Click(10, 10);
        Assert.Equal("title", Scene.Level);
        PlayerPrefs.SetInt("highScore", 1);
        Scene.Press("h");
        Assert.Equal("4", Scene.Level);
        Opening("ChineseSimplified");
        PlayerPrefs.SetInt("highScore", 1);
        Scene.Click(10, 10);
        Assert.Equal("4", Scene.Level);
    }

    [Fact]
    public void StoryTextShowsFourLinesThenLoadsLevel2AndHSkips()
    {
        Scene.Fresh("story");
        // storytext needs a GUIText on its own object, and the test reads that text directly, not
        // through Scene.Shown.
        var text = Scene.Make("text").AddComponent<GUIText>();
        text.gameObject.AddComponent<storytext>();
        Engine.Frame();
        Assert.Equal("欢迎您来到猫里奥版囧之国", text.text);
        Scene.Run(3.2f);
        Assert.Equal("现在还是游戏的测试版", text.text);
        Scene.Run(9);
        Assert.Equal("2", Scene.Level);
        // The second pass checks that H skips straight to level 2.
        Scene.Fresh("story");
        Scene.Make("text").AddComponent<GUIText>().gameObject.AddComponent<storytext>();
        Scene.Press("h");
        Assert.Equal("2", Scene.Level);
    }

    [Fact]
    public void BrFadesOutOnHAndLoadsLevelN2SecondsLater()
    {
        Scene.Fresh("br");
        Scene.Make("br").AddComponent<br>().N = 7;
        Scene.Press("h");
        // 1.5 s after H the fade is full but the level is unchanged. 0.6 s more loads level N.
        Scene.Run(1.5f);
        Assert.Equal(1, Scene.Fade);
        Assert.Equal("br", Scene.Level);
        Scene.Run(0.6f);
        Assert.Equal("7", Scene.Level);
    }

    /// <summary>A talk script on its own object, its obj at the origin and the target below right.</summary>
    static GameObject Talk<T>() where T : MonoBehaviour, new()
    {
        // The single frame lets the script start and draw its first line. obj is at the origin and
        // the target is at (5, -2).
        var talk = Scene.Make("talk");
        dynamic s = talk.AddComponent<T>();
        s.soundMusic = new AudioClip { name = "bgm" };
        s.obj = Scene.Make("obj");
        s.target = Scene.Make("target", 5, -2).transform;
        Engine.Frame();
        return talk;
    }

    /// <summary>obj falls below its target, as its rigidbody would, and the talk sees it.</summary>
    static void Drop()
    {
        // y -3 is below the target's -2.
        GameObject.Find("obj").transform.position = new Vector3(5, -3, 0);
        Engine.Frame();
    }

    static void Tap()
    {
        // One frame with a single touch in its Began phase, then one frame with no touches, so the
        // next tap starts fresh.
        Input.SetTouches(new Touch { phase = TouchPhase.Began });
        Engine.Frame();
        Input.SetTouches();
        Engine.Frame();
    }

    /// <summary>
    /// obj must already have moved right with control still locked. Only Drop hands control back
    /// and starts the talk's own bgm, and no label is left drawn.
    /// </summary>
    static void AssertMovesThenHandsBackControl(GameObject talk)
    {
        Assert.True(GameObject.Find("obj").transform.position.x > 0);
        Assert.False(playerControls.cancontrol);
        Drop();
        Assert.True(playerControls.cancontrol);
        Assert.True(talk.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("bgm", talk.GetComponent<AudioSource>().clip.name);
        Assert.Null(Scene.Shown);
    }

    [Fact]
    public void StoryOpStepsOnJumpFire1AndTapThenLoadsWorld1()
    {
        Scene.Fresh("op");
        Talk<storyOP>();
        Assert.False(playerControls.cancontrol);
        Assert.Equal("哈哈哈哈成功啦！", Scene.Shown);
        Scene.Press("Jump");
        Scene.Press("Fire1");
        Tap();
        Assert.Equal("这下他们彻底丧失战斗力了，哈哈哈哈哈", Scene.Shown);
        Scene.Press("Jump");
        Assert.Equal("干杯！！！！", Scene.Shown);
        Assert.True(GameObject.Find("obj").transform.position.x > 0);
        // For storyOP the drop loads world1 and does not hand control back.
        Drop();
        Assert.Equal("world1", Scene.Level);
    }

    [Fact]
    public void StoryLocksControlThroughItsLinesThenPlaysTheMusic()
    {
        Scene.Fresh();
        var talk = Talk<story>();
        // Fire1 held for 10 frames counts as one step, just as a 1-frame Jump press does.
        Scene.Press("Fire1", 1, 10);
        Scene.Press("Jump", 13);
        Assert.Equal("我们只能分头行动了，感觉你还比我更灵活，因为我只能跳", Scene.Shown);
        Tap();
        Assert.Equal("我先跳了！！哇啊啊啊啊救命啊", Scene.Shown);
        Assert.True(talk.GetComponent<story>().touchTips);
        AssertMovesThenHandsBackControl(talk);
    }

    [Fact]
    public void Story12StepsOnAnyClick()
    {
        Scene.Fresh();
        var talk = Talk<story12>();
        Scene.Click(10, 10);
        Assert.Equal("哦对了，看来我们是乱入到了挑战模式里了", Scene.Shown);
        Scene.Press("Fire1", 1, 10);
        Assert.Equal("我发现这里除了普通关卡外，还有挑战关卡", Scene.Shown);
        Scene.Press("Jump", 5);
        Assert.Equal("加油哦！", Scene.Shown);
        AssertMovesThenHandsBackControl(talk);
    }

    [Fact]
    public void Story15StartsTheLogoAndSpawnsTheTouchHintAfterATap()
    {
        Scene.Fresh();
        var talk = Talk<story15>();
        var s = talk.GetComponent<story15>();
        // logo and objTips are set after the first frame, before any step. After the talk ends,
        // the logo's Animator has start set and a "tips(Clone)" object exists.
        s.logo = Scene.Make("logo").transform;
        s.logo.gameObject.AddComponent<Animator>();
        s.objTips = Scene.Make("tips");
        Tap();
        Scene.Press("Jump", 7);
        Assert.Equal("不过这也没问题，只要我还可以移动，我就一定会去拯救国王！", Scene.Shown);
        Scene.Press("Jump");
        Assert.Equal("看我跳跃！！！！啊啊啊啊啊", Scene.Shown);
        AssertMovesThenHandsBackControl(talk);
        Assert.True(s.logo.GetComponent<Animator>().GetBool("start"));
        Assert.NotNull(GameObject.Find("tips(Clone)"));
    }

    [Fact]
    public void StoryLastSpeaksTraditionalOrSimplified()
    {
        Scene.Fresh("score");
        // The language is set before Talk's first frame, so the opening line is Traditional. The
        // second Fresh returns to Simplified.
        gameConfig.language = "ChineseTraditional";
        var talk = Talk<storyLast>();
        Assert.Equal("這裡就是結算分數的地方了", Scene.Shown);
        Scene.Press("Jump", 2);
        Assert.Equal("祝你好運咯", Scene.Shown);
        AssertMovesThenHandsBackControl(talk);
        Scene.Fresh("score");
        Talk<storyLast>();
        Assert.Equal("这里就是结算分数的地方了", Scene.Shown);
    }

    [Fact]
    public void StoryWorld2OpensOnThePlayerThenFliesAndLoadsWorld2()
    {
        Scene.Fresh("stage8");
        Scene.Music.Play();
        var talk = Scene.Make("talk");
        var s = talk.AddComponent<storyWorld2>();
        s.obj = Scene.Make("obj", 0, -10);
        s.target = Scene.Make("target").transform;
        Engine.Frame();
        Assert.Null(Scene.Shown);
        // Nothing is drawn until the player's trigger enter reaches the talk's object.
        Scene.Enter(Scene.Make("player", 0, 0, "Player"), talk);
        Engine.Frame();
        Assert.False(playerControls.cancontrol);
        Assert.Equal("刚才我看到你和那个长的极其奇怪的家伙对战了", Scene.Shown);
        Scene.Press("Jump", 11);
        Assert.Equal("接下来我们继续各自努力吧，我先跳囖", Scene.Shown);
        Scene.Press("Jump");
        Assert.Equal("看我飞行！！", Scene.Shown);
        // After 90 frames obj has risen, the music is below half volume, the fade is full and the
        // level is unchanged. 150 more frames load world2.
        Scene.Run(1.5f);
        Assert.True(s.obj.transform.position.y > -0.5f);
        Assert.True(Scene.Music.volume < 0.5f);
        Assert.Equal(1, Scene.Fade);
        Assert.Equal("stage8", Scene.Level);
        Scene.Run(2.5f);
        Assert.Equal("world2", Scene.Level);
    }

    /// <summary>A boss talk on the main camera, with a second camera; sizes ease at once.</summary>
    static T Boss<T>(string language) where T : MonoBehaviour, new()
    {
        // The script sits on the main camera made by Fresh. With smoothTime 60, the size checks
        // after a single frame already fall within their tolerance of 2.
        var camera = Scene.Fresh("boss");
        gameConfig.language = language;
        dynamic s = camera.AddComponent<T>();
        s.soundMusic = new AudioClip { name = "boss" };
        s.tarCamera1 = Scene.Make("camera2").transform;
        s.tarCamera1.gameObject.AddComponent<Camera>();
        s.smoothTime = 60;
        Engine.Frame();
        return s;
    }

    /// <summary>
    /// dead stays true for the given number of frames in a row and is cleared once at the end. The
    /// tests count each frame as one death.
    /// </summary>
    static void Die(int times)
    {
        for (int n = 0; n < times; n++)
        {
            playerconfig.dead = true;
            Engine.Frame();
        }
        playerconfig.dead = false;
    }

    [Fact]
    public void Boss3TalksThroughThreeRoundsAndOpensWorld4()
    {
        Boss<storyboss3>("ChineseSimplified");
        // This is set after Boss, so the finale can be seen to raise it to 4.
        gameConfig.worldMostNumber = 3;
        Assert.Equal("哈哈哈哈，我又回来了", Scene.Shown);
        Assert.Equal(9, Camera.main.orthographicSize, 2);
        Assert.False(playerControls.cancontrol);
        Scene.Press("Fire1", 1, 10);
        Assert.Equal("上次我居然不小心跳坑死掉了", Scene.Shown);
        Scene.Press("Jump", 6);
        Scene.Run(1.2f);
        Assert.Equal(3, enemy_boss3.hp);
        Assert.True(Scene.Music.isPlaying);
        Assert.True(playerControls.cancontrol);
        Assert.Equal(11, Camera.main.orthographicSize, 2);
        // Each round is started by setting talkMode directly, and each round lowers enemy_boss3.hp
        // by one: 3, then 2, then 1.
        storyboss3.talkMode = true;
        Scene.Press("Jump");
        Assert.Equal("不过下次我就不会那么傻了", Scene.Shown);
        Assert.True(Scene.Music.volume < 1);
        Scene.Press("Jump");
        Scene.Run(1.2f);
        Assert.Equal(2, enemy_boss3.hp);
        // Two plays show that the music restarted after the second round.
        Assert.Equal(2, Scene.Music.played.Count);
        storyboss3.talkMode = true;
        Scene.Press("Jump", 2);
        Scene.Run(1.2f);
        Assert.Equal(1, enemy_boss3.hp);
        storyboss3.talkMode = true;
        Scene.Press("Jump", 2);
        Assert.Equal("哈哈哈哈哈", Scene.Shown);
        Scene.Run(4.2f);
        Assert.Equal(4, gameConfig.worldMostNumber);
        Assert.Equal(1, gameConfig.stages[9]);
        Assert.Equal(1, gameConfig.allStar);
        Assert.Equal("world4", Scene.Level);
    }

    [Fact]
    public void Boss3FinaleSavesTheStarItGrants()
    {
        var s = Boss<storyboss3>("ChineseSimplified");
        // The coroutine is started directly without any talk. powerPoint ends at 9, one below the
        // 10 set by Fresh.
        s.StartCoroutine(s.gameStart4());
        Scene.Run(4.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("stage9"));
        Assert.Equal(1, PlayerPrefs.GetInt("allStar"));
        Assert.Equal(9, PlayerPrefs.GetInt("powerPoint"));
    }

    [Fact]
    public void Boss3TauntsAfterADeathAndShortensTheTalkAfterThree()
    {
        var s = Boss<storyboss3>("ChineseTraditional");
        Scene.Music.Play();
        Die(3);
        Assert.False(Scene.Music.isPlaying);
        Assert.Equal("笑死我了，刚才你是怎么死的，哈哈哈哈", Scene.Shown);
        Scene.Press("Jump");
        Assert.Equal("哈哈哈哈，這下你過不到我這關了吧！", Scene.Shown);
        Scene.Press("Jump", 2);
        Assert.Equal("接著死吧", Scene.Shown);
        // After the shortened talk, the fight begins with boss hp at 3 and talkMode cleared.
        Scene.Run(0.6f);
        Assert.Equal(3, enemy_boss3.hp);
        Assert.False(storyboss3.talkMode);
    }

    [Fact]
    public void Stage7ChaseTalkStepsThroughItsTaunts()
    {
        Boss<storystage7>("ChineseSimplified");
        Assert.Equal("哟，你好啊，我是这里的守关人", Scene.Shown);
        Scene.Press("Fire1", 1, 10);
        Assert.Equal("你可以叫我兔君", Scene.Shown);
        // Fire1 plus 6 Jumps end the talk. 36 frames later the fire has started, boss2 has 4 hp,
        // the music plays and control is back.
        Scene.Press("Jump", 6);
        Scene.Run(0.6f);
        Assert.True(fire.start);
        Assert.Equal(4, enemy_boss2.hp);
        Assert.True(Scene.Music.isPlaying);
        Assert.True(playerControls.cancontrol);
        // Each round shows its taunt one frame after talkMode is set. The wait, 126, 126, 186 and
        // 306 frames, lets that taunt's timer run out before the next round. After the last wait
        // the narrator's line shows.
        foreach (var (taunt, wait) in new[] { ("你觉得这样傻跑有意思吗，所以前方准备跳跃运动！", 2.1f),
            ("居然这样都能过来，看我仍萝卜砸死你！", 2.1f), ("居然还能挺住，那我要使用超高能绝招了！！", 3.1f),
            ("哈哈哈我赢了，你果然永远跑不过我！！", 5.1f) })
        {
            storystage7.talkMode = true;
            Engine.Frame();
            Assert.Equal(taunt, Scene.Shown);
            Scene.Run(wait);
        }
        Assert.Equal("旁白：虽然不太明白，但是兔君不见了呢，那就算过关了吧", Scene.Shown);
    }

    [Fact]
    public void TapsDuringTheChaseLeaveTheTauntToItsTimer()
    {
        Boss<storystage7>("ChineseSimplified");
        Scene.Press("Jump", 7);
        Scene.Run(0.6f);
        storystage7.talkMode = true;
        Engine.Frame();
        // A click during the taunt does not advance it. The next round showing the second taunt
        // shows that the first ran only on its timer.
        Scene.Click(800, 100);
        Scene.Run(2.1f);
        storystage7.talkMode = true;
        Engine.Frame();
        Assert.Equal("居然这样都能过来，看我仍萝卜砸死你！", Scene.Shown);
    }

    [Fact]
    public void Stage7DeathsRestartTheTalkAndShortenItAfterThree()
    {
        var s = Boss<storystage7>("ChineseTraditional");
        Scene.Press("Jump", 7);
        Scene.Run(0.6f);
        Die(3);
        storystage7.talkMode = true;
        Engine.Frame();
        Assert.False(playerControls.cancontrol);
        Assert.Equal("哈哈哈哈，你知道嗎你死了3次了", Scene.Shown);
        // The flag is cleared first, so its being true later shows that the 3-press talk restarted
        // the fire.
        fire.start = false;
        Scene.Press("Jump", 3);
        Scene.Run(0.6f);
        Assert.True(fire.start);
        // musicPlay 1 pauses the music and sets pauseMode, and 2 resumes the music and clears
        // pauseMode.
        storystage7.musicPlay = 1;
        Engine.Frame();
        Assert.False(Scene.Music.isPlaying);
        Assert.True(gameConfig.pauseMode);
        storystage7.musicPlay = 2;
        Engine.Frame();
        Assert.True(Scene.Music.isPlaying);
        Assert.False(gameConfig.pauseMode);
    }
}
