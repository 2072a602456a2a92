/*
 * Declares a shared static integer I; Start and Update do nothing.
 */
using UnityEngine;
using System;
 
[Serializable]
public class stageUI : MonoBehaviour {
	public static int I;
	public void Start () {
		
	}
	
	public void Update () {
	
	}
}
