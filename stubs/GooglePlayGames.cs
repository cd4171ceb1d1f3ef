// Stand-in for the Play Games plugin (GooglePlayGames), not the service: nothing is sent anywhere. Sign-in
// succeeds unless the host has said that the device has no account. While signed in, the best score of each
// leaderboard and the progress of each achievement are kept here, and the service's screens are printed
// from what is kept.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.OurUtils;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        /// <summary>Set by the host: false makes every sign-in fail.</summary>
        public static bool deviceHasAccount = true;
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public bool authenticated { get; private set; }
        public readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = deviceHasAccount;
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated && (!bestScores.TryGetValue(board, out var best) || score > best))
                bestScores[board] = score;
            callback(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated) achievements[achievementID] = progress;
            callback(authenticated);
        }

        public void ShowLeaderboardUI(string board) =>
            ServiceScreen.Print("Leaderboard", bestScores.Where(b => b.Key == board).Select(b => b.Key + ": " + b.Value));
        public void ShowLeaderboardUI() => ServiceScreen.Print("Leaderboards", bestScores.Select(b => b.Key + ": " + b.Value));
        public void ShowAchievementsUI() => ServiceScreen.Print("Achievements", achievements.Select(a => a.Key + ": " + a.Value + "%"));
    }
}

namespace GooglePlayGames.OurUtils
{
    /// <summary>The stand-in's printer: it writes a screen of the service to the console and keeps the last.</summary>
    public static class ServiceScreen
    {
        public static string last;

        public static void Print(string title, IEnumerable<string> rows)
        {
            last = title + ": " + string.Join(", ", rows);
            Console.WriteLine(last);
        }
    }
}
