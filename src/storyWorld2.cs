/*
 * Runs a tap-through dialogue when the Player enters this trigger, then flies obj to target, fades
 * the music and loads world2. OnTriggerEnter turns on talkMode and locks player control. Update
 * advances the line index i on input and picks the text. OnGUI draws that text in a label scaled
 * from a 960×540 layout. Once obj comes within 0.5 below target, gameStart fades the screen and
 * loads the next scene after 3 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class storyWorld2 : MonoBehaviour {

	public GUISkin customSkin;
    public int i;
    public string text;
    public AudioClip soundMusic;
    public bool talkMode;
    public GameObject obj;
    public GameObject objTips;
    public Transform target;
    public bool touchTips;

     //object scale
    private float m_fScreenWidth = 960f;
    private float m_fScreenHeight = 540f;
    private float m_fScaleWidth;
    private float m_fScaleHeight;

    private float fireRate=0.2f;
    private float nextFire;
    private float audioValue=1;
    private bool ending;

    public virtual void Start () {
        talkMode = false;
		Component script = gameObject.GetComponent("gameConfig");
	}

    public virtual void OnGUI()
    {
        GUI.skin = customSkin;
        // Sizes use the scale factors computed at the end of the previous OnGUI call, so at 1920
        // wide the font is 60.
        GUI.skin.label.fontSize = (int)(Mathf.Round(30*m_fScaleWidth));
        GUI.skin.button.fontSize = (int)(Mathf.Round(30*m_fScaleWidth));
        //标题字体大小
        if(talkMode)GUI.Label(new Rect(20*m_fScaleWidth, 25*m_fScaleHeight, 930*m_fScaleWidth, 60*m_fScaleHeight), text);

        // 按不同的屏幕分辨率进行计算
        m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
        m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
    }
    public virtual void Update () {
        if(talkMode){
            if(Input.GetButtonDown("Jump"))i++;
            if(Input.GetButtonDown("Fire1"))i++;
            // A touch-driven click advances i and sets touchTips, but it skips the text update on
            // that frame.
            if(Input.GetMouseButtonDown(0)&&Input.touchCount>0){
               touchTips=true;
               i++;
            }else{
                if (i == 0)text="刚才我看到你和那个长的极其奇怪的家伙对战了";
                if(i==1)text="我还在想怎么可以帮助一下你";
                if(i==2)text="结果没想到你比我更有办法啊";
                if(i==3)text="看来我们变成这样也不是说就没有战斗力啊";
                if(i==4)text="突然觉得这副身体好像也是很不错的";
                if(i==5)text="哈哈哈哈你就不要说我就像龙套角色一样的了";
                if(i==6)text="我发现我可以读心哦，就现在你肯定在吐槽我";
                if(i==7)text="说起来之前我看了下，国王被关在第五世界的城堡里";
                if(i==8)text="之前的叫做第一世界，接下来要去的是第二世界吧";
                if(i==9)text="啊？你说为什么我知道的那么清楚啊";
                if(i==10)text="因为刚才我在半空中把这片大地一眼看透了，就是五块大陆哦";
                if(i==11)text="接下来我们继续各自努力吧，我先跳囖";
                // From i 12 on, obj covers 5×deltaTime of its remaining gap each frame, about 8%
                // at 60 fps, so it slows down as it nears target.
                if(i >=12){
                    text="看我飞行！！";
                    obj.transform.position = Vector3.Lerp (obj.transform.position, target.position, Time.deltaTime * 5);

                }
            }

           // Fires once obj is within 0.5 below target. The check runs every frame after that,
           // fading the music; the coroutine starts only the first time.
           if (obj.transform.position.y-target.position.y>-0.5f)
           {
               if(!ending){ ending = true; StartCoroutine(gameStart()); }

                    // audioValue starts at 1 and loses 0.2 every 0.2 s, so the volume reaches 0
                    // after five steps, about one second and well before the 3-second load.
                    if (Time.time > nextFire)
                    {
                        nextFire = Time.time + fireRate;
                        audioValue -= 0.2f;
                        Camera.main.GetComponent<AudioSource>().volume = audioValue;

                    }
           }
       
      
        }
    
    }
    
    
    

    public virtual IEnumerator gameStart()
    {
        Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(3);
        talkMode = false;
        Application.LoadLevel("world2");

    }
    
    public virtual void OnTriggerEnter (Collider other) {
		if(other.tag=="Player"){
            talkMode=true;
            playerControls.cancontrol=false;
        }
	}
    public virtual void Main () {}
}
