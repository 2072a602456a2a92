using UnityEngine;

/// <summary>
/// Signs the local user in at Start; stageLast opens the leaderboard only for a signed-in user.
/// </summary>
[System.Serializable]
public class gamecenter : MonoBehaviour {
    public virtual void Start () {
        Social.localUser.Authenticate(success => print("gamecenter signed in: " + success));
    }
}
