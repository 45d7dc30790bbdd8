namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A delegate used when matches are received.
    /// </summary>
    /// <param name="match">Match.</param>
    /// <param name="shouldAutoLaunch">True if the match should be automatically
    /// started. This happens when invitations are accepted on Android.</param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
