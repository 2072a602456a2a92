using UnityEngine;

/// <summary>
/// The chase boss; storystage7 sets its hp when the chase starts.
/// </summary>
[System.Serializable]
public class enemy_boss2 : MonoBehaviour {
    [System.NonSerialized]
    public static int hp;
}
