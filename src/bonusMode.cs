using UnityEngine;

/// <summary>
/// Bonus mode; disCrash sends its hazards home while it has started.
/// </summary>
[System.Serializable]
public class bonusMode : MonoBehaviour {
    [System.NonSerialized]
    public static bool start;
}
