namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Reports a match status change.
    /// If shouldAutoLaunch flag is set, Google Play Games has auto-launched the best option from the notification. For example, a MatchDelegate will receive the 'your turn on a match' notification with shouldAutoLaunch set to true; in this case, it is expected that the game will launch, show UI and allow the player to play a move on the match.
    /// If shouldAutoLaunch is not set, Google Play Games has created a match status change notification but has not taken any other action. For example, adding a 'your turn' or 'your opponent left' notification to the status bar are actions that don't require the game to launch into a view.
    /// </summary>
    /// <param name="match">Match.</param>
    /// <param name="shouldAutoLaunch">If set to <c>true</c> should auto launch.</param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
