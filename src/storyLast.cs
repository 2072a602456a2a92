/*
 * Shows a three-line dialogue before the score screen, in traditional or simplified Chinese as
 * chosen by gameConfig.language each frame. Jump, fire and mouse presses advance i. From the third
 * line on, obj glides toward target, and once obj is half a unit below target, gameStart plays the
 * music and restores player control.
 */
using UnityEngine;

[System.Serializable]
public class storyLast : MonoBehaviour {
	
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

		// The scale is the screen size over 960x540; at 1280x720 both scales are about 1.33, so
		// fonts are size 40.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	
	
	public virtual void Update (){
		if(talkMode){
			if(Input.GetButtonDown("Jump"))
				i ++;
			if(Input.GetButtonDown("Fire1"))
				i++;
			if(Input.GetMouseButtonDown(0))
				i ++;
			// Any language value other than this exact string falls through to the simplified
			// lines.
			if(gameConfig.language == "ChineseTraditional"){
				if(i == 0)
					text = "這裡就是結算分數的地方了";
				if(i == 1)
					text = "接下來就來看看分數吧";
				if(i >= 2){
					text = "祝你好運咯";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
			else{
				if(i == 0)
					text = "这里就是结算分数的地方了";
				if(i == 1)
					text = "接下来就来看看分数吧";
				if(i >= 2){
					text = "祝你好运咯";
					obj.transform.position = Vector3.Lerp(obj.transform.position,target.position,Time.deltaTime * 5);
				}
			}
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
