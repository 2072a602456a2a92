/*
 * Plays a timed text intro and offers a skip once a high score exists. OnGUI draws the current
 * text scaled from a 960x540 layout, and Update handles the skip input and recomputes the scale
 * factors. The Main coroutine steps through the text, camera fades and object placement before
 * loading the next scene.
 */
using UnityEngine;
using SonicBloom.Koreo;//敲击韵律器插件
using System.Collections;
using System;
 
[Serializable]
public class opGUI : MonoBehaviour {
	public GUISkin customSkin;
	public string text;
	public AudioClip slash;
	public GameObject Obj;
	
	public float m_fScreenWidth = 960;//游戏窗口的宽度
public float m_fScreenHeight = 540;//游戏窗口的高度
public float m_fScaleWidth;
public float m_fScaleHeight;

	

	
	void OnGUI() {
    GUI.skin = customSkin;
	// Font and rect sizes scale with width; for example, a 1920-wide screen gives factor 2 and
	// 60-point text.
	GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
	GUI.skin.button.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
    GUI.Label(new Rect(20*m_fScaleWidth,25*m_fScaleHeight,930*m_fScaleWidth,60*m_fScaleHeight), text);
	}

	public void Update (){
	// Skipping with the h key or a left click works only after a high score has been saved, and it
	// always loads scene index 4.
	if (Input.GetKey("h")&& PlayerPrefs.HasKey("highScore")){
	Application.LoadLevel(4);
    }
	if (Input.GetMouseButtonDown (0) && PlayerPrefs.HasKey("highScore")) {
			Application.LoadLevel (4);
		} 
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	/// <summary>
	/// Each branch runs about 51 seconds: 43 seconds of captions and fades, then a cut with 8 more
	/// seconds before the scene load. The traditional-Chinese branch loads scene 3 and the other
	/// loads scene 4.
	/// </summary>
	public IEnumerator Main () {
	if(gameConfig.language=="ChineseTraditional"){//台湾版
	text = "在一堆高樓大廈下有一座矮房子";
	yield return new WaitForSeconds(10);
	
	Camera.main.SendMessage("fadeOut");
	yield return new WaitForSeconds(1);
	// Obj is moved to y 0 while the screen is faded out, so the change is hidden until fadeIn.
	var a=0;
	var b=Obj.transform.position;
	b.y=a;
	Obj.transform.position=b;
	text = "這裡有一比特喜歡玩遊戲的少年";
	yield return new WaitForSeconds(1);
	Camera.main.SendMessage("fadeIn");
	yield return new WaitForSeconds(5);
	text = "他正在想这款游戏应该是怎样的";
	yield return new WaitForSeconds(5);
	text = "這個遊戲的開場好像讓他有點受不了";
	yield return new WaitForSeconds(5);
	text = "就是為什麼開篇動畫就是這樣的靜止畫面";
	yield return new WaitForSeconds(5);
	text = "而且好像還不允許跳過";
	yield return new WaitForSeconds(5);
	text = "這種枯燥無聊的開始畫面到底有什麼意義啊";
	yield return new WaitForSeconds(6);
	var g=17;
	var j=Obj.transform.position;
	j.y=g;
	Obj.transform.position=j;
	text = "";
	// The cut stops the main camera's music, turns this object's camera background black and plays
	// slash through this object's AudioSource.
	Camera.main.GetComponent<AudioSource>().Stop();
	GetComponent<Camera>().backgroundColor = Color.black;
	GetComponent<AudioSource>().PlayOneShot(slash);
	yield return new WaitForSeconds(3);
	text = "這是發生什麼事情了！";
	yield return new WaitForSeconds(3);
	Camera.main.SendMessage("fadeOut");
	yield return new WaitForSeconds(2);
	Application.LoadLevel(3);
	}else{
	text = "在一堆高楼大厦下有一座矮房子";
	yield return new WaitForSeconds(10);
	Camera.main.SendMessage("fadeOut");
	yield return new WaitForSeconds(1);
	var n=0;
	var w=Obj.transform.position;
	w.y=n;
	Obj.transform.position=w;
	text = "这里有一位喜欢玩游戏的少年";
	yield return new WaitForSeconds(1);
	Camera.main.SendMessage("fadeIn");
	yield return new WaitForSeconds(5);
	text = "他正在想这款游戏应该是怎样的";
	yield return new WaitForSeconds(5);
	text = "这个游戏的开场好像让他有点受不了";
	yield return new WaitForSeconds(5);
	text = "就是为什么开篇动画就是这样的静止画面";
	yield return new WaitForSeconds(5);
	text = "而且好像还不允许跳过";
	yield return new WaitForSeconds(5);
	text = "这种枯燥无聊的开始画面到底有什么意义啊";
	yield return new WaitForSeconds(6);
	var x=17;
	var y=Obj.transform.position;
	y.y=x;
	Obj.transform.position=y;
	text = "";
	Camera.main.GetComponent<AudioSource>().Stop();
	GetComponent<Camera>().backgroundColor = Color.black;
	GetComponent<AudioSource>().PlayOneShot(slash);
	yield return new WaitForSeconds(3);
	text = "这里突然发生什么了！";
	yield return new WaitForSeconds(3);
	Camera.main.SendMessage("fadeOut");
	
	yield return new WaitForSeconds(2);
	Application.LoadLevel(4);
	}
	}
}
