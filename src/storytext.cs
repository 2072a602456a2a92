/*
 * Shows four intro lines three seconds apart through GUIText when Main runs as a coroutine, then
 * loads build scene 2; holding H loads scene 2 at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class storytext : MonoBehaviour  {

	public virtual void Update () {
		if(Input.GetKey("h")){
			Application.LoadLevel(2);
		}
	}
	public virtual IEnumerator Main () {
		GetComponent<GUIText>().text = "欢迎您来到猫里奥版囧之国";
		yield return new WaitForSeconds(3);
		GetComponent<GUIText>().text = "现在还是游戏的测试版";

		yield return new WaitForSeconds(3);
		GetComponent<GUIText>().text = "所以是没有剧本的";
		yield return new WaitForSeconds(3);
		GetComponent<GUIText>().text = "最后告诉你一件事，其实按H键是可以跳过这段对话的哈哈哈";
		yield return new WaitForSeconds(3);
		Application.LoadLevel(2);
	}
}
