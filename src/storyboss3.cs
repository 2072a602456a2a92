using UnityEngine;
using System.Collections;

[System.Serializable]
public class storyboss3 : MonoBehaviour {
	
	public GUISkin customSkin;
	public int i;
	public string text;
	public AudioClip soundMusic;
	/// <summary>
	/// Static, so every instance and other classes share the flag. The rounds clear it, and
	/// Update's talk block runs only while it and talkSave are both true.
	/// </summary>
	public static bool talkMode;
	public bool talkSave = true;

	public Transform tarCamera1;
	public Transform tarCamera2;
	/// <summary>
	/// This is the Lerp factor scale: 0.01 at 60 fps gives a factor near 0.00017, so each frame
	/// closes under 0.02% of the gap.
	/// </summary>
	public float smoothTime = 0.01f;
	public int playerDead;
	public float fireRate = 0.2f;
	private float nextFire = 0.0f;
	public float audioValue = 1.0f;

	public float m_fScreenWidth = 960;
	public float m_fScreenHeight = 540;
	public float m_fScaleWidth = 0;
	public float m_fScaleHeight = 0;
	/// <summary>
	/// Music-restart guard for the round coroutines: Update zeroes it on each talk frame, and
	/// gameStart1 bumps it after starting the music.
	/// </summary>
	public int j = 0;
	
