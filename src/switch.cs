/*
 * Exposes Inspector settings for a player Transform, speed, range, axis flags and x, y values, and
 * checks for the Player tag on trigger entry.
 */
using UnityEngine;

[System.Serializable]
public class @switch : MonoBehaviour {
	public Transform player;

	public float moveSpeed;
	public float playerRange ;
	private bool moveX;
	private bool moveY;

	public bool Xside;
	public bool Yside;
    public float x;
    public float y;
	public bool playerMove;

	public virtual void Update () {
	}
    public virtual void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			
		}
	}
	public virtual void Main () {}
}
