// Stand-in for the Prime31 Google Play Games plugin: a local player, achievements and saved games kept in memory.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public class GPGManager
    {
        public static Action<string> authenticationSucceededEvent;
        public static Action<string> authenticationFailedEvent;
    }

    public class PlayGameServices
    {
        public static HashSet<string> achievements = new HashSet<string>();
        public static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();

        /// <summary>
        /// Succeeds at once with the OS user name, unlike the real plugin, which signs in
        /// asynchronously and may fail.
        /// </summary>
        public static void authenticate() { GPGManager.authenticationSucceededEvent?.Invoke(Environment.UserName); }
        public static void unlockAchievement(string id) { achievements.Add(id); }
        public static void saveSnapshot(string name, byte[] data) { snapshots[name] = data; }

        public static void showSavedGames()
        {
            foreach (string name in snapshots.Keys) Console.WriteLine("saved game " + name);
        }
    }
}
