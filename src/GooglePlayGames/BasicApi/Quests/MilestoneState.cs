namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// The state of a milestone.
    /// </summary>
    public enum MilestoneState
    {
        /// <summary>
        /// The required milestone is not started.
        /// </summary>
        NotStarted = 1,

        /// <summary>
        /// This milestone has not been completed.
        /// </summary>
        NotCompleted,

        /// <summary>
        /// This milestone has been completed, but not claimed by the developer.
        /// </summary>
        CompletedNotClaimed,

        /// <summary>
        /// This milestone has been completed and claimed.
        /// </summary>
        Claimed
    }
}
