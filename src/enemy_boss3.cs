using UnityEngine;

/// <summary>
/// The flying boss; storyboss3 hands it control and hp at each round.
/// </summary>
[System.Serializable]
public class enemy_boss3 : MonoBehaviour {
    [System.NonSerialized]
    public static bool cancontrol;
    [System.NonSerialized]
    public static int hp;
}
