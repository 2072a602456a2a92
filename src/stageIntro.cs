/*
 * Acts as a stage entrance. Start replaces it with shieldGUI when too few stars are collected, and
 * the trigger callbacks track whether the player stands in it. A touch or Fire1 press then runs
 * intoStage, which hides the player and fades out, lets Update lower the music, and loads
 * stageName.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;


using System;
using System.Security;
using SonicBloom.Koreo;
using UnityEngine.SceneManagement;
using System.Runtime;
 
[Serializable]
public class stageIntro : MonoBehaviour {
	
	public bool canIntro;//是否可以开始
	public GameObject Glight;//光源
	public String stageName;
	private bool shieldMode = false;//盾牌模式
	public GameObject shieldGUI;//盾牌界面

	private int GlightNum;//光源
	public int getStarNum;
		
			
			
			
		float audioValue;
		private float nextFire;
		float fireRate = 0.05f;
	private bool closeMusic = false;

		 public void Awake(){
			gameConfig getStar = this.gameObject.GetComponent("gameConfig") as gameConfig;
		
		
		}
	
	public void Start () {
	if(gameConfig.allStar < getStarNum){//判断所有星星数量大于等于该物件可以用的星星数量
	shieldMode = true;
	}
	
	if(shieldMode == true){
			Instantiate(shieldGUI, new Vector2(transform.position.x,transform.position.y), transform.rotation);//激活危机入口提示物件
			Destroy(gameObject);//摧毁自生
		}
	
	}
	void Update () {
			if (Input.touchCount > 0) {//实机触屏控制模式
				Touch touch = Input.GetTouch (0);//单个触碰
				// Only the first touch counts, and only on the right half of the screen.
				if (canIntro == true) {//碰到时
					if (touch.position.x > Screen.width / 2) {
						StartCoroutine (intoStage (stageName));
	
			} 
			}
			
					}

		if (canIntro == true && Input.GetButton("Fire1")) {//编辑器测试按键模式
         StartCoroutine(intoStage(stageName));
        }

		if(closeMusic == true){
				// Volume drops by 0.03 every 0.05 seconds, so 1 - 0.03n reaches 0 after about 34
				// steps, roughly 1.7 seconds into the 3-second wait.
				if (Time.time <= nextFire){
			return;
			}
			nextFire = Time.time + fireRate;
		 audioValue-=0.03f;
		 Camera.main.GetComponent<AudioSource>().volume=(1+audioValue);
		}
    }
	 public void OnTriggerEnter(Collider otherObject) {//检测碰撞
	 // Entry also needs a positive gameConfig.powerPoint; a shielded entrance never arms.
	 if(otherObject.gameObject.tag=="Player"&&shieldMode==false&&gameConfig.powerPoint>0){//碰撞后
	canIntro = true;
	}
	 }

	public void OnTriggerExit(Collider otherObject) {//检测碰撞
	 if(otherObject.gameObject.tag=="Player"){//碰撞后
	canIntro = false;
	}
	 }
    public IEnumerator intoStage(string stagename)//进入关卡
	{
		// Clearing canIntro first stops a held button or touch from starting the coroutine again
		// on later frames.
		canIntro = false;
		PlayerPrefs.SetString("woridName",SceneManager.GetActiveScene().name);//保存关卡所在世界名称
		// GlightNum keeps the light to one instance even if intoStage runs again.
		if(GlightNum==0){
		Instantiate(Glight, new Vector3(GameObject.Find("player").transform.position.x,GameObject.Find("player").transform.position.y,-1), transform.rotation);//激活光源物件
		GlightNum++;
		}
		var a=0;
		var w=GameObject.Find ("player").GetComponent<Renderer>().material.color;
		w.a=a;
		GameObject.Find ("player").GetComponent<Renderer> ().material.color =w;
			playerControls.cancontrol = false;
			yield return new WaitForSeconds(3);//延迟3秒
			Camera.main.SendMessage("fadeOut");
			closeMusic = true;
			yield return new WaitForSeconds(3);//延迟3秒
			Application.LoadLevel(stagename);//读取关卡
	}
}
