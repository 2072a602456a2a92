using UnityEngine;

/// <summary>
/// The first boss; the boss talks freeze it while they run.
/// </summary>
[System.Serializable]
public class enemy_boss1 : MonoBehaviour {
    [System.NonSerialized]
    public static bool cancontrol;
}
