using UnityEngine;

/// <summary>
/// The stage light; playerconfig turns lightDark off on a respawn and on picking up a light.
/// </summary>
[System.Serializable]
public class lightapper : MonoBehaviour {
    [System.NonSerialized]
    public static bool lightDark;
}
