/*
 * Declares the handler signatures for the library's Steam notifications: avatar loads, overlay
 * activation, leaderboard lookup, score download and upload, persona changes, shutdown, and user
 * stats received, stored and unloaded. Each takes a sender and a typed argument object, and only
 * shutdown uses plain EventArgs.
 */
namespace MSteam
{
    using System;

    public delegate void DelegateAvatarImageLoaded(object s, MSteamAvatarImageLoadedArgs e);

    public delegate void DelegateGameOverlayActivated(object s, MSteamBoolArgs e);

    public delegate void DelegateLeaderboardFindResult(object s, MSteamBoolArgs e);

    public delegate void DelegateOnDownloadScore(object s, MSteamLeaderboardArgs e);

    public delegate void DelegatePersonaStateChange(object s, MSteamPersonaStateChangedArgs e);

    public delegate void DelegateSteamShutdown(object s, EventArgs e);

    public delegate void DelegateUploadScoreResult(object s, MSteamLeaderboardUploadedArgs e);

    public delegate void DelegateUserStatsReceived(object s, MSteamUserStatsReceivedArgs e);

    public delegate void DelegateUserStatsStored(object s, MSteamUserStatsStoredArgs e);

    public delegate void DelegateUserStatsUnloaded(object s, MSteamSteamIDArgs e);
}
