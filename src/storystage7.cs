/*
 * Runs a dialogue followed by a race split into timed phases, and zooms the camera between talk
 * and play. Update picks the text from index i and from the death count playerDead. Input advances
 * i only while startTalk is set. gameStart1 hands control back, starts the music and jumps i to
 * 101. After that, phases 101, 201, 301, 401 and 501 show a line whenever talkMode is true at that
 * index, and each gameStart coroutine moves i on. LateUpdate resets the dialogue on death and
 * carries out pause and resume commands posted through musicPlay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class storystage7 : MonoBehaviour {

    public GUISkin customSkin;
    public int i;
    public string text;
    public AudioClip soundMusic;
    /// <summary>
    /// This is static so other scripts can read or set it; while it is true, the dialogue block and
    /// the close-up zoom run.
    /// </summary>
    public static bool talkMode;
    public bool talkSave = true;
    public Transform tarCamera1;
    public Transform tarCamera2;
    /// <summary>
    /// The lerp factor is Time.deltaTime × smoothTime; at 60 fps and 0.01, the size moves about
    /// 0.017% of the gap per frame.
    /// </summary>
    public float smoothTime=0.01f;
    /// <summary>
    /// Incremented on each LateUpdate frame that playerconfig.dead is true; at 3 or more, the
    /// shorter taunting dialogue is used.
    /// </summary>
    public int playerDead;
    public float fireRate=0.2f;
    private float nextFire;
    public float audioValue=1;
    /// <summary>
    /// Command slot for other scripts: 1 pauses this audio and 2 resumes it. LateUpdate clears it
    /// to 0 after acting, so each command runs once.
    /// </summary>
    public static int musicPlay;
    /// <summary>
    /// Gates input advancing i; gameStart1 clears it, so race phases move on only through the
    /// coroutines.
    /// </summary>
    public bool startTalk=true;
    //object scale
    public float m_fScreenWidth = 960f;
    public float m_fScreenHeight = 540f;
    public float m_fScaleWidth;
    public float m_fScaleHeight;

    /// <summary>
    /// Zeroed on every talk frame; gameStart1 plays soundMusic only when it is 0, then raises it.
    /// </summary>
    public int j;


    public virtual void Start () {
        talkMode = true;
		Component script = gameObject.GetComponent("gameConfig");
	}
    public virtual void OnGUI()
    {
        GUI.skin = customSkin;
        // Uses the scale from the previous OnGUI call, so at 960 wide the font stays 30.
        GUI.skin.label.fontSize = (int)(Mathf.Round(30*m_fScaleWidth));
        GUI.skin.button.fontSize = (int)(Mathf.Round(30*m_fScaleWidth));
        //标题字体大小
        if(talkMode)GUI.Label(new Rect(20*m_fScaleWidth, 25*m_fScaleHeight, 930*m_fScaleWidth, 60*m_fScaleHeight), text);

        // 按不同的屏幕分辨率进行计算
        m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
        m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;

    }
    public virtual void LateUpdate()
    {

        // On death the dialogue restarts from i 0 with input enabled again, and the music is
        // stopped and muted.
        if (playerconfig.dead)
        {
            i = 0;
            startTalk = true;
            GetComponent<AudioSource>().Stop();
            playerDead += 1;
            GetComponent<AudioSource>().volume = 0f;
        }
        if (musicPlay == 1)
        {
            GetComponent<AudioSource>().Pause();
            gameConfig.pauseMode = true;
            musicPlay = 0;

        }
        if (musicPlay == 2)
        {
            GetComponent<AudioSource>().Play();
            gameConfig.pauseMode = false;
            GetComponent<AudioSource>().volume = 1;
            musicPlay = 0;

        }
    }

    public virtual void Update () {


        // While i is 100 or below, player and enemy_boss1 control are switched off each frame.
        // gameStart1 turns control on and sets i to 101 in the same step, so this stops
        // reapplying.
        if(i<= 100){

            //播放对话的时候让玩家无法操作
            if(playerControls.cancontrol){
                playerControls.cancontrol=false;
		        enemy_boss1.cancontrol=false;
            }
        }
        if(talkMode){
            if (talkSave)
            {
                j = 0;
                // During talk the camera eases toward size 12 on ipad or 9 elsewhere; on ipad,
                // tarCamera1 is left as it is.
                if (gameConfig.plantform == "ipad") GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 12.0f, Time.deltaTime * smoothTime);
                else
                {
                    GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 9.0f, Time.deltaTime * smoothTime);
                    tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 9.0f, Time.deltaTime * smoothTime);
                }

                if (Input.GetButtonDown("Jump")&&startTalk)i++;
                if (Input.GetButtonDown("Fire1")&&startTalk)i++;

                if (Input.GetMouseButtonDown(0)&&startTalk)i++;

                // Both language branches use the same index logic; only the strings differ.
                if (gameConfig.language == "ChineseTraditional"){

                if(i==0&&playerDead<3){
                    playerControls.cancontrol=false;
		            enemy_boss1.cancontrol=false;

                    text = "喲，你好啊，我是這裡的守關人";}
                if(i==0&&playerDead>=3){
                      playerControls.cancontrol=false;
		              enemy_boss1.cancontrol=false;

                      text="哈哈哈哈，你知道嗎你死了"+playerDead+"次了";}
                if(i==1&&playerDead<3)text="你可以叫我兔君";
                if(i==1&&playerDead>=3)text="放棄就不會死，怎麼就不明白！";

                if(i==2&&playerDead<3)text="聽說你一點戰鬥力都沒有，所以我們換個玩法吧";
                if(i==2&&playerDead>=3)text="好了準備BGM,再繼續對話就開始了！";

                if(i==3&&playerDead<3)text="我們來玩跑酷吧，不過我沒給你裝自動跑動裝置";
                // Setting i to 8 before starting gameStart1 stops this line matching again on the
                // next frame, so only one coroutine starts. For example, with playerDead 3, i goes
                // 0, 1, 2, 3 and then 8.
                if(i==3&&playerDead>=3){i=8; StartCoroutine(gameStart1());}

                if(i==4&&playerDead<3)text="記得手動跑動哦，能超過我就算你贏";
                if(i==5&&playerDead<3)text="順帶不跑是不行的，後面有東西會追你";
                if(i==6&&playerDead<3)text="好了準備BGM,再繼續對話就開始了！順帶這關不能按暫停哦，因為...";
                if(i==7&&playerDead<3){i=8; StartCoroutine(gameStart1()); }

                // This runs every frame while i is 101 and starts a coroutine each time; only the
                // first to finish still sees 101, so i advances once.
                if(i==101){text="你覺得這樣傻跑有意思嗎，所以前方准備跳躍運動！"; StartCoroutine(gameStart2()); }
                if(i==201){text="居然這樣都能過來，看我仍蘿蔔砸死你！";StartCoroutine(gameStart3());}
                if(i==301){text="居然還能挺住，那我要使用超高能絕招了！！";StartCoroutine(gameStart4());}
                if(i==401){text="哈哈哈我贏了，你果然永遠跑不過我！！";StartCoroutine(gameStart5());}
                if(i==501){text="旁白：雖然不太明白，但是兔君不見了呢，那就算過關了吧";
                gameStart6();
                }

                }else{

                    if (i == 0 && playerDead < 3)
                    {
                        playerControls.cancontrol = false;
                        enemy_boss1.cancontrol = false;

                        text = "哟，你好啊，我是这里的守关人";
                    }
                    if (i == 0 && playerDead >= 3)
                    {
                        playerControls.cancontrol = false;
                        enemy_boss1.cancontrol = false;

                        text = "哈哈哈哈，你知道吗你死了" + playerDead + "次了";
                    }
                    if (i == 1 && playerDead < 3) text = "你可以叫我兔君";
                    if (i == 1 && playerDead >= 3) text = "放弃就不会死，怎么就不明白！";

                    if (i == 2 && playerDead < 3) text = "听说你一点战斗力都没有，所以我们换个玩法吧";
                    if (i == 2 && playerDead >= 3) text = "好了准备BGM,再继续对话就开始了！";

                    if (i == 3 && playerDead < 3) text = "我们来玩跑酷吧，不过我没给你装自动跑动装置";
                    if (i == 3 && playerDead >= 3) { i = 8; StartCoroutine(gameStart1()); }

                    if (i == 4 && playerDead < 3) text = "记得手动跑动哦，能超过我就算你赢";
                    if (i == 5 && playerDead < 3) text = "顺带不跑是不行的，后面有东西会追你";
                    if (i == 6 && playerDead < 3) text = "好了准备BGM,再继续对话就开始了！顺带这关不能按暂停哦，因为...";
                    if (i == 7 && playerDead < 3) { i = 8; StartCoroutine(gameStart1()); }

                    if (i == 101) { text = "你觉得这样傻跑有意思吗，所以前方准备跳跃运动！"; StartCoroutine(gameStart2()); }
                    if (i == 201) { text = "居然这样都能过来，看我仍萝卜砸死你！"; StartCoroutine(gameStart3()); }
                    if (i == 301) { text = "居然还能挺住，那我要使用超高能绝招了！！"; StartCoroutine(gameStart4()); }
                    if (i == 401) { text = "哈哈哈我赢了，你果然永远跑不过我！！"; StartCoroutine(gameStart5()); }
                    if (i == 501)
                    {
                        text = "旁白：虽然不太明白，但是兔君不见了呢，那就算过关了吧";
                        gameStart6();
                    }


                }
                


            }

        }

        // Outside talk the view widens toward 14 on ipad or 11 elsewhere. tarCamera1 lerps from
        // this camera's size, so both follow one curve.
        if(!talkMode){

             if (gameConfig.plantform == "ipad")
            {
                GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 14.0f, Time.deltaTime * smoothTime);
                tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 14.0f, Time.deltaTime * smoothTime);
            }
            else
            {
                GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 11.0f, Time.deltaTime * smoothTime);
                tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 11.0f, Time.deltaTime * smoothTime);
            }        

        }


	}

    public virtual IEnumerator gameStart1()
    {
        yield return new WaitForSeconds(0.5f);
        startTalk = false;
        enemy_bomb.moveLife = true;
        talkMode = false;

        
        enemy_boss1.cancontrol=true;
        playerControls.cancontrol=true;
        enemy_boss2.hp=4;
        fire.start=true;
        fire.speed=12;

        // The 8 to 100 range limits the music start and the jump to 101 to a gameStart1 launched
        // from the opening dialogue.
        if (i <= 100 && i >= 8)
        {
            if (j == 0)
            {
                GetComponent<AudioSource>().clip = soundMusic;
                GetComponent<AudioSource>().Play();
                GetComponent<AudioSource>().pitch = 1;
                GetComponent<AudioSource>().volume = 1;
                j++;
            }
            audioValue = 1;
            i = 101;
        }

    }
    public virtual IEnumerator gameStart2()
    {
        yield return new WaitForSeconds(2);
        // The i check ignores duplicate coroutines and any reset from a death during the
        // two-second wait.
        if (i == 101) { talkMode = false; i = 201; }

    }
    public virtual IEnumerator gameStart3()
    {
        yield return new WaitForSeconds(2);
        if (i == 201) { talkMode = false; i = 301; }

    }
    public virtual IEnumerator gameStart4()
    {
        yield return new WaitForSeconds(3);
        if (i == 301) { talkMode = false; i = 401; }

    }
    public virtual IEnumerator gameStart5()
    {
        yield return new WaitForSeconds(5);
        // Unlike the earlier phases, talkMode stays on here, so the 501 line appears on the next
        // frame.
        if (i == 401) { i = 501; }

    }
    public virtual void gameStart6()
    {

    }
    public virtual void audiodown()
    {
        // Starting from audioValue 1, the volume falls 0.2 every fireRate of 0.2 s and reaches 0
        // after five steps, about one second.
        if (Time.time > nextFire)
        {
            nextFire = Time.time + fireRate;
            audioValue -= 0.2f;
            Camera.main.GetComponent<AudioSource>().volume = audioValue;

        }
    }
    public virtual void Main () {}
}
