/*
 * Lifts the object 100 units when the chase target comes within side horizontally and within 20
 * vertically, but only while the object sits at its saved home point; LateUpdate puts it back when
 * the player dies or bonus mode starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
 
[Serializable]
public class disCrash : MonoBehaviour {
 
public Transform chaseTarget;//被盯上的目标，通常是玩家
public float side;
private Vector3 homePoint;  // 原位置。
public void Start ()
	{
		homePoint = transform.position; // キャラクターの現在地を原位置として保存します。
	}
void Update () {
	if(homePoint==transform.position && playerconfig.dead == false)
	if(Mathf.Abs(chaseTarget.transform.position.x - transform.position.x) <= side){
    if(Mathf.Abs(chaseTarget.transform.position.y - transform.position.y) <= 20){
	var b=transform.position.y + 100;
	var f=transform.position;
	f.y=b;
	transform.position=f;
	}
	}
	
    }
	public void LateUpdate ()
	{
		if(playerconfig.dead == true || bonusMode.start == true){
		transform.position = homePoint;
		}
	}
	
	
}
