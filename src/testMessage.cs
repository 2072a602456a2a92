/*
 * Caches the test01 component on the same object at Start and sends it playTest with n every
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class testMessage : MonoBehaviour  {
	private test01 objA;
	public int n;
	
	public virtual void Start () {
		objA = (test01) GetComponent(typeof(test01));

	}

	public virtual void Update () {
		objA.SendMessage("playTest",n);
	}
	public virtual void Main () {}
}
