// Stand-in for the Play Games SDK: there is no network and no sign-in service. The platform signs
// the local player in, keeps what is reported, and prints it when a screen is shown.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesPlatform Instance { get; private set; }

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        /// <summary>
        /// The best score reported per leaderboard.
        /// </summary>
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        public readonly Dictionary<string, double> Progress = new Dictionary<string, double>();
        public readonly Dictionary<string, int> Steps = new Dictionary<string, int>();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
        }

        /// <summary>
        /// Makes this platform the engine's Social.Active.
        /// </summary>
        public static void Activate()
        {
            Social.Active = Instance;
        }

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!Scores.TryGetValue(board, out long best) || score > best)
            {
                Scores[board] = score;
            }
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Progress[achievementID] = progress;
            callback(true);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            Steps.TryGetValue(achievementID, out int done);
            Steps[achievementID] = done + steps;
            callback(true);
        }

        public void ShowLeaderboardUI(string board)
        {
            Scores.TryGetValue(board, out long best);
            Console.WriteLine("Leaderboard " + board + ": " + best);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements:");
            foreach (var pair in Progress)
            {
                Console.WriteLine("  " + pair.Key + ": " + pair.Value + "%");
            }
            foreach (var pair in Steps)
            {
                Console.WriteLine("  " + pair.Key + ": " + pair.Value + " steps");
            }
        }
    }

    /// <summary>
    /// Not signed in until Authenticate has run; then signed in.
    /// </summary>
    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }

    // The types below only fill the signatures of the SDK pieces in src/.
    public enum CommonStatusCodes
    {
    }

    public enum ResponseStatus
    {
    }

    public class PlayerStats
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    // PlayGamesScript imports this namespace and uses nothing from it.
    public interface ISavedGameClient
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }

    public class TokenClient
    {
    }
}
