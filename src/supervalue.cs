/*
 * Shows how many more hits the player can absorb while gameConfig.superTotal exceeds 5. A taunt
 * replaces it once playerconfig.hp drops below 0; otherwise the text is blank.
 */
using UnityEngine;

[System.Serializable]
public class supervalue  : MonoBehaviour{
	public virtual void Start () {
		Component script = gameObject.GetComponent("gameConfig");
	}
	public virtual void Update () {
		if(gameConfig.superTotal>5)GetComponent<GUIText>().text = "super mode 开启，下个save点前可以抵抗"+playerconfig.hp+"次敌人攻击";
		else GetComponent<GUIText>().text=string.Empty;
        if(gameConfig.superTotal>5&&playerconfig.hp<0)GetComponent<GUIText>().text="super mode 都会死你真是天才，再多加一次";
	}
	public virtual void Main () {}
}
