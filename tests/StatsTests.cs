/*
 * Checks the user, stats and leaderboard wrappers. Posted stats and leaderboard callbacks must
 * reach the matching events with their fields converted. Received stats must also be split by
 * whether they concern the signed-in account. Game ids must compare either by their whole 64-bit
 * value or by their app id alone.
 */
using System.Collections.Generic;
using System.Linq;
using MSteam;
using Xunit;

public unsafe class StatsTests
{
    /// <summary>
    /// ISteamUser.GetSteamID always returns the same account, so this is the id that counts as
    /// signed in.
    /// </summary>
    static readonly CSteamID SignedIn = SteamAPI.SteamUser()->GetSteamID();
    /// <summary>
    /// Any id other than SignedIn: stats for it must not reach the stats wrapper's own-user event.
    /// </summary>
    static readonly CSteamID Another = new CSteamID(76561197960265999UL);

    [Fact]
    public void ReceivedStatsReachTheUsersEventOnlyForTheSignedInUser()
    {
        using MSteamUser user = new MSteamUser();
        using MSteamUserStats stats = new MSteamUserStats();
        List<MSteamUserStatsReceivedArgs> ofUser = new List<MSteamUserStatsReceivedArgs>();
        List<MSteamUserStatsReceivedArgs> global = new List<MSteamUserStatsReceivedArgs>();
        List<MSteamUserStatsReceivedArgs> own = new List<MSteamUserStatsReceivedArgs>();
        user.OnUserStatsReceived += (s, e) => ofUser.Add(e);
        stats.OnUserStatsReceivedGlobal += (s, e) => global.Add(e);
        // This event is expected to get only the signed-in account's stats, while
        // OnUserStatsReceivedGlobal and the user's event get every callback.
        stats.OnUserStatsReceived += (s, e) => own.Add(e);

        // Both callbacks carry game id 480. Only eResult and the user differ, which lets the lists
        // below tell the two apart.
        SteamAPI.PostCallback(new UserStatsReceived_t { m_nGameID = 480, m_eResult = 1, m_steamIDUser = SignedIn });
        SteamAPI.PostCallback(new UserStatsReceived_t { m_nGameID = 480, m_eResult = 2, m_steamIDUser = Another });
        SteamAPI.RunCallbacks();

        Assert.True(stats.IsCurrentUser());
        Assert.Equal(new[] { 1, 2 }, ofUser.Select(e => e.eResult));
        Assert.Equal(new[] { 1, 2 }, global.Select(e => e.eResult));
        Assert.Equal(new[] { 1 }, own.Select(e => e.eResult));
        // CGameID.AppID keeps the low 24 bits, and 480 fits in them whole, so the app id read back
        // is 480.
        Assert.True(own[0].GameID.CompareAppID(new AppID(480)));
    }

    [Fact]
    public void StoredAndUnloadedStatsReachTheirEventsAndTheirGameIdsCompare()
    {
        using MSteamUserStats stats = new MSteamUserStats();
        List<MSteamUserStatsStoredArgs> stored = new List<MSteamUserStatsStoredArgs>();
        MSteamSteamIDArgs unloaded = null;
        stats.OnUserStatsStored += (s, e) => stored.Add(e);
        stats.OnUserStatsUnloaded += (s, e) => unloaded = e;

        SteamAPI.PostCallback(new UserStatsStored_t { m_nGameID = 480, m_eResult = 1 });
        SteamAPI.PostCallback(new UserStatsStored_t { m_nGameID = 480, m_eResult = 8 });
        // (1UL << 32) | 480 keeps 480 in the low 24 bits but sets bit 32. AppID still gives 480,
        // yet the whole value differs from the first two ids.
        SteamAPI.PostCallback(new UserStatsStored_t { m_nGameID = (1UL << 32) | 480, m_eResult = 1 });
        SteamAPI.PostCallback(new UserStatsUnloaded_t { m_steamIDUser = Another });
        SteamAPI.RunCallbacks();

        Assert.Equal(new[] { 1, 8, 1 }, stored.Select(e => e.eResult));
        // op_Equality compares the whole id. The first two are both 480, while the third differs
        // above the low 24 bits.
        Assert.True(stored[0].GameID.op_Equality(stored[1].GameID));
        Assert.False(stored[0].GameID.op_Equality(stored[2].GameID));
        Assert.True(stored[0].GameID.CompareAppID(new AppID(480)));
        Assert.True(stored[2].GameID.CompareAppID(new AppID(480)));
        Assert.NotNull(unloaded.SteamID);
        stored[1].GameID.Dispose();
        // A second Dispose of the same game id is expected not to throw.
        stored[1].GameID.Dispose();
    }

    [Fact]
    public void AnUploadedScoreReachesOnUploadScoreWithTheCallFinished()
    {
        using MLeaderboard leaderboard = new MLeaderboard();
        List<MSteamLeaderboardUploadedArgs> uploads = new List<MSteamLeaderboardUploadedArgs>();
        bool workingInHandler = true;
        // IsWorking is read inside the handler and must already be false, meaning the upload call
        // counts as finished by the time its result is raised.
        leaderboard.OnUploadScore += (s, e) => { uploads.Add(e); workingInHandler = leaderboard.IsWorking(); };

        // m_bScoreChanged is 2 and is still expected to read as true, so any nonzero byte counts
        // as set.
        SteamAPI.PostCallback(new LeaderboardScoreUploaded_t { m_bSuccess = 1, m_nScore = 1234, m_bScoreChanged = 2, m_nGlobalRankNew = 9, m_nGlobalRankPrevious = 12 });
        SteamAPI.PostCallback(new LeaderboardScoreUploaded_t { m_bSuccess = 0, m_nScore = 1234 });
        SteamAPI.RunCallbacks();

        MSteamLeaderboardUploadedArgs uploaded = uploads[0];
        Assert.True(uploaded.SuccessFullUploaded);
        Assert.False(uploads[1].SuccessFullUploaded);
        Assert.True(uploaded.ScoreChanged);
        Assert.Equal((1234, 9, 12), (uploaded.Score, uploaded.RankNew, uploaded.RankOld));
        Assert.False(workingInHandler);
    }

    [Fact]
    public void AFindResultTellsWhetherTheBoardWasFound()
    {
        using MLeaderboard leaderboard = new MLeaderboard();
        List<bool> found = new List<bool>();
        leaderboard.OnLeaderboardFindResult += (s, e) => found.Add(e.Value);

        SteamAPI.PostCallback(new LeaderboardFindResult_t { m_hSteamLeaderboard = 77, m_bLeaderboardFound = 1 });
        // A found flag of 0 must read as false; the handle is left at zero here.
        SteamAPI.PostCallback(new LeaderboardFindResult_t { m_bLeaderboardFound = 0 });
        SteamAPI.RunCallbacks();

        Assert.Equal(new[] { true, false }, found);
    }

    [Fact]
    public void ADownloadCarriesItsEntryCount()
    {
        using MLeaderboard leaderboard = new MLeaderboard();
        MSteamLeaderboardArgs downloaded = null;
        leaderboard.OnDownloadScore += (s, e) => downloaded = e;

        // No success field is posted, yet the download is expected to read as successful, with the
        // entry count of 5 passed through.
        SteamAPI.PostCallback(new LeaderboardScoresDownloaded_t { m_cEntryCount = 5 });
        SteamAPI.RunCallbacks();

        Assert.True(downloaded.SuccessFullDownloaded);
        Assert.Equal(5, downloaded.NumberOfDataEntries);
    }
}
