/*
 * Main quits the application; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class testover : MonoBehaviour  {
    public string text;
	public virtual void Update () {

	}

    public virtual void Main () {
		Application.Quit ();
	}
}
