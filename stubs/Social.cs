// Stand-in for the sign-in service: Unity's Social API with Play Games as its platform. A local
// player signs in; reports are printed and answered true once signed in, false before.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Report("score " + score + " on " + board, callback);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Report("achievement " + achievementID + " " + progress, callback);
        }

        static void Report(string what, Action<bool> callback)
        {
            Console.WriteLine("[games] " + what + (localUser.authenticated ? "" : " refused, not signed in"));
            callback(localUser.authenticated);
        }
    }

    public class LocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Console.WriteLine("[games] signed in as the local player");
            callback(true);
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Activate()
        {
            Console.WriteLine("[games] Play Games active");
            return new PlayGamesPlatform();
        }
    }
}
