namespace MSteam
{
    // Each catcher is a native object whose address is the key that its handlers are registered
    // under; it hands the Steam callbacks of its kind to the Fire methods of the wrapper that
    // created it, and MHelpers.deleteCatcher unregisters them all.

    internal struct SteamFriendsCallbackCatcher
    {
        internal static unsafe SteamFriendsCallbackCatcher* Create(MSteamFriends parent)
        {
            SteamFriendsCallbackCatcher* self = MHelpers.@new(new SteamFriendsCallbackCatcher());
            SteamAPI.RegisterCallback<GameOverlayActivated_t>(self, p => parent.FireGameOverlayActivated(p.m_bActive != 0));
            SteamAPI.RegisterCallback<AvatarImageLoaded_t>(self, p => parent.FireAvatarImageLoaded(p.m_steamID, p.m_iImage, p.m_iWide, p.m_iTall));
            SteamAPI.RegisterCallback<PersonaStateChange_t>(self, p => parent.FirePersonaStateChange(new CSteamID(p.m_ulSteamID), p.m_nChangeFlags));
            return self;
        }
    }

    internal struct SteamUtilsCallbackCatcher
    {
        internal static unsafe SteamUtilsCallbackCatcher* Create(MSteamUtils parent)
        {
            SteamUtilsCallbackCatcher* self = MHelpers.@new(new SteamUtilsCallbackCatcher());
            SteamAPI.RegisterCallback<SteamShutdown_t>(self, p => parent.FireSteamShutdown());
            return self;
        }
    }

    internal struct SteamUserCallbackCatcher
    {
        internal static unsafe SteamUserCallbackCatcher* Create(MSteamUser parent)
        {
            SteamUserCallbackCatcher* self = MHelpers.@new(new SteamUserCallbackCatcher());
            SteamAPI.RegisterCallback<UserStatsReceived_t>(self, p => parent.FireUserStatsReceived(new CGameID(p.m_nGameID), p.m_eResult, p.m_steamIDUser));
            return self;
        }
    }

    internal struct SteamUserStatsCallbackCatcher
    {
        internal static unsafe SteamUserStatsCallbackCatcher* Create(MSteamUserStats parent)
        {
            SteamUserStatsCallbackCatcher* self = MHelpers.@new(new SteamUserStatsCallbackCatcher());
            SteamAPI.RegisterCallback<UserStatsReceived_t>(self, p => parent.FireUserStatsReceived(new CGameID(p.m_nGameID), p.m_eResult, p.m_steamIDUser));
            SteamAPI.RegisterCallback<UserStatsStored_t>(self, p => parent.FireUserStatsStored(new CGameID(p.m_nGameID), p.m_eResult));
            SteamAPI.RegisterCallback<UserStatsUnloaded_t>(self, p => parent.FireUserStatsUnloaded(p.m_steamIDUser));
            return self;
        }
    }

    /// <summary>
    /// The type of MSteamUserStats' call-result field: nothing there starts a call whose result it
    /// would catch, so none is ever created.
    /// </summary>
    internal struct SteamUserStatsCallResultCatcher
    {
    }

    internal struct MLeaderboardCallResultCatcher
    {
        internal static unsafe MLeaderboardCallResultCatcher* Create(MLeaderboard parent)
        {
            MLeaderboardCallResultCatcher* self = MHelpers.@new(new MLeaderboardCallResultCatcher());
            SteamAPI.RegisterCallback<LeaderboardScoreUploaded_t>(self, p => parent.FireOnUploadScore(&p, false));
            SteamAPI.RegisterCallback<LeaderboardFindResult_t>(self, p => parent.FireOnLeaderboardFindResult(&p, false));
            SteamAPI.RegisterCallback<LeaderboardScoresDownloaded_t>(self, p => parent.FireOnDownloadScore(&p, false));
            return self;
        }
    }
}
