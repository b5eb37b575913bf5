namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// The visibility state of an event.
    /// </summary>
    public enum EventVisibility
    {
        // The event is hidden from the UI.
        Hidden = 1,

        // The event is revealed to the user.
        Revealed = 2
    }
}
