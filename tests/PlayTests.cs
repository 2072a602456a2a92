using UnityEngine;
using Xunit;

/// <summary>Playing a stage (JOBS 9 to 17).</summary>
public class PlayTests
{
    /// <summary>
    /// Runs one frame after placing the player so the player's Awake and Start run before the test
    /// gives any input.
    /// </summary>
    static GameObject Stage(float x = 0, float y = 0, string level = "stage1")
    {
        Scene.Fresh(level);
        var player = Scene.Player(x, y);
        Engine.Frame();
        return player;
    }

    /// <summary>
    /// Plays seconds × 60 frames and returns the highest y the player reached; for example, 1.5 s
    /// means 90 frames.
    /// </summary>
    static float Peak(GameObject player, float seconds)
    {
        float peak = 0;
        for (int n = 0; n < seconds * 60; n++)
        {
            Engine.Frame();
            peak = System.Math.Max(peak, player.transform.position.y);
        }
        return peak;
    }

    [Fact]
    public void PlayerWalksJumpsAndLandsAtDepthMinus01()
    {
        var p = Stage();
        Input.SetAxis("Horizontal", 1);
        Scene.Run(1);
        // Walking speed works out to about 1.5 units per second, read to one decimal.
        Assert.Equal(1.5f, p.transform.position.x, 1);
        // The player is placed at depth -0.1 on z even though it was created at 0.
        Assert.Equal(-0.1f, p.transform.position.z);
        Input.Hold("Jump", true);
        Assert.Equal(1.95, Peak(p, 1.5f), 0.05);
        Assert.Equal(0, p.transform.position.y);
        // The jump does not slow the walk: 1 s plus 1.5 s at 1.5 units per second gives 3.75.
        Assert.Equal(3.75f, p.transform.position.x, 1);
        Assert.NotEmpty(p.GetComponent<AudioSource>().played);
        // The stage music is expected to start playing again on the next frame after it is
        // stopped.
        Scene.Music.Stop();
        Engine.Frame();
        Assert.True(Scene.Music.isPlaying);
    }

    [Fact]
    public void RunningJumpIsFasterAReleaseHopsLowerAndTheFallIsCapped()
    {
        var p = Stage();
        Input.SetAxis("Horizontal", 1);
        Input.Hold("Fire1", true);
        Input.Hold("Jump", true);
        Engine.Frame();
        float x = p.transform.position.x;
        Scene.Run(0.5f);
        // With Fire1 held, the player covers about 1 unit in 0.5 s, which is 2 units per second
        // against 1.5 when walking.
        Assert.Equal(1, p.transform.position.x - x, 1);
        Input.Hold("Fire1", false);
        Input.Hold("Jump", false);
        Scene.Run(1);
        Scene.Press("Jump");
        // A one-press jump peaks at about 1.55, lower than the 1.95 reached with Jump held.
        Assert.Equal(1.55, Peak(p, 1.5f), 0.05);
        p = Stage(0, 1000);
        Scene.Run(3);
        float y = p.transform.position.y;
        Engine.Frame();
        // After 3 s of falling from y = 1000, one frame drops 35/60, so the fall speed is capped
        // at 35 units per second.
        Assert.Equal(35 / 60f, y - p.transform.position.y, 3);
    }

    [Fact]
    public void HeadBumpPushesThePlayerDown()
    {
        var p = Stage();
        // Sets the stub controller's ceiling at y = 1, so a jump reports a hit Above.
        p.GetComponent<CharacterController>().ceiling = 1;
        Input.Hold("Jump", true);
        Scene.Run(0.35f);
        Assert.True(p.transform.position.y < 0.5f);
    }

    [Fact]
    public void SpringsThrowThePlayerUp()
    {
        var p = Stage();
        // The stub controller never sends this message, so the test sends it with the hit object
        // itself; "spring" peaks near 7.95 and "spring_low" near 2.83.
        p.SendMessage("OnControllerColliderHit", new ControllerColliderHit(Scene.Make("s", 0, 0, "spring")));
        Assert.Equal(7.95, Peak(p, 2), 0.05);
        p.SendMessage("OnControllerColliderHit", new ControllerColliderHit(Scene.Make("s", 0, 0, "spring_low")));
        Assert.Equal(2.83, Peak(p, 2), 0.05);
    }

