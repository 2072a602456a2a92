/*
 * Runs an intro dialogue gated by both talkMode and talkSave, advancing i on each jump, fire or
 * click press and drawing the chosen line in OnGUI. After the last line obj glides toward target.
 * When obj is half a unit below target, gameStart plays the music, returns control and sets the
 * logo Animator's start flag, and it spawns objTips here if a touch-click was seen.
 */
using UnityEngine;

[System.Serializable]
public class story15 : MonoBehaviour {
	
	public GUISkin customSkin;
	public int i;
	public string text;
	public AudioClip soundMusic;
	public bool talkMode;
	/// <summary>
	/// Clearing this freezes the dialogue and the glide without calling gameStart.
	/// </summary>
	public bool talkSave = true;
	public GameObject obj;

	public Transform target;
	public Transform logo;
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth = 0;
	public float m_fScaleHeight = 0;

	public bool touchTips;
	public GameObject	objTips;
	public virtual void Start (){
		playerControls.cancontrol = false;
		talkMode = true;
	}
	
	public virtual void OnGUI (){
		GUI.skin = customSkin;
		GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		//gui text
		if(talkMode)
			GUI.Label (new Rect(20 * m_fScaleWidth,25 * m_fScaleHeight,930 * m_fScaleWidth,60 * m_fScaleHeight),text);

		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	
	
	public virtual void Update (){
		// This is checked before the talk test, so a touch-click counts even after the talk ends;
		// only gameStart reads the flag.
		if(Input.GetMouseButtonDown(0) && Input.touchCount > 0)
			touchTips = true;
		if(talkMode && talkSave){
			if(Input.GetButtonDown("Jump"))
				i ++;
			if(Input.GetButtonDown("Fire1"))
				i++;
			if(Input.GetMouseButtonDown(0))
				i ++;

			if(i == 0)
				text = "让我们再次举起这把勇者之剑拯救国王吧！【点屏幕继续】";
			if(i == 1)
				text = "诶....？？？怎么突然？？";
			if(i == 2)
				text = "你怎么突突突突然变成白色方块了？";
			if(i == 3)
				text = "哦不！我发现我也...变成方块脸了！这是为什么啊！";
			if(i == 4)
				text = "（方块酱好像并不记得之前发生过什么事）";
			if(i == 5)
				text = "难道这是敌人的魔法！？";
			if(i == 6)
				text = "不过就算是这样，我依然也可以用这把剑...";
			if(i == 7)
				text = "不对，我的手呢?我连手都没有了该怎么举剑啊！";
			if(i == 8)
				text = "不过这也没问题，只要我还可以移动，我就一定会去拯救国王！";
			if(i >= 9){
				text = "看我跳跃！！！！啊啊啊啊啊";
				// With a factor of deltaTime*5, obj covers about 8% of the remaining gap each
				// frame at 60 fps.
				obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
			}
			if(obj.transform.position.y - target.position.y <= -0.5f){
				gameStart();
			}
			if(!talkSave){
				gameStart();
				Destroy(target);
			}
		}
	}
	
	public virtual void gameStart (){
		talkMode = false;
		GetComponent<AudioSource>().clip = soundMusic;
		GetComponent<AudioSource>().Play();
		playerControls.cancontrol = true;
		logo.GetComponent<Animator>().SetBool("start",true);
		if(touchTips)
			Instantiate(objTips, transform.position, transform.rotation);
	}
}
