/*
 * At Start, sets this renderer's material texture tiling and offset from the Inspector values;
 * tiling 2,1 repeats the texture twice across.
 */
using UnityEngine;

[System.Serializable]
public class tips : MonoBehaviour {
	public float tilingX;
	public float tilingY;
	public float offsetX;
	public float offsetY;

	public virtual void Start () { 
		GetComponent<Renderer>().material.mainTextureScale=new Vector2(tilingX,tilingY);
		GetComponent<Renderer>().material.mainTextureOffset=new Vector2(offsetX,offsetY);
	 }

	public virtual void Main () {}
}
