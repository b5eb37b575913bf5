/*
 * Wraps the Google Play Games social platform in a lazily created instance. The first
 * SharedInstance call activates the platform and starts sign-in. Reporting scores and opening the
 * leaderboard both depend on that sign-in having succeeded.
 */
using UnityEngine;
using GooglePlayGames;

public class Leaderboards
{
	static Leaderboards sharedInstance = null;
	public static Leaderboards SharedInstance()
	{
		if (sharedInstance == null)
		{
			sharedInstance = new Leaderboards();
			sharedInstance.Setup();
		}
		return sharedInstance;
	}

	void Setup()
	{
		PlayGamesPlatform.DebugLogEnabled = true;

		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();

		Authenticate();
	}

	void Authenticate()
	{
		Social.localUser.Authenticate(AuthenticateCallback);
	}

	void AuthenticateCallback(bool success)
	{
		Debug.Log("Social.localUser.authenticated: " + Social.localUser.authenticated);
	}

	public bool Authenticated()
	{
		return Social.localUser.authenticated;
	}

	public void Show()
	{
		// When not signed in, this starts sign-in again instead of showing the board, so the user
		// has to call Show a second time.
		if (!Authenticated())
		{
			Authenticate();
			return;
		}
		Social.ShowLeaderboardUI();
	}

	public void ReportScore(int score)
	{
		if (!Authenticated())
		{
			return;
		}

		// Scores of zero or less are never sent.
		if (score <= 0)
		{
			return;
		}

		string leaderboardKey = GPGSIds.leaderboard_level;

		Social.ReportScore(score, leaderboardKey, ReportScoreCallback);
	}
	
	void ReportScoreCallback(bool success)
	{
		Debug.Log("Social.ReportScore success: " + success);
	}
}
