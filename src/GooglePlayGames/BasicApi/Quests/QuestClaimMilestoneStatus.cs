namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Outcome of claiming a quest milestone. Values are not declared in numeric order: BadInput is
    /// 1 and InternalError 2. The members after NotAuthorized continue as 4, 5 and 6.
    /// </summary>
    public enum QuestClaimMilestoneStatus
    {
        /// <summary>
        /// The milestone was claimed successfully.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Some sort of internal error occurred.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// The milestone name was invalid.
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// The player is not properly authenticated or has bad scopes.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// The call timed out.
        /// </summary>
        Timeout,

        /// <summary>
        /// The milestone was already claimed and cannot be claimed again.
        /// </summary>
        MilestoneAlreadyClaimed,

        /// <summary>
        /// The milestone state was not CompletedNotClaimed.
        /// </summary>
        MilestoneClaimFailed
    }
}
