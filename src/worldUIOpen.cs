/*
 * Holds a worldUI object reference; its Update does nothing.
 */
using UnityEngine;
using System;
 
[Serializable]
public class worldUIOpen : MonoBehaviour {
	public GameObject worldUI;
	public void Update () {
	}
}
