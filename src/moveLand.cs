using UnityEngine;

/// <summary>
/// Moving platform. It goes back and forth at velocity over range from where it starts. When
/// playerControls sets chk on touching it, it hands its velocity to playerControls.drag.
/// </summary>
[System.Serializable]
public class moveLand : MonoBehaviour {
    [System.NonSerialized]
    public static bool chk;
    public Vector3 velocity = new Vector3(0, 2, 0);
    public float range = 5;
    private float travelled;

    public virtual void Update () {
        transform.Translate(velocity * Time.deltaTime);
        travelled += velocity.magnitude * Time.deltaTime;
        if (travelled >= range) {
            travelled = 0;
            velocity = velocity * -1;
        }
        // Cleared after handing on: each touch of the player sets it again.
        if (chk) {
            playerControls.drag = velocity;
            chk = false;
        }
    }
}
