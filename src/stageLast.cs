/*
 * Shows the final score. Start adds gameConfig.player times 100 to gameConfig.jiongBi and stores
 * the total as the high score through getNewScore. OnGUI draws the breakdown and a leaderboard
 * button while player control is enabled.
 */
using UnityEngine;
using System;
 
[Serializable]
public class stageLast : MonoBehaviour {
public GUISkin customSkin;
public static int totalScore;//总分数
public float m_fScreenWidth = 960;//游戏窗口的宽度
public float m_fScreenHeight = 540;//游戏窗口的高度
public float m_fScaleWidth;
public float m_fScaleHeight;

	public void Start ()
    {	gamecenter start = this.gameObject.GetComponent("gamecenter") as gamecenter;
	    // For example, 3 players and 45 jiongBi give a total of 345.
	    totalScore=gameConfig.player*100 + gameConfig.jiongBi;
		getNewScore ();
    }
public void getNewScore(){
	// The first total is saved as highScore; after that it is written only when beaten.
	if (!PlayerPrefs.HasKey ("highScore")) {//是否有保存的最高分
			PlayerPrefs.SetInt ("highScore", totalScore);
		} else {
			if (totalScore > PlayerPrefs.GetInt ("highScore")) {//判断保存的分数大于之前的分数时
				PlayerPrefs.SetInt ("highScore", totalScore);//保存上一次总分
			}
		}
	}

	public void OnGUI()
		{ if(playerControls.cancontrol){
		GUI.skin = customSkin;
		GUI.skin.label.fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
		GUI.Label(new Rect(100*m_fScaleWidth, 10*m_fScaleHeight,900*m_fScaleWidth,100), "人数 " + gameConfig.player +" X 100 = "+ gameConfig.player * 100+"分" + "  Z币 " + gameConfig.jiongBi + "分");
			GUI.Label(new Rect(100*m_fScaleWidth, 50*m_fScaleHeight,900*m_fScaleWidth,100*m_fScaleHeight), "总分 "+ totalScore+"分");
			
			if(GUI.Button(new Rect(480 * m_fScaleWidth, 150*m_fScaleHeight, 150*m_fScaleWidth, 60*m_fScaleHeight), "排行榜")){
			// The leaderboard opens only for an authenticated local user; otherwise the click does
			// nothing.
			if(Social.localUser.authenticated){
            Social.ShowLeaderboardUI();
			 }
        }
		}
		 // The scale factors are updated after drawing, so each pass uses the values from the
		 // previous one.
		 m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
    m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
      }
	
	public void Update () {
	
	}
}
