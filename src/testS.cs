/*
 * Eases toward target by smooth × deltaTime of the gap each frame, then forces z to -1.
 */
using UnityEngine;

[System.Serializable]
public class testS : MonoBehaviour  {
	public Transform target;
	public float smooth=5;

	public virtual void Update () {
		transform.position=Vector3.Lerp(transform.position,target.position,Time.deltaTime*smooth);
		transform.position=new Vector3(transform.position.x,transform.position.y,-1);
	}
	public virtual void Main () {}
}
