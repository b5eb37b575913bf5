namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Delegate for a match notification.  This is the callback that is invoked when
    /// a notification (event) is received from the games service.  The handler should
    /// examine the match to determine how to proceed, (e.g. by displaying a dialog to the
    /// user asking them if they would like to view/take their turn).  If the
    /// shouldAutoLaunch parameter is true, then the game should immediately
    /// show the match to the player by calling platform.ShowTurnBasedMatchUI.
    /// </summary>
    public delegate void MatchDelegate(
        TurnBasedMatch match,
        bool shouldAutoLaunch);
}
