/*
 * Counts timeR down by one each second, pausing while stageOver.stageO is set, and raises
 * playerconfig.timeover once when it reaches 0. A player death restores the starting value and
 * re-arms the flag.
 */
using UnityEngine;

[System.Serializable]
public class timer : MonoBehaviour {

	public int timeR =5;
	private int timeSave;


	private float nextFire;

	private bool timeover = false;
    //object scale
    public float m_fScreenWidth = 960f;
    public float m_fScreenHeight = 540f;
    public float m_fScaleWidth;
    public float m_fScaleHeight;
    public virtual void Start () {
		
		timeSave = timeR;



	}
    public virtual void LateUpdate()
    {
     

        if (playerconfig.dead)
        {
            timeR = timeSave;
            timeover = false;
        }
 
    }
	public virtual void Update () {
        GetComponent<GUIText>().text = ("" + timeR);

        // The font uses the previous frame's scale: 40 at 960 wide and 80 at 1920.
        GetComponent<GUIText>().fontSize = (int)(Mathf.Round(40 * m_fScaleWidth));
        // 按不同的屏幕分辨率进行计算
        m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
        m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;

		if(Time.time > nextFire  ){
			if(!stageOver.stageO){
				nextFire = Time.time + 1;
				timeR -= 1;
			}
		}

		if(timeR<0){timeR = 0;}

		// The local timeover flag makes this fire once per countdown.
		if(timeR <=0 && !timeover){
			playerconfig.timeover = true;
			timeover = true;
		}


	}
	public virtual void Main () {}
}