	public virtual void Start (){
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
	
	public virtual void LateUpdate(){
		// playerconfig clears dead on its next Update, so this runs once a death. It jumps to the
		// taunt at 500 if talking, otherwise it restarts the intro at 0.
		if(playerconfig.dead){
			if(talkMode)
				i = 500;
			else
				i = 0;
			GetComponent<AudioSource>().Stop();
			// Three or more deaths switch the intro to its short path and the 101 and 102 lines to
			// their alternates.
			playerDead ++;
			GetComponent<AudioSource>().volume = 0;
		}
	}

	public virtual void Update (){
		if(talkMode && talkSave){
			playerControls.cancontrol = false;
			enemy_boss1.cancontrol = false;
			j = 0;

			// gameConfig.plantform picks the talk zoom: size 12 when it is "ipad", 9 otherwise.
			// After the talk the sizes are 14 and 11.
			if(gameConfig.plantform == "ipad"){
				GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 12, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 12, Time.deltaTime * smoothTime);
			}
			else{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 9, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(tarCamera1.GetComponent<Camera>().orthographicSize, 9, Time.deltaTime * smoothTime);
			}

			if(Input.GetButtonDown("Jump"))
				i ++;
			if(Input.GetButtonDown("Fire1"))
				i++;
			if(Input.GetMouseButtonDown(0))
				i ++;
			if(gameConfig.language == "ChineseTraditional"){
				if(i == 0 && playerDead < 3)
					text = "哈哈哈哈，我又回来了";
				if(i == 0 && playerDead >= 3)
					text = "哈哈哈哈，這下你過不到我這關了吧！";
				if(i == 1 && playerDead < 3)
					text = "上次我居然不小心跳坑死掉了";
				if(i == 1 && playerDead >= 3)
					text = "我才不會像上次那麼傻告訴你怎麼打敗我呢";
				if(i == 2 && playerDead < 3)
					text = "所以這次我决定飛行了";
				if(i == 2 && playerDead >= 3){
					text = "接著死吧";
					i = 8;
					StartCoroutine(gameStart1());
				}
				if(i == 3 && playerDead < 3)
					text = "這下你就沒辦法讓我掉下去了吧";
				if(i == 4 && playerDead < 3)
					text = "這次你肯定過不到我這關了";
				if(i == 5 && playerDead < 3)
					text = "我决定用炸彈炸死你";
				if(i == 6 && playerDead < 3)
					text = "開始吧";
				// Any input that pushes i past 7 in one frame misses this start. Each start moves i
				// past its line, so the round starts once while the coroutine waits.
				if(i == 7){
					i = 8;
					StartCoroutine(gameStart1());
				}
					
				if(i == 101 && playerDead < 3){
					// audiodown runs each frame while i is 101, but its timer allows one 0.2 drop
					// per fireRate, so the volume falls from 1 to 0 in about a second.
					audiodown();
					text = "不得了！我居然炸到自己了";
				}
				if(i == 101 && playerDead >= 3){
					audiodown();
					text = "糟了！你居然研究出打败我的方法了吗";
				}
				if(i == 102 && playerDead < 3){
					audiodown();
					text = "不过下次我就不会那么傻了";
				}
				if(i == 102 && playerDead >= 3){
					audiodown();
					text = "不过接下来没有那么容易了";
				}
				if(i == 103){
					text = "再来！";
					// Moving i to 104, which has no line, starts gameStart2 once and keeps this
					// text shown until the coroutine sets i to 201.
					i = 104;
				    StartCoroutine(gameStart2());
				}
					
				if(i == 201 && playerDead < 3){
					audiodown();
					text = "你当我是傻子吗，每次都被自己的炸弹炸死";
				}
				if(i == 201 && playerDead >= 3){
					audiodown();
					text = "你当我是傻子吗，每次都被自己的炸弹炸死";
				}
				if(i == 202){
					audiodown();
					text = "接下来我不会那么傻了！";
				}
				if(i == 203){
					audiodown();
					text = "准备受死吧！";
					i = 204;
					StartCoroutine(gameStart3());
				}
					
				if(i == 301){
					audiodown();
					text = "好吧，我真的是傻子";
				}
				if(i == 302){	
					audiodown();
					text = "不过接下来的考验你肯定是无法通过的";
				}
				if(i == 303){
					audiodown();
					text = "哈哈哈哈哈";
					i = 304;
					StartCoroutine(gameStart4());
				}
				// The music keeps fading while gameStart4 waits to load world4.
				if(i == 304)
					audiodown();

				// A death during the talk lands here; the next press makes 501, which restarts the
				// intro at 0.
				if(i == 500)
					text = "笑死我了，刚才你是怎么死的，哈哈哈哈";
				if(i == 501)
					i = 0;
			}
			else{
				if(i == 0 && playerDead < 3)
					text = "哈哈哈哈，我又回来了";
				if(i == 0 && playerDead >= 3)
					text = "哈哈哈哈，这下你过不到我这关了吧！";
				if(i == 1 && playerDead < 3)
					text = "上次我居然不小心跳坑死掉了";
				if(i == 1 && playerDead >= 3)
					text = "我才不会像上次那么傻告诉你怎么打败我呢";
				if(i == 2 && playerDead < 3)
					text = "所以这次我决定飞行了";
				if(i == 2 && playerDead >= 3){
					text = "接着死吧";
					i = 8;
					StartCoroutine(gameStart1());
				}
				if(i == 3 && playerDead < 3)
					text = "这下你就没办法让我掉下去了吧";
				if(i == 4 && playerDead < 3)
					text = "这次你肯定过不到我这关了";
				if(i == 5 && playerDead < 3)
					text = "我决定用炸弹炸死你";
				if(i == 6 && playerDead < 3)
					text = "开始吧";
				if(i == 7){
					i = 8;
					StartCoroutine(gameStart1());
				}
					
				if(i == 101 && playerDead < 3){
					audiodown();
					text = "不得了！我居然炸到自己了";
				}
				if(i == 101 && playerDead >= 3){
					audiodown();
					text = "糟了！你居然研究出打败我的方法了吗";
				}
				if(i == 102 && playerDead < 3){
					audiodown();
					text = "不过下次我就不会那么傻了";
				}
				if(i == 102 && playerDead >= 3){
					audiodown();
					text = "不过接下来没有那么容易了";
				}
				if(i == 103){
					text = "再来！";
					i = 104;
				    StartCoroutine(gameStart2());
				}
					
				if(i == 201 && playerDead < 3){
					audiodown();
					text = "你当我是傻子吗，每次都被自己的炸弹炸死";
				}
				if(i == 201 && playerDead >= 3){
					audiodown();
					text = "你当我是傻子吗，每次都被自己的炸弹炸死";
				}
				if(i == 202){
					audiodown();
					text = "接下来我不会那么傻了！";
				}
				if(i == 203){
					audiodown();
					text = "准备受死吧！";
					i = 204;
					StartCoroutine(gameStart3());
				}
					
				if(i == 301){
					audiodown();
					text = "好吧，我真的是傻子";
				}
				if(i == 302){	
					audiodown();
					text = "不过接下来的考验你肯定是无法通过的";
				}
				if(i == 303){
					audiodown();
					text = "哈哈哈哈哈";
					i = 304;
					StartCoroutine(gameStart4());
				}
				if(i == 304)
					audiodown();

				if(i == 500)
					text = "笑死我了，刚才你是怎么死的，哈哈哈哈";
				if(i == 501)
					i = 0;
			}
		}

		if(!talkMode){
			if(gameConfig.plantform == "ipad"){
				GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 14, Time.deltaTime * smoothTime);
				// tarCamera1 is lerped from this camera's already updated size, so it ends up
				// matching this camera rather than easing from its own size.
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 14, Time.deltaTime * smoothTime);
			}
			else{
				GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 11, Time.deltaTime * smoothTime);
				tarCamera1.GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 11, Time.deltaTime * smoothTime);
			}
		}
	}
	
	public virtual IEnumerator gameStart1 () {
		// Unless talkMode changes during the wait, Update keeps zeroing j, so the music branch
		// below runs.
		yield return new WaitForSeconds (0.5f);
		i = 101;
		talkMode = false;
		enemy_boss3.cancontrol = true;
		enemy_boss3.hp = 3;
		GetComponent<AudioSource>().clip = soundMusic;
		// j becomes 1 here, so a second gameStart1 before the next talk frame does not restart the
		// music.
		if(j == 0){
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().pitch = 1;
			GetComponent<AudioSource>().volume = 1;
			audioValue = 1;
			j ++;
		}
		playerControls.cancontrol = true;
	}
	
	public virtual IEnumerator gameStart2 () {
		yield return new WaitForSeconds (0.5f);
		i = 201;
		talkMode = false;
		enemy_boss3.cancontrol = true;
		enemy_boss3.hp = 2;
		if(j == 0){
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().volume = 1;
			GetComponent<AudioSource>().pitch = 1;
		}
		playerControls.cancontrol = true;
		audioValue = 1;
	}
	
	public virtual IEnumerator gameStart3 () {
		yield return new WaitForSeconds (0.5f);
		i = 301;
		talkMode = false;
		enemy_boss3.cancontrol = true;
		enemy_boss3.hp = 1;
		if(j == 0){
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().volume = 1;
			GetComponent<AudioSource>().pitch = 1.1f;
		}
		playerControls.cancontrol = true;
		audioValue = 1;
	}
	
	public virtual IEnumerator gameStart4 () {
		// This advances progress only when world 3 is the furthest reached, and saves after the
		// star, before the level loads.
		if(gameConfig.worldMostNumber == 3)
			gameConfig.worldMostNumber = 4;
		// The two 2-second waits bracket the fadeOut message to the main camera, so the fade gets
		// two seconds before the save and load.
		yield return new WaitForSeconds(2);
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);	
		// Only the first clear of stages[9] sets it to 1, adds a star and takes a power point;
		// later clears only save.
		if(gameConfig.stages[9] == 0){
			gameConfig.stages[9] = 1;
			gameConfig.allStar ++;
			gameConfig.powerPoint --;
		}
		gameConfig.saveStageDate();
		Application.LoadLevel("world4");
	}
	
	public virtual void audiodown(){
		// This is a timestamp rate limit. With fireRate 0.2, a call at 3.0 s lowers the volume and
		// sets the next allowed time to 3.2 s, and calls in between do nothing.
		if (Time.time > nextFire){
			nextFire = Time.time + fireRate;
			audioValue -= 0.2f;
			Camera.main.GetComponent<AudioSource>().volume = audioValue;
		}
	}
}
