// Stand-in for the game-services plug-in (SA.Common.Pattern.Singleton and the UM_ sign-in,
// achievement and leaderboard types), a sign-in service: the player connects at once, the UI
// calls only log, and scores are kept here, best per leaderboard, only while connected.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
    public class Singleton<T> where T : new()
    {
        static T instance;
        public static T Instance => instance == null ? instance = new T() : instance;
    }
}

public enum UM_ConnectionState { DISCONNECTED, CONNECTED }

public enum UM_TimeSpan { ALL_TIME }

public enum UM_CollectionType { FRIENDS }

public class UM_Score
{
    public long LongScore;
}

public class UM_Leaderboard
{
    internal UM_Score score = new UM_Score();

    public UM_Score GetCurrentPlayerScore(UM_TimeSpan timeSpan, UM_CollectionType collection) => score;
}

public class UM_Error
{
    public int Code;
    public string Description;
}

public class UM_LeaderboardResult
{
    public bool IsSucceeded;
    public UM_Leaderboard Leaderboard;
    public UM_Error Error;
}

public class UM_GameServiceManager
{
    public static event Action OnPlayerConnected;
    public static event Action OnPlayerDisconnected;
    public static event Action<UM_LeaderboardResult> ActionScoreSubmitted;

    readonly Dictionary<string, UM_Leaderboard> leaderboards = new Dictionary<string, UM_Leaderboard>();

    public UM_ConnectionState ConnectionSate { get; private set; }

    public void Connect()
    {
        ConnectionSate = UM_ConnectionState.CONNECTED;
        OnPlayerConnected?.Invoke();
    }

    public void Disconnect()
    {
        ConnectionSate = UM_ConnectionState.DISCONNECTED;
        OnPlayerDisconnected?.Invoke();
    }

    public void ShowAchievementsUI() => Debug.Log("Game services: achievements");
    public void UnlockAchievement(string id) => Debug.Log("Game services: achievement " + id + " unlocked");
    public void IncrementAchievement(string id, float percentage) => Debug.Log("Game services: achievement " + id + " at " + percentage + "%");
    public void IncrementAchievementByCurrentSteps(string id, int steps) => Debug.Log("Game services: achievement " + id + " + " + steps + " steps");
    public void ShowLeaderBoardsUI() => Debug.Log("Game services: leaderboards");
    public void ShowLeaderBoardUI(string id) => Debug.Log("Game services: leaderboard " + id);

    public void SubmitScore(string id, long score)
    {
        UM_LeaderboardResult result = new UM_LeaderboardResult();
        if (ConnectionSate == UM_ConnectionState.CONNECTED)
        {
            if (!leaderboards.TryGetValue(id, out result.Leaderboard))
                leaderboards[id] = result.Leaderboard = new UM_Leaderboard();
            result.Leaderboard.score.LongScore = Math.Max(result.Leaderboard.score.LongScore, score);
            result.IsSucceeded = true;
        }
        else
        {
            result.Error = new UM_Error { Code = 401, Description = "The player is not connected" };
        }
        // Handlers run inside this call, even when the player is not connected, while the plug-in
        // reports a submission only after its service answers.
        ActionScoreSubmitted?.Invoke(result);
    }
}
