using UnityEngine;

/// <summary>
/// The bombs of the chase stage; they move once moveLife is set.
/// </summary>
[System.Serializable]
public class enemy_bomb : MonoBehaviour {
    [System.NonSerialized]
    public static bool moveLife;
}
