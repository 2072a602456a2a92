using UnityEngine;

/// <summary>
/// On the main camera: takes the "fadeIn" and "fadeOut" messages and eases a full-screen black
/// overlay out or in.
/// </summary>
[System.Serializable]
public class cameraFade : MonoBehaviour {
    public float fadeSpeed = 5;//每秒不透明度变化
    public float alpha;//黑幕不透明度
    private float target;

    public virtual void fadeIn () {
        target = 0;
    }

    public virtual void fadeOut () {
        target = 1;
    }

    public virtual void Update () {
        alpha = Mathf.MoveTowards(alpha, target, fadeSpeed * Time.deltaTime);
    }

    public virtual void OnGUI () {
        if (alpha > 0) {
            GUI.color = new Color(0, 0, 0, alpha);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
            GUI.color = Color.white;
        }
    }
}
