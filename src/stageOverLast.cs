/*
 * Stage-end trigger for Player entry that locks controls, shows claerUI, and fades the music and
 * the screen. It then deletes the saved start-point keys, resets jiongBi and player, stores
 * clearGame and loads scene N. Its stageO is a separate static from stageOver.stageO and fades
 * only this component's music.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class stageOverLast : MonoBehaviour {
    public int N;
    //音乐渐隐效果设置
    public static bool stageO = false;
    public float audioValue;
    public float nextFire;
    public float fireRate = 0.05f;
    public GameObject claerUI;
    public virtual void OnTriggerEnter(Collider otherObject){

        if (otherObject.gameObject.tag == "Player")
        {

            StartCoroutine(moveScene());
            stageO = true;
        }
    }

    public virtual void Update()
    {

        // The volume is 1 + audioValue; starting from audioValue 0 it loses 0.03 every 0.05 s and
        // is near silent after about 1.7 s.
        if (stageO) { 
         
                    if (Time.time > nextFire)
                    {
                        nextFire = Time.time + fireRate;
                        audioValue -= 0.03f;


                        Camera.main.GetComponent<AudioSource>().volume = 1 + audioValue;

                    } }
    }


    // 加载场景，参数为场景序号 Number
    
    
    
    public virtual IEnumerator moveScene () {
            playerControls.cancontrol = false;
            playerControls.stop=true;
            playerconfig.superTime=true;
            Instantiate(claerUI, transform.position, transform.rotation);
            yield return new WaitForSeconds(2);
            Camera.main.SendMessage("fadeOut");
            yield return new WaitForSeconds(2);
            playerconfig.superTime=false;

            stageO = false;
            PlayerPrefs.DeleteKey("startPointX");
            PlayerPrefs.DeleteKey("startPointY");
            PlayerPrefs.DeleteKey("startSences");
            PlayerPrefs.DeleteKey("startPlayer");
            PlayerPrefs.DeleteKey("startJiong");
            gameConfig.jiongBi = 0;
            gameConfig.player = 2;
            PlayerPrefs.SetInt("clearGame",12);


            // Control is handed back here before the load, while the stageOver flow leaves it off.
            playerControls.cancontrol = true;
			Application.LoadLevel(N);
	}
    public virtual void Main () {}
}
