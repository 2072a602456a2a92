/*
 * Pressing H sends fadeOut to the main camera, waits two seconds, then loads the scene at build
 * index N; each press starts another coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class br : MonoBehaviour {
    public int N;

    public virtual void Update()
    {
        if( Input.GetKeyDown("h")){
            StartCoroutine(startgame());
        }
    }


    // 加载场景，参数为场景序号 Number
    public virtual IEnumerator startgame () {
            Camera.main.SendMessage("fadeOut");
            yield return new WaitForSeconds(2);
			Application.LoadLevel(N);

	}
    public virtual void Main () {}
}
