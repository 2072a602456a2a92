using UnityEngine;

/// <summary>
/// The camera follow; playerconfig asks it to shake when the player falls into a killbox.
/// </summary>
[System.Serializable]
public class cameraSmooth2D : MonoBehaviour {
    [System.NonSerialized]
    public static bool cameraShake;
}
