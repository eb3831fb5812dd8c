/*
 * Checks that each wrapper turns the SteamAPI callbacks its catcher receives into its events, with
 * the callback's fields carried into the event args. Callbacks are queued with PostCallback and
 * reach handlers only when RunCallbacks runs, so each test posts its callbacks first and then
 * asserts.
 */
using System.Collections.Generic;
using MSteam;
using Xunit;

public class CallbackTests
{
    [Fact]
    public void RestartAppIfNecessaryHandsOnTheNativeAnswer()
    {
        Assert.True(MSteamUtils.RestartAppIfNecessary());
    }

    [Fact]
    public void TheOverlayOpenedIsReportedAtTheNextRunCallbacks()
    {
        using MSteamFriends friends = new MSteamFriends();
        List<bool> active = new List<bool>();
        friends.OnGameOverlayActivated += (s, e) => active.Add(e.Value);

        friends.ActivateGameOverlay("Friends");
        // ActivateGameOverlay only queues a GameOverlayActivated_t, so no handler can have run
        // yet.
        Assert.Empty(active);

        SteamAPI.RunCallbacks();
        // The posted m_bActive is 1, which is nonzero, so the catcher reports true.
        Assert.Equal(new[] { true }, active);
    }

    [Fact]
    public void FriendsNoticesCarryTheirValues()
    {
        using MSteamFriends friends = new MSteamFriends();
        MSteamPersonaStateChangedArgs persona = null;
        MSteamAvatarImageLoadedArgs avatar = null;
        friends.OnPersonaStateChange += (s, e) => persona = e;
        friends.OnAvatarImageLoaded += (s, e) => avatar = e;

        SteamAPI.PostCallback(new PersonaStateChange_t { m_ulSteamID = 76561197960265730UL, m_nChangeFlags = 0x41 });
        SteamAPI.PostCallback(new AvatarImageLoaded_t { m_steamID = new CSteamID(76561197960265730UL), m_iImage = 7, m_iWide = 64, m_iTall = 32 });
        SteamAPI.RunCallbacks();

        // The change flags pass through unchanged: 0x41 posted is 0x41 read.
        Assert.Equal(0x41, persona.eChangeFlag);
        Assert.NotNull(persona.SteamID);
        Assert.Equal((7, 64, 32), (avatar.ImageIndex, avatar.Width, avatar.Height));
        Assert.NotNull(avatar.SteamID);
        // Disposing the same id twice is expected to pass without throwing.
        avatar.SteamID.Dispose();
        avatar.SteamID.Dispose();
    }

    [Fact]
    public void SteamShuttingDownRaisesOnSteamShutdown()
    {
        using MSteamUtils utils = new MSteamUtils();
        bool shutdown = false;
        utils.OnSteamShutdown += (s, e) => shutdown = true;

        SteamAPI.PostCallback(new SteamShutdown_t());
        SteamAPI.RunCallbacks();

        Assert.True(shutdown);
    }

    [Fact]
    public void ADisposedObjectsHandlersNoLongerRun()
    {
        List<string> raised = new List<string>();
        using MSteamFriends live = new MSteamFriends();
        live.OnGameOverlayActivated += (s, e) => raised.Add("live overlay");
        // Both this wrapper and live register for GameOverlayActivated_t. The user and stats
        // wrappers both register for UserStatsReceived_t. So every callback posted below has a
        // handler on a disposed object.
        MSteamFriends friends = new MSteamFriends();
        friends.OnGameOverlayActivated += (s, e) => raised.Add("overlay");
        MSteamUtils utils = new MSteamUtils();
        utils.OnSteamShutdown += (s, e) => raised.Add("shutdown");
        MSteamUser user = new MSteamUser();
        user.OnUserStatsReceived += (s, e) => raised.Add("user stats");
        MSteamUserStats stats = new MSteamUserStats();
        stats.OnUserStatsReceivedGlobal += (s, e) => raised.Add("stats");
        MLeaderboard leaderboard = new MLeaderboard();
        leaderboard.OnUploadScore += (s, e) => raised.Add("upload");

        // Disposal is expected to unregister each catcher's handlers. Only live keeps its
        // registration, so of the four callbacks only its overlay handler may run.
        friends.Dispose();
        utils.Dispose();
        user.Dispose();
        stats.Dispose();
        leaderboard.Dispose();
        SteamAPI.PostCallback(new GameOverlayActivated_t { m_bActive = 1 });
        SteamAPI.PostCallback(new SteamShutdown_t());
        SteamAPI.PostCallback(new UserStatsReceived_t());
        SteamAPI.PostCallback(new LeaderboardScoreUploaded_t());
        SteamAPI.RunCallbacks();

        Assert.Equal(new[] { "live overlay" }, raised);
    }
}
