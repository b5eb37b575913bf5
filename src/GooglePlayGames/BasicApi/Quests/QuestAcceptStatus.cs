namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// Outcome of accepting a quest, numbered implicitly from Success at 0, so BadInput is 1 and
    /// QuestNotStarted 6. Inserting a member shifts every later value.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// The quest was accepted successfully.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The quest name was invalid.
        /// </summary>
        BadInput,

        /// <summary>
        /// Some sort of internal error occurred.
        /// </summary>
        InternalError,

        /// <summary>
        /// The player is not properly authenticated.
        /// </summary>
        NotAuthorized,

        /// <summary>
        /// The call timed out.
        /// </summary>
        Timeout,

        /// <summary>
        /// The quest is no longer available to be accepted.
        /// </summary>
        QuestNoLongerAvailable,

        /// <summary>
        /// The quest is not started and cannot be accepted yet.
        /// </summary>
        QuestNotStarted
    }
}
