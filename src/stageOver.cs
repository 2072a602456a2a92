/*
 * Ends a stage when the Player enters this trigger. It locks controls, shows claerUI, fades the
 * music and the screen, records a first clear, then loads scene N. The static stageO flag drives
 * the music fade in Update. The countdown timer also reads stageO and stops counting while it is
 * true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class stageOver : MonoBehaviour {
    public int N;
    //音乐渐隐效果设置
    public static bool stageO = false;
    public float audioValue;
    public float nextFire;
    public float fireRate = 0.05f;
    public GameObject claerUI;

    [Header("填写关卡ID，这个会跟word地图获得星星显示互通")]
    public int stageID;
    public virtual void Start () {

        Component script = gameObject.GetComponent ("gameConfig");
	}
    public virtual void OnTriggerEnter(Collider otherObject){

        if (otherObject.gameObject.tag == "Player")
        {

            StartCoroutine(moveScene());
            stageOver.stageO = true;
        }
    }

    public virtual void Update()
    {

        // With audioValue starting at 0, the volume drops 0.03 every fireRate of 0.05 s and
        // reaches about zero after 34 steps, roughly 1.7 s.
        if (stageOver.stageO) { 
         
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

         // A clear is recorded only when stageID is above 0 and its slot is still 0 (stageID 3
         // uses stages[2]), so replays add no stars and spend no powerPoint.
         if (stageID > 0 && gameConfig.stages[stageID - 1] == 0)
         {
             gameConfig.stages[stageID - 1] = 1;
             gameConfig.allStar += 1;
             gameConfig.powerPoint -= 1;
             if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "stage7" && gameConfig.worldMostNumber==2)
             {
                 gameConfig.worldMostNumber = 3;
             }
             gameConfig.saveStageDate();
         }
			Application.LoadLevel(N);
	}
    public virtual void Main () {}
}
