/*
 * Prints the given number when playTest is called, for example through SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class test01 : MonoBehaviour {

	public virtual void playTest (int n) {
		print("test01 play!No."+n);
	}
	public virtual void Main () {}
}
