namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Event visibility.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Event should be visible only when user navigates to a detail screen.
        /// </summary>
        Hidden = 1, // from Events.EVENT_VISIBILITY_HIDDEN

        /// <summary>
        /// Event should be revealed to the player.
        /// </summary>
        Revealed = 2 // from Events.EVENT_VISIBILITY_REVEALED
    }
}
