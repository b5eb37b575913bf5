/// <summary>
/// Holds the leaderboard identifier string as a compile-time constant.
/// </summary>
public static class GPGSIds
{
	public const string leaderboard_level = "LEADERBOARD_ID_PLACEHOLDER";
}
