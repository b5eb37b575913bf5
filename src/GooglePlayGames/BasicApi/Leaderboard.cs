namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The leaderboard collection type.  A user can have a public (everyone) or social
    /// (friends) best score.  This enum controls which score is loaded.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Indicates the score is from all players.
        /// </summary>
        Public = 1,

        /// <summary>
        /// Indicates the score is from friends only or social.
        /// </summary>
        Social = 2
    }

    /// <summary>
    /// Where to center the loaded leaderboard around.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Get scores near the player.
        /// </summary>
        PlayerCentered = 2,

        /// <summary>
        /// Get scores from the top of the leaderboard.
        /// </summary>
        TopScores = 1,
    }

    /// <summary>
    /// Filter on timespan the score was set.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Today's scores.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// This week's scores.
        /// </summary>
        Weekly,

        /// <summary>
        /// All-Time scores.
        /// </summary>
        AllTime,
    }
}
