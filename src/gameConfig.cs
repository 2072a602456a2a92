using UnityEngine;

/// <summary>
/// Shared game state, kept in statics so it lasts from scene to scene: language, lives, coins,
/// stars, power points and the clear state of each stage slot.
/// </summary>
[System.Serializable]
public class gameConfig : MonoBehaviour {
    [System.NonSerialized]
    public static string language = Application.systemLanguage.ToString();
    [System.NonSerialized]
    public static string plantform = "";
    [System.NonSerialized]
    public static bool pauseMode;
    [System.NonSerialized]
    public static bool firstGame;
    [System.NonSerialized]
    public static bool continueMode;
    [System.NonSerialized]
    public static bool playerControlFalse;
    [System.NonSerialized]
    public static int player = 2;//人数
    [System.NonSerialized]
    public static int jiongBi;//Z币
    [System.NonSerialized]
    public static int superTotal;
    [System.NonSerialized]
    public static int allStar;//星星总数
    [System.NonSerialized]
    public static int[] stages = new int[10];//每个关卡是否通过
    [System.NonSerialized]
    public static int powerPoint = stages.Length;
    [System.NonSerialized]
    public static int worldMostNumber = 1;//已开放的最远世界

    public static void saveStageDate() {
        for (int k = 0; k < stages.Length; k++) {
            PlayerPrefs.SetInt("stage" + k, stages[k]);
        }
        PlayerPrefs.SetInt("allStar", allStar);
        PlayerPrefs.SetInt("powerPoint", powerPoint);
        PlayerPrefs.SetInt("worldMostNumber", worldMostNumber);
    }
}
