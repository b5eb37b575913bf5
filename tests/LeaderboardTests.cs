/*
 * Checks the social lines printed to the console during a death and a tap on the scores button.
 * When sign-in succeeds, the level score is reported and shown. When sign-in is refused, nothing
 * is reported, and the scores button tries to sign in again.
 */
using GooglePlayGames;
using Xunit;

public class LeaderboardTests
{
	static void DieThenShowScores()
	{
		Driver.Play();
		Driver.Key(UnityEngine.KeyCode.Escape);
		Driver.Frames(110);
		Driver.UntilScene(0);
		Driver.Tap(Driver.Find<Menu>().settingsButton);
		Driver.UntilScene(2);
		Driver.Tap(Driver.Find<Settings>().scoresButton);
	}

	[Fact]
	public void DeathReportsTheLevelAndScoresShowsIt()
	{
		string output = Driver.Output(() =>
		{
			Driver.Launch();
			DieThenShowScores();
		});

		Assert.Contains("Social.localUser.authenticated: True", output);
		Assert.Contains("Social.ReportScore success: True", output);
		Assert.Contains("Leaderboard " + GPGSIds.leaderboard_level + ": 1", output);
	}

	[Fact]
	public void RefusedSignInReportsNothingAndScoresSignsInAgain()
	{
		PlayGamesPlatform.signInRefused = true;
		try
		{
			string output = Driver.Output(() =>
			{
				Driver.Launch();
				DieThenShowScores();
			});

			Assert.DoesNotContain("Social.ReportScore", output);
			Assert.DoesNotContain("Leaderboard", output);
			// Splitting gives one more piece than there are matches, so 2 means the refused
			// sign-in line appears exactly twice: once at launch and once from the scores tap.
			Assert.Equal(2, output.Split("Social.localUser.authenticated: False").Length - 1);
		}
		finally
		{
			PlayGamesPlatform.signInRefused = false;
		}
	}
}
