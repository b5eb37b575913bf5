namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// Delegate for an invitation.  This is the callback that is invoked when
    /// an invitation is received.  The handler should examine the invitation
    /// to determine how to proceed, usually by displaying a dialog to the user
    /// which calls either AcceptInvitiation or DeclineInvitation.  If the shouldAutoAccept
    /// parameter is true, then the game should immediately accept the invitation.
    /// This is done when a user takes an action outside the game, (such as tapping
    /// a notification) to accept an invitation.
    /// </summary>
    public delegate void InvitationReceivedDelegate(
        Invitation invitation,
        bool shouldAutoAccept);
}