    [Fact]
    public void MovingPlatformCarriesThePlayerUntilItLands()
    {
        var p = Stage();
        var land = Scene.Make("land", 0, 0, "moveLand");
        land.AddComponent<moveLand>();
        p.SendMessage("OnControllerColliderHit", new ControllerColliderHit(land));
        Scene.Run(1);
        // moveLand's default velocity of (0, 2, 0) carries the platform 2 units up in 1 s, short
        // of its range of 5, so it has not turned back yet and the player rides at the same
        // height.
        Assert.Equal(2, p.transform.position.y, 1);
        Assert.Equal(land.transform.position.y, p.transform.position.y, 1);
        // Touching any other object ends the carry, and within 1 s the player falls back to the
        // floor.
        p.SendMessage("OnControllerColliderHit", new ControllerColliderHit(Scene.Make("ground")));
        Scene.Run(1);
        Assert.Equal(0, p.transform.position.y);
    }

    static void Finger(float x, TouchPhase phase)
    {
        Input.SetTouches(new Touch { position = new Vector2(x, 100), phase = phase });
        Engine.Frame();
    }

    [Fact]
    public void TouchDragOnTheLeftWalksPastTheDeadZoneAndATapOnTheRightJumps()
    {
        var p = Stage();
        Finger(100, TouchPhase.Began);
        Finger(106, TouchPhase.Moved);
        Scene.Run(0.5f);
        // A 6-pixel drag from where the finger began (100 to 106) stays in the dead zone, while
        // 107 walks.
        Assert.Equal(0, p.transform.position.x);
        Finger(107, TouchPhase.Moved);
        Scene.Run(0.5f);
        Assert.True(p.transform.position.x > 0.7f);
        Finger(107, TouchPhase.Ended);
        Input.SetTouches();
        // A tap at x = 800 lies on the right side of the 960-pixel-wide screen and makes the
        // player jump.
        Finger(800, TouchPhase.Began);
        Finger(800, TouchPhase.Stationary);
        Assert.True(p.transform.position.y > 0);
        Input.SetTouches();
        Scene.Run(2);
        // With canJump cleared, the same tap leaves the player on the floor.
        playerControls.canJump = false;
        Finger(800, TouchPhase.Began);
        Finger(800, TouchPhase.Stationary);
        Assert.Equal(0, p.transform.position.y);
    }

