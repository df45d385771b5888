using UnityEngine;
using System.Collections.Generic;
using SA.Common.Pattern;

/// <summary>
/// Forwards login, achievement and leaderboard calls to the Ultimate Mobile game service singleton.
/// </summary>
public class GameServicesManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so the last instance to wake is the one kept here.
	/// </summary>
	public static GameServicesManager instance;

    public List<string> achievementsIds;
	public List<string> leaderboardsIds;

	/// <summary>
	/// The handlers stay subscribed only while this object is enabled, so the static events never
	/// call a disabled or destroyed object.
	/// </summary>
	void OnEnable() {
		UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
		UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
		UM_GameServiceManager.ActionScoreSubmitted += HandleActionScoreSubmitted;
	}
	
	void OnDisable() {
		UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
		UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;
		UM_GameServiceManager.ActionScoreSubmitted -= HandleActionScoreSubmitted;
	}
	
	void Awake() {
		instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		// The object survives scene loads, so the instance stays usable in later scenes.
		DontDestroyOnLoad(gameObject);
	}
	
	void OnPlayerConnected ()
	{
		Debug.Log("Player Connected");

	}
	
	void OnPlayerDisconnected ()
	{
		Debug.Log("Player Disconnected");
	}

	public void Login()
	{	
		// Connect is called only when the player is not already connected. Logout disconnects only
		// when connected.
		if(Singleton<UM_GameServiceManager>.Instance.ConnectionSate != UM_ConnectionState.CONNECTED) 
			Singleton<UM_GameServiceManager>.Instance.Connect();
	}
	
	// Disconnects the player from PlayServices
	public void Logout()
	{
		if(Singleton<UM_GameServiceManager>.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) 
			Singleton<UM_GameServiceManager>.Instance.Disconnect();
	}

	// Shows the list of all possible achievements
	public void ShowAchievements()
	{
		Singleton<UM_GameServiceManager>.Instance.ShowAchievementsUI();
	}

	// Completes an achievement with the given ID
	public void ReportAchievement(string id)
	{
        Singleton<UM_GameServiceManager>.Instance.UnlockAchievement(id);
	}

	// Updates the percentage of completion of an achievement with the given ID
	public void ReportAchievement(string id, float percentage)
	{
        Singleton<UM_GameServiceManager>.Instance.IncrementAchievement(id, percentage);
	}

    // Increments an achievement with the given ID by the given steps
    public void ReportAchievementByStep(string id, int step)
    {
        Singleton<UM_GameServiceManager>.Instance.IncrementAchievementByCurrentSteps(id, step);
    }

	// Shows the list of all available leaderboards
	public void ShowLeaderboards()
	{
		Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardsUI();
	}

	// Shows the leaderboard with the given ID
	public void ShowLeaderboards(string id)
	{
		Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardUI(id);
	}

	// Submits the player's score to the leaderboard with the given ID
	public void SubmitScore(string id, int score)
	{
		// The int score is widened to the long the service expects.
		Singleton<UM_GameServiceManager>.Instance.SubmitScore(id, score);
	}

	void HandleActionScoreSubmitted (UM_LeaderboardResult res)
	{
		if(res.IsSucceeded) {
			// The logged score is the player's all-time score among friends, not the score just
			// submitted.
			UM_Score newScore = res.Leaderboard.GetCurrentPlayerScore (UM_TimeSpan.ALL_TIME, UM_CollectionType.FRIENDS);
			Debug.Log("Score submitted, new player high score: " + newScore.LongScore);
		} else {
			Debug.Log("Score submission failed: " + res.Error.Code + " / " + res.Error.Description);
		}
	}
}
