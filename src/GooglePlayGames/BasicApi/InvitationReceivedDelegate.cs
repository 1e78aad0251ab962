namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Reports an invitation. If shouldAutoAccept is set, Google Play Games is notifying the game that the player has already chosen to accept an invitation from outside the game.
    /// </summary>
    public delegate void InvitationReceivedDelegate(
        Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}
