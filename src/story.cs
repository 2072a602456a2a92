/*
 * Plays an opening dialogue with player control frozen: each jump, fire or touch-click press
 * advances the counter i, Update picks the line for that counter and OnGUI draws it. After the
 * last line obj glides toward target, and once obj is half a unit below target, gameStart plays
 * the level music and returns control.
 */
using UnityEngine;

[System.Serializable]
public class story : MonoBehaviour {
	
	public GUISkin customSkin;
	public int i;
	public string text;
	public AudioClip soundMusic;
	public bool talkMode;
	public GameObject obj;
	public GameObject objTips;

	public Transform target;
	public bool touchTips;
	/// <summary>
	/// Reference resolution. OnGUI divides the screen size by these, so at 1920x1080 both scales
	/// are 2 and the font size is 60.
	/// </summary>
	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth = 0;
	public float m_fScaleHeight = 0;
	
	public virtual void Start (){
		playerControls.cancontrol = false;
		talkMode = true;
		Component tempConfig = gameObject.GetComponent ("gameConfig");
	}
	
	public virtual void OnGUI (){
		GUI.skin = customSkin;
		GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		//gui text
		if(talkMode)
			GUI.Label (new Rect(20 * m_fScaleWidth,25 * m_fScaleHeight,930 * m_fScaleWidth,60 * m_fScaleHeight),text);

		// The scale is updated after drawing, so each label uses the scale from the previous OnGUI
		// call.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	
	
	public virtual void Update (){
		if(talkMode){
			if(Input.GetButtonDown("Jump"))
				i ++;
			if(Input.GetButtonDown("Fire1"))
				i++;
			if(Input.GetMouseButtonDown(0) && Input.touchCount > 0){
				touchTips = true;
				i ++;
			}

			if(i == 0)
				text = "啊，总算找到你了！";
			if(i == 1)
				text = "我发现我们的确是被魔王诅咒了";
			if(i == 2)
				text = "我现在已经是个废物了，我只能跳跃，而且跳的非常高";
			if(i == 3)
				text = "根本控记不聚记几";
			if(i == 4)
				text = "不过你看起来好像还好，除了不能拿武器";
			if(i == 5)
				text = "哦不，我发现你是不是失忆了，而且也不会说话了？";
			if(i == 6)
				text = "因为我发现我一直在自言自语，好像你也不记得之前的事情";
			if(i == 7)
				text = "（方块酱用心灵感应让墨镜酱知道了自己失忆和失语的事实）";
			if(i == 8)
				text = "好吧，我从新介绍下我自己吧，我叫M，我们都是国王的护卫";
			if(i == 9)
				text = "之后国王被俘虏了，我们也被变成了现在这样";
			if(i == 10)
				text = "所以我们现在要去救国王，以及让我们变回原本的样子";
			if(i == 11)
				text = "世界也被分成了一个个区块，我们还得收集灯笼打开结界";
			if(i == 12)
				text = "而且最该死的是，我们现在的这种状态，战斗力甚至连5都没有";
			if(i == 13)
				text = "那些该死的敌人我都不知道怎么消灭他们！好像只能一路躲避过去了";
			if(i == 14)
				text = "我们只能分头行动了，感觉你还比我更灵活，因为我只能跳";
			if(i >= 15){
				text = "我先跳了！！哇啊啊啊啊救命啊";
				// A Lerp factor of deltaTime*5 moves obj about 8% of the remaining distance each
				// frame at 60 fps.
				obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
			}
			// This test does not depend on i, so it ends the talk whenever obj is already 0.5 or
			// more below target.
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
