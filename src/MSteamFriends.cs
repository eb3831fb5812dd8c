/*
 * Exposes a native friends interface and its callbacks as .NET events. The constructor fetches the
 * interface pointer through MHelpers.SteamFriends and creates a callback catcher, passing it this
 * instance. The internal Fire methods wrap the raw IDs and values in argument objects and raise
 * the matching event with this instance as sender. ActivateGameOverlay forwards to the native
 * interface only when a pointer was obtained. Dispose releases the catcher through
 * MHelpers.deleteCatcher.
 */
using System;
using System.Security;
using System.Security.Permissions;

namespace MSteam
{
    public partial class MSteamFriends : System.IDisposable
	{
        public event DelegatePersonaStateChange OnPersonaStateChange;
        public event DelegateGameOverlayActivated OnGameOverlayActivated;
        public event DelegateAvatarImageLoaded OnAvatarImageLoaded;

        /// <summary>
        /// Native interface pointer, set once in the constructor; it may be null, which
        /// ActivateGameOverlay checks before each use.
        /// </summary>
        unsafe ISteamFriends* m_iSteamFriends;
        /// <summary>
        /// Catcher created with this instance and released by cpp_dispose.
        /// </summary>
        unsafe SteamFriendsCallbackCatcher* _CallbackCatcher;

        public unsafe MSteamFriends()
        {
            m_iSteamFriends = MHelpers.SteamFriends();
            _CallbackCatcher = SteamFriendsCallbackCatcher.Create(this);
        }

        protected void raise_OnPersonaStateChange(object sender, MSteamPersonaStateChangedArgs e)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null test and the call cannot cause a null invocation.
            DelegatePersonaStateChange handler = OnPersonaStateChange;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnGameOverlayActivated(object sender, MSteamBoolArgs e)
        {
            DelegateGameOverlayActivated handler = OnGameOverlayActivated;
            if (handler != null)
                handler(sender, e);
        }

        protected void raise_OnAvatarImageLoaded(object sender, MSteamAvatarImageLoadedArgs e)
        {
            DelegateAvatarImageLoaded handler = OnAvatarImageLoaded;
            if (handler != null)
                handler(sender, e);
        }

        public unsafe void ActivateGameOverlay(string pchDialog)
        {
            // With no interface, the call goes to FailedBecauseOfNull, which has an empty body, so
            // the overlay request is dropped without any error.
            if (m_iSteamFriends == null)
                FailedBecauseOfNull();
            else
                m_iSteamFriends->ActivateGameOverlay(pchDialog);
        }

        void FailedBecauseOfNull()
        {
        }

        internal void FireGameOverlayActivated(bool active)
        {
            this.raise_OnGameOverlayActivated(this, new MSteamBoolArgs(active));
        }

        internal void FireAvatarImageLoaded(CSteamID steamID, int imageIndex, int width, int height)
        {
            this.raise_OnAvatarImageLoaded(this, new MSteamAvatarImageLoadedArgs(new MSteamID(steamID), imageIndex, width, height));
        }

        internal void FirePersonaStateChange(CSteamID steamID, int changeFlags)
        {
            this.raise_OnPersonaStateChange(this, new MSteamPersonaStateChangedArgs(new MSteamID(steamID), changeFlags));
        }


        #region IDisposable Members

        unsafe void cpp_dispose()
        {
            MHelpers.deleteCatcher(ref _CallbackCatcher);
        }

        /// <summary>
        /// The catcher is freed only when managed is true; a call with false releases nothing.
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
            // Finalization is suppressed after the explicit release.
            GC.SuppressFinalize(this);
        }

        #endregion
	}
}
