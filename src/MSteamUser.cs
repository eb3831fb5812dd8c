/*
 * Exposes a native user interface and its stats callback as a .NET event. The constructor fetches
 * the interface pointer through MHelpers.SteamUser and creates a catcher, passing it this
 * instance. FireUserStatsReceived wraps the game and user IDs in MGameID and MSteamID and raises
 * OnUserStatsReceived with this instance as sender. Dispose(true) frees the catcher through
 * MHelpers.deleteCatcher.
 */
using System;
using System.Security;
using System.Security.Permissions;

namespace MSteam
{
    public partial class MSteamUser : System.IDisposable
	{

        /* Events */
        public event DelegateUserStatsReceived OnUserStatsReceived;

        protected void raise_OnUserStatsReceived(object sender, MSteamUserStatsReceivedArgs e)
        {
            DelegateUserStatsReceived handler = OnUserStatsReceived;
            if (handler != null)
                handler(sender, e);
        }

        #region IDisposable Members

        /// <summary>
        /// The catcher is released only on the managed path; a call with false frees nothing.
        /// </summary>
        protected virtual void Dispose(bool managed)
        {
            if (managed)
            {
                cpp_dispose   ();
            }

        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        unsafe ISteamUser* m_iSteamUser;
        unsafe SteamUserCallbackCatcher* _CallbackCatcher;

        public unsafe MSteamUser()
        {
            m_iSteamUser = MHelpers.SteamUser();
            // The catcher receives this instance, so it stays tied to it until cpp_dispose deletes
            // it.
            _CallbackCatcher = SteamUserCallbackCatcher.Create(this);
        }

        internal void FireUserStatsReceived(CGameID gameID, int result, CSteamID user)
        {
            this.raise_OnUserStatsReceived(this, new MSteamUserStatsReceivedArgs(new MGameID(gameID), result, new MSteamID(user)));
        }

        unsafe void cpp_dispose()
        {
            MHelpers.deleteCatcher(ref _CallbackCatcher);
        }
	}
}
