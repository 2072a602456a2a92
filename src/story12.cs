/*
 * Shows a short dialogue with player control frozen: any jump, fire or mouse press advances the
 * counter i, which picks the text OnGUI draws. From the last line on, obj glides toward target,
 * and when obj is half a unit below target, gameStart switches on the music and gives control
 * back.
 */
using UnityEngine;

[System.Serializable]
public class story12 : MonoBehaviour {
	
	public GUISkin customSkin;
	public int i;
	public string text;
	public AudioClip soundMusic;
	public bool talkMode;
	public GameObject obj;

	public Transform target;
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth = 0;
	public float m_fScaleHeight = 0;
	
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
		if(talkMode){
			if(Input.GetButtonDown("Jump"))
				i ++;
			if(Input.GetButtonDown("Fire1"))
				i++;
			// Any mouse click counts here, touch or not, and presses of different inputs in the
			// same frame each add one.
			if(Input.GetMouseButtonDown(0))
				i ++;

			if(i == 0)
				text = "总觉得好像我们曾经在这个地方遇见过";
			if(i == 1)
				text = "哦对了，看来我们是乱入到了挑战模式里了";
			if(i == 2)
				text = "我发现这里除了普通关卡外，还有挑战关卡";
			if(i == 3)
				text = "挑战关卡感觉就是之前某个关卡的加强版";
			if(i == 4)
				text = "不过好像难度提高了不少";
			if(i == 5)
				text = "但愿可以顺利通过吧";
			if(i == 6)
				text = "总之我会和你一起努力的！";
			if(i >= 7){
				text = "加油哦！";
				obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
			}
			// gameStart clears talkMode, so while nothing sets it again, this block and this call
			// stop after the first time.
			if(obj.transform.position.y - target.position.y <= -0.5f){
				gameStart();
			}
		}
	}
	
	public virtual void gameStart (){
		talkMode = false;
		GetComponent<AudioSource>().clip = soundMusic;
		GetComponent<AudioSource>().Play();
		playerControls.cancontrol = true;
	}
}
