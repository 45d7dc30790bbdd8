namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// Reports the status of an invitation being received.
    /// </summary>
    /// <param name="invitation">Information about the invitation.</param>
    /// <param name="shouldAutoAccept"> True if the invitation should be automatically accepted and UIStatus is VALID.
    ///  Ignored otherwise.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
