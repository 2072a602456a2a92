// Stand-in for Unity's Social API, the platform's sign-in service: no user is ever signed in.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        /// <summary>Shows nothing.</summary>
        public static void ShowLeaderboardUI() { }
    }

    public class LocalUser
    {
        public bool authenticated => false;
        public void Authenticate(Action<bool> callback) => callback(false);
    }
}