    [Fact]
    public void PauseButtonStopsTimeAndTheNextCallResumes()
    {
        var p = Stage();
        p.GetComponent<playerControls>().pauseUI = Scene.Make("pause");
        // Clicks the pause button at GUI point (900, 48); Time.timeScale becomes 0, the music
        // stops and a copy of pauseUI appears.
        Scene.Click(900, 48);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Scene.Music.isPlaying);
        Assert.NotNull(GameObject.Find("pause(Clone)"));
        // Fire3 undoes all of it: time runs, control and music return and the pause copy is
        // destroyed.
        Scene.Press("Fire3");
        Assert.Equal(1, Time.timeScale);
        Assert.True(playerControls.cancontrol);
        Assert.True(Scene.Music.isPlaying);
        Assert.Null(GameObject.Find("pause(Clone)"));
    }

    [Fact]
    public void ATapOnThePauseButtonPauses()
    {
        var p = Stage();
        p.GetComponent<playerControls>().pauseUI = Scene.Make("pause");
        // GUI.Button flips y, so a touch at 540 - 48 = 492 on the default 540-pixel screen lands
        // on the same button as the click above.
        Input.SetTouches(new Touch { position = new Vector2(900, Screen.height - 48), phase = TouchPhase.Began });
        Engine.Frame();
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void World1HasNoPauseButtonButFire3Pauses()
    {
        var p = Stage(0, 0, "world1");
        p.GetComponent<playerControls>().pauseUI = Scene.Make("pause");
        // In world1 the same click leaves time running, while Fire3 still pauses the game and
        // takes control away.
        Scene.Click(900, 48);
        Assert.Equal(1, Time.timeScale);
        Scene.Press("Fire3");
        Assert.Equal(0, Time.timeScale);
        Assert.False(playerControls.cancontrol);
    }

    [Fact]
    public void PlayerStartsFromTheSaveCollectsDiesAndRespawnsAtTheSavePoint()
    {
        Scene.Fresh();
        // With firstGame false, the player starts from the saved startPointX of 4 instead of where
        // it was placed (9, 9).
        gameConfig.firstGame = false;
        PlayerPrefs.SetInt("startPointX", 4);
        var p = Scene.Player(9, 9);
        Engine.Frame();
        Assert.Equal(4, p.transform.position.x);
        Scene.Enter(p, Scene.Make("coin", 0, 0, "jiongbi"));
        Scene.Enter(p, Scene.Make("1up", 0, 0, "1up"));
        lightapper.lightDark = true;
        var light = Scene.Make("light", 0, 0, "light");
        Scene.Enter(p, light);
        Engine.Frame();
        Assert.Equal(1, gameConfig.jiongBi);
        // A 1up raises lives from the default 2 to 3, the coin adds 1 and is destroyed, and the
        // light clears lightDark and moves to x = 780.
        Assert.Equal(3, gameConfig.player);
        Assert.Null(GameObject.Find("coin"));
        Assert.False(lightapper.lightDark);
        Assert.Equal(780, light.transform.position.x);
        var save = Scene.Make("save", 6, 2, "savepoint");
        Scene.Enter(p, save);
        // Touching a save point retags it "oldsave" and turns it red.
        Assert.Equal("oldsave", save.tag);
        Assert.Equal(new Color(1, 0, 0, 1), save.GetComponent<Renderer>().material.color);
        Scene.Enter(p, Scene.Make("enemy", 0, 0, "enemy"));
        Scene.Run(0.3f);
        // 0.3 s after touching the enemy, the death animation flag is set and control is gone.
        Assert.True(p.GetComponent<Animator>().GetBool("dieDisk"));
        Assert.False(playerControls.cancontrol);
        Scene.Run(1.5f);
        // 1.5 s later the player is back at the save point's x of 6 with one life fewer (3 to 2),
        // has control again and the screen is clear.
        Assert.Equal(6, p.transform.position.x);
        Assert.Equal(2, gameConfig.player);
        Assert.True(playerControls.cancontrol);
        Assert.Equal(0, Scene.Fade);
    }

    [Fact]
    public void TheScreenIsBlackWhenTheDeadPlayerIsMoved()
    {
        Scene.Fresh();
        var p = Scene.Player();
        Engine.Frame();
        Scene.Enter(p, Scene.Make("save", 6, 0, "savepoint"));
        Scene.Enter(p, Scene.Make("enemy", 0, 0, "enemy"));
        // Plays at most 120 frames (2 s) until the player is moved to the save point; the screen
        // must already be fully black at that frame.
        for (int n = 0; n < 120 && p.transform.position.x != 6; n++) Engine.Frame();
        Assert.Equal(6, p.transform.position.x);
        Assert.Equal(1, Scene.Fade);
    }

    [Fact]
    public void LaterLoadsStartAtTheStartPointAndSaveIt()
    {
        // In a level other than stage1, the player keeps its placed position, and that position
        // and the level name are saved as the start point.
        Scene.Fresh("stage5");
        var p = Scene.Player(12.6f, 3.9f);
        Engine.Frame();
        Assert.Equal(12.6f, p.transform.position.x);
        Assert.Equal(13, PlayerPrefs.GetInt("startPointX"));
        Assert.Equal(3, PlayerPrefs.GetInt("startPointY"));
        Assert.Equal("stage5", PlayerPrefs.GetString("startSences"));
    }

    [Fact]
    public void AHitWithHpLeftIsSurvived()
    {
        var p = Stage();
        playerconfig.hp = 1;
        // With hp 1 the bomb hit is absorbed: after 1 s the player has control, lives stay 2,
        // superTime is off and the colour is white again.
        Scene.Enter(p, Scene.Make("bomb", 0, 0, "bomb"));
        Scene.Run(1);
        Assert.True(playerControls.cancontrol);
        Assert.False(playerconfig.superTime);
        Assert.Equal(2, gameConfig.player);
        Assert.Equal(Color.white, p.GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void KillboxAlwaysKillsAndShakesTheCamera()
    {
        var p = Stage();
        playerconfig.hp = 5;
        // A killbox ignores hp 5, sets cameraShake at once, and 1.5 s later lives have dropped
        // from 2 to 1.
        Scene.Enter(p, Scene.Make("pit", 0, 0, "killbox"));
        Assert.True(cameraSmooth2D.cameraShake);
        Scene.Run(1.5f);
        Assert.Equal(1, gameConfig.player);
    }

    [Fact]
    public void StandingInLavaKills()
    {
        var p = Stage();
        // Lava kills on OnTriggerStay, not only on entry.
        Scene.Enter(p, Scene.Make("lava", 0, 0, "yanjiang"), "OnTriggerStay");
        Scene.Run(1.5f);
        Assert.Equal(1, gameConfig.player);
    }

    [Fact]
    public void DeathOnTheLastLifeSpawnsGameOverAndKeepsControlAway()
    {
        var p = Stage();
        p.GetComponent<playerconfig>().gameoverUI = Scene.Make("gameover");
        // Dying with 0 lives leaves -1, spawns the game-over copy and keeps control away.
        gameConfig.player = 0;
        Scene.Enter(p, Scene.Make("boss", 0, 0, "boss"));
        Scene.Run(1.5f);
        Assert.NotNull(GameObject.Find("gameover(Clone)"));
        Assert.Equal(-1, gameConfig.player);
        Assert.False(playerControls.cancontrol);
    }

    [Fact]
    public void ContinueModeAndPlayerControlFalseHandControlOver()
    {
        Stage();
        // playerControlFalse takes control away on the next frame, and continueMode gives it back
        // on the frame after that.
        gameConfig.playerControlFalse = true;
        Engine.Frame();
        Assert.False(playerControls.cancontrol);
        gameConfig.continueMode = true;
        Engine.Frame();
        Assert.True(playerControls.cancontrol);
    }

    /// <summary>
    /// dynamic lets one helper set claerUI and N on both stageOver and stageOverLast; the frame
    /// before Enter starts the goal, and the frame after it runs the goal's reaction.
    /// </summary>
    static GameObject Goal<T>(string level) where T : MonoBehaviour, new()
    {
        var p = Stage(0, 0, level);
        Scene.Music.Play();
        var goal = Scene.Make("goal");
        dynamic over = goal.AddComponent<T>();
        over.claerUI = Scene.Make("clear");
        over.N = 5;
        Engine.Frame();
        Scene.Enter(p, goal);
        Engine.Frame();
        return goal;
    }

    [Fact]
    public void StageClearShowsTheClearUIAndFadesThenSavesTheFirstClearAndLoads()
    {
        // A fresh stages array, because gameConfig's statics outlast earlier tests.
        gameConfig.stages = new int[10];
        var goal = Goal<stageOver>("stage3");
        // stageID is set after the touch but is still read in time, since the clear is recorded
        // about 4 s later.
        goal.GetComponent<stageOver>().stageID = 3;
        Assert.False(playerControls.cancontrol);
        Assert.NotNull(GameObject.Find("clear(Clone)"));
        Scene.Run(3);
        Assert.Equal(1, Scene.Fade);
        Assert.True(Scene.Music.volume < 0.5f);
        Scene.Run(1.1f);
        // The first clear of stage 3 marks stages[2] (stageID - 1), adds a star (0 to 1), spends a
        // power point (10 to 9), saves the stars, and loads level index 5, whose name the stub
        // writes as "5".
        Assert.Equal(1, gameConfig.stages[2]);
        Assert.Equal(1, gameConfig.allStar);
        Assert.Equal(9, gameConfig.powerPoint);
        Assert.Equal(1, PlayerPrefs.GetInt("allStar"));
        Assert.Equal("5", Scene.Level);
    }

    [Fact]
    public void ARepeatClearAddsNothingAndStage7OpensWorld3()
    {
        var goal = Goal<stageOver>("stage7");
        goal.GetComponent<stageOver>().stageID = 7;
        // Stage 7 already marked cleared: the clear adds no star, spends no power point and opens
        // no world.
        gameConfig.stages[6] = 1;
        gameConfig.worldMostNumber = 2;
        Scene.Run(4.1f);
        Assert.Equal(0, gameConfig.allStar);
        Assert.Equal(10, gameConfig.powerPoint);
        Assert.Equal(2, gameConfig.worldMostNumber);
        // A second run, without marking stage 7 cleared beforehand, raises worldMostNumber from 2
        // to 3.
        goal = Goal<stageOver>("stage7");
        goal.GetComponent<stageOver>().stageID = 7;
        gameConfig.worldMostNumber = 2;
        Scene.Run(4.1f);
        Assert.Equal(3, gameConfig.worldMostNumber);
    }

    [Fact]
    public void LastClearWipesTheSaveAndResetsCoinsAndLives()
    {
        PlayerPrefs.SetInt("startPointX", 4);
        // The last stage's clear deletes the saved start point and level, resets coins to 0 and
        // lives to 2, and saves clearGame as 12.
        Goal<stageOverLast>("stage15");
        gameConfig.jiongBi = 40;
        gameConfig.player = 7;
        Scene.Run(4.1f);
        Assert.False(PlayerPrefs.HasKey("startPointX"));
        Assert.False(PlayerPrefs.HasKey("startSences"));
        Assert.Equal(0, gameConfig.jiongBi);
        Assert.Equal(2, gameConfig.player);
        Assert.Equal(12, PlayerPrefs.GetInt("clearGame"));
        Assert.Equal("5", Scene.Level);
    }

    static stageIntro Entrance(int stars)
    {
        Scene.Fresh("world1");
        Scene.Music.Play();
        gameConfig.allStar = stars;
        var intro = Scene.Make("door").AddComponent<stageIntro>();
        // The door needs 2 stars; Entrance(1) gives one star too few and Entrance(2) gives enough.
        intro.getStarNum = 2;
        intro.stageName = "stage2";
        intro.Glight = Scene.Make("light");
        intro.shieldGUI = Scene.Make("shield");
        Scene.Player();
        Engine.Frame();
        return intro;
    }

    [Fact]
    public void EntranceTakesThePlayerInOnFire1()
    {
        var door = Entrance(2).gameObject;
        var p = GameObject.Find("player");
        Scene.Enter(p, door);
        // Fire1 at the door saves the world name, spawns the light, makes the player fully
        // transparent and takes control away; the screen is black after 4 s and stage2 loads 2.1 s
        // later.
        Scene.Press("Fire1");
        Assert.Equal("world1", PlayerPrefs.GetString("woridName"));
        Assert.NotNull(GameObject.Find("light(Clone)"));
        Assert.Equal(0, p.GetComponent<Renderer>().material.color.a);
        Assert.False(playerControls.cancontrol);
        Scene.Run(4);
        Assert.Equal(1, Scene.Fade);
        Assert.True(Scene.Music.volume < 0.9f);
        Scene.Run(2.1f);
        Assert.Equal("stage2", Scene.Level);
    }

    [Fact]
    public void EntranceNeedsStarsAPowerPointAndATouchOnTheRightHalf()
    {
        Entrance(1);
        Engine.Frame();
        // With too few stars the shield copy appears and the door object is destroyed.
        Assert.NotNull(GameObject.Find("shield(Clone)"));
        Assert.Null(GameObject.Find("door"));
        var intro = Entrance(2);
        gameConfig.powerPoint = 0;
        Scene.Enter(GameObject.Find("player"), intro.gameObject);
        // With no power points left, the door does not open.
        Assert.False(intro.canIntro);
        gameConfig.powerPoint = 1;
        Scene.Enter(GameObject.Find("player"), intro.gameObject);
        // A touch at x = 100, on the left half, leaves control with the player; one at x = 800, on
        // the right half, enters the door.
        Input.SetTouches(new Touch { position = new Vector2(100, 100) });
        Engine.Frame();
        Assert.True(playerControls.cancontrol);
        Input.SetTouches(new Touch { position = new Vector2(800, 100) });
        Engine.Frame();
        Assert.False(playerControls.cancontrol);
    }

    [Fact]
    public void TimerCountsDownKillsAtZeroAndRestartsOnDeath()
    {
        Stage();
        var text = Scene.Make("timer").AddComponent<GUIText>();
        // With timeR = 3 the text reads "1" after 1.5 s, "0" and no control after 2.5 s, and one
        // second later the death has cost a life (2 to 1) and the count shows "2".
        text.gameObject.AddComponent<timer>().timeR = 3;
        Scene.Run(1.5f);
        Assert.Equal("1", text.text);
        Scene.Run(1);
        Assert.Equal("0", text.text);
        Assert.False(playerControls.cancontrol);
        Scene.Run(1);
        Assert.Equal(1, gameConfig.player);
        Assert.Equal("2", text.text);
        // Once stageO is set the count stops, so "2" stays shown.
        stageOver.stageO = true;
        Scene.Run(2);
        Assert.Equal("2", text.text);
    }

    [Fact]
    public void SuperValueShowsTheSuperLineOrTheOtherBelowZeroHp()
    {
        Scene.Fresh();
        var text = Scene.Make("super").AddComponent<GUIText>();
        text.gameObject.AddComponent<supervalue>();
        Engine.Frame();
        // Nothing is shown until superTotal is set.
        Assert.Equal("", text.text);
        gameConfig.superTotal = 6;
        playerconfig.hp = 2;
        Engine.Frame();
        Assert.Equal("super mode 开启，下个save点前可以抵抗2次敌人攻击", text.text);
        playerconfig.hp = -1;
        Engine.Frame();
        Assert.Equal("super mode 都会死你真是天才，再多加一次", text.text);
    }

    static void ScoreScreen(int highScore)
    {
        Scene.Fresh("stageLast");
        if (highScore > 0) PlayerPrefs.SetInt("highScore", highScore);
        gameConfig.player = 3;
        gameConfig.jiongBi = 250;
        var score = Scene.Make("score");
        score.AddComponent<gamecenter>();
        score.AddComponent<stageLast>();
        Scene.Run(0.1f);
    }

    [Fact]
    public void ScoreScreenTotalsLivesAndCoinsAndTheLeaderboardNeedsASignIn()
    {
        ScoreScreen(0);
        // Lives 3 × 100 = 300 plus 250 coins gives 550, which is saved when no high score exists.
        Assert.Equal(550, PlayerPrefs.GetInt("highScore"));
        var labels = GUI.drawn.FindAll(d => d.kind == "label").ConvertAll(d => d.text);
        Assert.Equal(new[] { "人数 3 X 100 = 300分  Z币 250分", "总分 550分" }, labels);
        // The leaderboard button does nothing because the Social stub never signs a user in, so
        // the level stays stageLast.
        Scene.Click(500, 170);
        Assert.False(Social.localUser.authenticated);
        Assert.Equal("stageLast", Scene.Level);
    }

    [Fact]
    public void ASavedHighScoreIsOnlyBeaten()
    {
        // A saved 900 is kept, while a saved 100 is replaced by the new 550.
        ScoreScreen(900);
        Assert.Equal(900, PlayerPrefs.GetInt("highScore"));
        ScoreScreen(100);
        Assert.Equal(550, PlayerPrefs.GetInt("highScore"));
    }
}
