// Stand-in for Google Play Games (namespace GooglePlayGames): a local platform that signs the
// player in at once and keeps each leaderboard's best score; nothing reaches Google.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        internal static PlayGamesPlatform instance;
        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly Dictionary<string, long> boards = new Dictionary<string, long>();

        /// <summary>Makes this platform the one that Social uses.</summary>
        public static PlayGamesPlatform Activate() => (PlayGamesPlatform)(Social.Active = Instance);

        public ILocalUser localUser => user;

        public void SignOut() => user.authenticated = false;

        /// <summary>Keeps the best score of each board while signed in, and answers whether it was taken.</summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated) boards[board] = Math.Max(score, boards.GetValueOrDefault(board, long.MinValue));
            callback(user.authenticated);
        }

        public void ShowLeaderboardUI() => Debug.Log("Leaderboards: " + string.Join(", ", boards.Select(b => b.Key + " " + b.Value)));
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; internal set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>Holds the namespace that GPGSManager names; nothing calls it.</summary>
    public interface ISavedGameMetadata { }
}
