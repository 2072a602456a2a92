using UnityEngine;

/// <summary>
/// The fire that follows the player in the chase stage.
/// </summary>
[System.Serializable]
public class fire : MonoBehaviour {
    [System.NonSerialized]
    public static bool start;
    [System.NonSerialized]
    public static float speed;
}
