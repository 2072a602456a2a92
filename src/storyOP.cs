/*
 * Plays the villain's opening dialogue, then loads the world1 scene instead of starting play here.
 * Jump, fire and touch-clicks advance i. The text choice and obj's glide toward target run only in
 * frames without a touch-click, and loading starts once obj is half a unit below target.
 */
using UnityEngine;

[System.Serializable]
public class storyOP : MonoBehaviour {
	
	public GUISkin customSkin;
	public int i;
	public string text;
	public AudioClip soundMusic;
	public bool talkMode;
	public GameObject obj;
	public GameObject objTips;

	public Transform target;
	public bool touchTips;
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

		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	
	
	public virtual void Update (){
		if(talkMode){
			if(Input.GetButtonDown("Jump"))
				i ++;
			if(Input.GetButtonDown("Fire1"))
				i++;
			// A touch-click both advances i and skips the else branch, so the new line appears on
			// the next frame without a touch-click.
			if(Input.GetMouseButtonDown(0) && Input.touchCount > 0){
				touchTips = true;
				i ++;
			}
			else{
				if(i == 0)
					text = "哈哈哈哈成功啦！";
				if(i == 1)
					text = "我把囧之国的那些英雄们全部变成方块啦！";
				if(i == 2)
					text = "别说用武器了，他们现在就算想从在我们头上踩死我们都不可能！";
				if(i == 3)
					text = "这下他们彻底丧失战斗力了，哈哈哈哈哈";
				if(i >= 4){
					text = "干杯！！！！";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			if(obj.transform.position.y - target.position.y <= -0.5f){
				gameStart();
			}
		}
	}
	
	public virtual void gameStart (){
		// soundMusic and player control are left as they are; only the scene changes.
		talkMode = false;
		Application.LoadLevel("world1");
	}
}
