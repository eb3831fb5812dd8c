// Stand-in for the Steamworks SDK's value types and callback structs (the Steam client is a host
// program this machine lacks): only the members that MSteam reads or that a test fills in.

/// <summary>A Steam account's 64-bit id.</summary>
public struct CSteamID
{
    ulong m_steamid;

    public CSteamID(ulong steamID)
    {
        m_steamid = steamID;
    }

    /// <summary>The account's number: the low 32 bits of the id.</summary>
    public uint GetAccountID()
    {
        return (uint)m_steamid;
    }
}

/// <summary>A game's 64-bit id: the app id in the low 24 bits, the type and mod above them.</summary>
public struct CGameID
{
    ulong m_ulGameID;

    public CGameID(ulong gameID)
    {
        m_ulGameID = gameID;
    }

    public ulong ConvertToUint64()
    {
        return m_ulGameID;
    }

    public uint AppID()
    {
        return (uint)(m_ulGameID & 0xFFFFFF);
    }
}

/// <summary>What a friend is playing; MSteam only passes the native pointer on.</summary>
public struct FriendGameInfo_t
{
}

/// <summary>Which entries a leaderboard download asks for; MSteam names no value.</summary>
public enum ELeaderboardDataRequest
{
}

public struct GameOverlayActivated_t
{
    public byte m_bActive;
}

public struct PersonaStateChange_t
{
    public ulong m_ulSteamID;
    public int m_nChangeFlags;
}

public struct AvatarImageLoaded_t
{
    public CSteamID m_steamID;
    public int m_iImage;
    public int m_iWide;
    public int m_iTall;
}

public struct SteamShutdown_t
{
}

public struct UserStatsReceived_t
{
    public ulong m_nGameID;
    public int m_eResult;
    public CSteamID m_steamIDUser;
}

public struct UserStatsStored_t
{
    public ulong m_nGameID;
    public int m_eResult;
}

public struct UserStatsUnloaded_t
{
    public CSteamID m_steamIDUser;
}

public struct LeaderboardFindResult_t
{
    public ulong m_hSteamLeaderboard;
    public byte m_bLeaderboardFound;
}

public struct LeaderboardScoresDownloaded_t
{
    public int m_cEntryCount;
}

public struct LeaderboardScoreUploaded_t
{
    public byte m_bSuccess;
    public int m_nScore;
    public byte m_bScoreChanged;
    public int m_nGlobalRankNew;
    public int m_nGlobalRankPrevious;
}
