/*
 * Turns native user-stats callbacks into .NET events. The constructor stores the stats interface,
 * marks the instance as the local user, records the signed-in user's account ID, and creates a
 * callback catcher, passing it this instance. Received stats for any user raise
 * OnUserStatsReceivedGlobal, and those whose account ID matches the recorded one also raise
 * OnUserStatsReceived. The stored and unloaded notifications are wrapped and raised as events.
 * Dispose frees the callback catcher through MHelpers.deleteCatcher.
 */
using System;
using System.Security;
using System.Security.Permissions;

namespace MSteam
{
    public partial class MSteamUserStats : System.IDisposable
	{
        /* Events */
        public event DelegateUserStatsReceived OnUserStatsReceivedGlobal;
        public event DelegateUserStatsReceived OnUserStatsReceived;
        public event DelegateUserStatsStored OnUserStatsStored;
        public event DelegateUserStatsUnloaded OnUserStatsUnloaded;

        /// <summary>
        /// Holds only the 32-bit account ID, read once in the constructor, so matching in
        /// FireUserStatsReceived compares account IDs rather than full Steam IDs.
        /// </summary>
        uint m_UsersSteamID;

        /* Pointers */
        unsafe ISteamUserStats*            m_iSteamUserStats;
        unsafe SteamUserStatsCallbackCatcher* _CallbackCatcher;
        unsafe SteamUserStatsCallResultCatcher* _CallResultCatcher;

        private UInt64 m_UserStatsCallResultHandle;
        private bool m_LocalUser;

        /// <summary>
        /// The stats of the signed-in user.
        /// </summary>
        public unsafe MSteamUserStats()
        {
            m_iSteamUserStats = MHelpers.SteamUserStats();
            m_LocalUser = true;
            // This reads through the user interface pointer without a null test, so it needs
            // MHelpers.SteamUser to return a live interface at construction.
            m_UsersSteamID = MHelpers.SteamUser()->GetSteamID().GetAccountID();
            _CallbackCatcher = SteamUserStatsCallbackCatcher.Create(this);
        }

        protected void raise_OnUserStatsReceivedGlobal(object sender, MSteamUserStatsReceivedArgs e)
        {
            DelegateUserStatsReceived handler = OnUserStatsReceivedGlobal;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnUserStatsReceived(object sender, MSteamUserStatsReceivedArgs e)
        {
            DelegateUserStatsReceived handler = OnUserStatsReceived;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnUserStatsStored(object sender, MSteamUserStatsStoredArgs e)
        {
            DelegateUserStatsStored handler = OnUserStatsStored;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnUserStatsUnloaded(object sender, MSteamSteamIDArgs e)
        {
            DelegateUserStatsUnloaded handler = OnUserStatsUnloaded;
            if (handler != null)
                handler(sender, e);
        }

        public bool IsCurrentUser()
        {
            // Returns the flag that the constructor sets to true.
            return m_LocalUser;
        }

        /// <summary>
        /// Every user's stats reach OnUserStatsReceivedGlobal; those of m_UsersSteamID reach
        /// OnUserStatsReceived as well.
        /// </summary>
        internal void FireUserStatsReceived(CGameID gameID, int result, CSteamID user)
        {
            MSteamUserStatsReceivedArgs args = new MSteamUserStatsReceivedArgs(new MGameID(gameID), result, new MSteamID(user));
            // The global event is raised first and the filtered one second, and both receive the
            // same args object, so a change a handler makes to it is seen by the later handlers.
            this.raise_OnUserStatsReceivedGlobal(this, args);
            // For example, stats for account 42, while 42 is recorded, reach both events; stats
            // for account 7 reach only the global one.
            if (user.GetAccountID() == m_UsersSteamID)
                this.raise_OnUserStatsReceived(this, args);
        }

        internal void FireUserStatsStored(CGameID gameID, int result)
        {
            this.raise_OnUserStatsStored(this, new MSteamUserStatsStoredArgs(new MGameID(gameID), result));
        }

        internal void FireUserStatsUnloaded(CSteamID user)
        {
            this.raise_OnUserStatsUnloaded(this, new MSteamSteamIDArgs(new MSteamID(user)));
        }


        #region IDisposable Members

        unsafe void cpp_dispose()
        {
            // The catcher field is passed by ref, so deleteCatcher can both free it and update the
            // stored pointer.
            MHelpers.deleteCatcher(ref _CallbackCatcher);
        }

        protected virtual void Dispose(bool managed)
        {
            if (managed)
            {
                cpp_dispose      ();
            }

        }

        public void Dispose()
        {
            // After Dispose(true) has freed the catcher, finalization is suppressed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
