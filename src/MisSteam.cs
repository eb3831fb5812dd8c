using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MSteam
{
    /// <summary>
    /// Wrapper for AppID_t
    /// </summary>	
    public class AppID : IDisposable
    {
        #region Members
        /// <summary>
        /// Plain copy of the native app id; the class holds no native memory, so Dispose has
        /// nothing to release.
        /// </summary>
        uint m_id;
        #endregion

        #region Methods
        private void Cleanup()
        {
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Constructor
        //--------------------------------------------------------------------------------------------------
        internal AppID( uint id )
        {
            // Internal constructor: only code inside this assembly can create an AppID from a raw
            // value.
            m_id = id;
        }

        internal uint GetAppID()
        {
            return m_id;
        }



        /// <summary>
        /// Standard IDisposable method
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                Cleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion
    };

    /// <summary>
    /// Carries an opaque 64-bit leaderboard handle from the native API into later native calls;
    /// disposing frees nothing on the native side.
    /// </summary>
    public class SteamLeaderboardHandle : IDisposable
    {
        #region Members
        ulong m_handle;
        #endregion

        #region Methods

        private void Cleanup()
        {
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Constructor
        //--------------------------------------------------------------------------------------------------
        internal SteamLeaderboardHandle(ulong handle)
        {
            m_handle = handle;
        }

        /// <summary>
        /// Returns the raw value for native calls; Dispose leaves it unchanged because Cleanup does
        /// not touch it.
        /// </summary>
        internal ulong GetHandle()
        {
            return m_handle;
        }



        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                Cleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion
    };

    /// <summary>
    /// Same shape as SteamLeaderboardHandle, but a separate type, so a handle for downloaded
    /// entries cannot be passed where a leaderboard handle is expected.
    /// </summary>
    public class SteamLeaderboardEntriesHandle : IDisposable
    {
        #region Members
        ulong m_handle;
        #endregion

        #region Methods

        private void Cleanup()
        {
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Constructor
        //--------------------------------------------------------------------------------------------------
        internal SteamLeaderboardEntriesHandle( ulong handle )
        {
            m_handle = handle;
        }

        internal ulong GetHandle()
        {
            return m_handle;
        }


        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                Cleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion
    };

    /// <summary>
    /// Wraps the 64-bit id of a pending asynchronous Steam API call.
    /// </summary>
    public class SteamAPICallHandle : IDisposable
    {
        #region Members
        ulong m_handle;
        #endregion

        #region Methods
        private void Cleanup()
        {
        }

        /// <summary>
        /// Zero is the Steamworks value for an invalid API call, so a handle built from 0 means no
        /// request was issued and no result will arrive for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Valid()
        { return m_handle != 0; }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Constructor
        //--------------------------------------------------------------------------------------------------
        internal SteamAPICallHandle(ulong handle)
        {
            m_handle = handle;
        }

        internal ulong GetHandle()
        {
            return m_handle;
        }



        /// <summary>
        /// Standard IDisposable method
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                Cleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion
    };

    //--------------------------------------------------------------------------------------------------
    // Purpose: Class wraps an CGameID
    //--------------------------------------------------------------------------------------------------
    public class MGameID : IDisposable
    {
        #region Members

        /// <summary>
        /// Owned native CGameID: Cleanup deletes it, so the pointer must not be shared with another
        /// wrapper or used after Dispose.
        /// </summary>
        unsafe CGameID* m_cGameID;

        #endregion

        internal unsafe MGameID(CGameID gameID)
        {
            m_cGameID = MHelpers.@new(gameID);
        }

        #region Methods

        unsafe private void Cleanup()
        {
            // Frees the native object and clears the pointer, so a second Dispose frees
            // nothing.
            MHelpers.delete(m_cGameID);
            m_cGameID = null;
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Returns true if this ID and rhs point to the same game ID
        //--------------------------------------------------------------------------------------------------
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool  op_Equality(MGameID rhs)
        {
            // Compares the full 64-bit encodings, so two IDs are equal only if every field packed
            // into them matches. rhs must be non-null, or reading rhs.m_cGameID throws
            // NullReferenceException.
            return MHelpers.get_U64(m_cGameID) == MHelpers.get_U64(rhs.m_cGameID);
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Compare the app id
        //--------------------------------------------------------------------------------------------------
		[return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool  CompareAppID(AppID id)
        {
            // Only the game ID's app id field is compared, so a mod or shortcut of the app matches
            // too.
            return m_cGameID->AppID() == id.GetAppID();
        }


        /// <summary>
        /// Standard IDisposable method
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            // The native delete happens only on this path; with disposing false nothing is
            // released.
            if (disposing)
            {
                // get rid of unmanaged resources
                Cleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion
    };

    /// <summary>
    /// Owns a native CSteamID under the same rules as MGameID: each instance needs its own native
    /// object.
    /// </summary>
    public class MSteamID : IDisposable
    {
        #region Members
        unsafe CSteamID* m_cSteamID;
        #endregion

        internal unsafe MSteamID(CSteamID steamID)
        {
            m_cSteamID = MHelpers.@new(steamID);
        }

        #region Methods

        unsafe private void Cleanup()
        {
            // The pointer is cleared, so a second Dispose, from event args or leaderboard
            // entries that share this MSteamID, frees nothing.
            MHelpers.delete(m_cSteamID);
            m_cSteamID = null;
        }


        protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] Boolean disposing )
        {
            if ( disposing ) 
            {
                // get rid of unmanaged resources
                Cleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose( true );

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize( this );
        }

        #endregion
    };

    /// <summary>
    /// PersonaStateChanged_t
    /// </summary>	
    public class MSteamPersonaStateChangedArgs : EventArgs, IDisposable
    {
        /// <summary>
        /// Holds the caller's MSteamID reference, not a copy; disposing these args does not dispose
        /// it.
        /// </summary>
        public MSteamID SteamID;
        public int eChangeFlag;
        public MSteamPersonaStateChangedArgs(MSteamID steamID, int changeFlag)
        {
            this.SteamID = steamID;
            eChangeFlag = changeFlag;
        }

        #region Methods
        private void MarshalCleanup()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                MarshalCleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    };

    /// <summary>
    /// Carries a single flag; raise_OnLeaderboardFindResult uses it to report the outcome of a
    /// board search.
    /// </summary>
    public class MSteamBoolArgs : EventArgs, IDisposable
    {
        public bool Value;
        public MSteamBoolArgs([MarshalAs(UnmanagedType.U1)] bool boolValue)
        {
            Value = boolValue;
        }

        #region Methods
        private void MarshalCleanup()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                MarshalCleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    };


    /// <summary>
    /// SteamID is stored by reference and is not disposed with the args; ImageIndex, Width and
    /// Height are passed through with no range checks.
    /// </summary>
    public class MSteamAvatarImageLoadedArgs : EventArgs, IDisposable
    {
        public MSteamID SteamID;
        public int ImageIndex;
        public int Width;
        public int Height;
        public MSteamAvatarImageLoadedArgs(MSteamID steamID, int imageIndex, int width, int height)
        {
            SteamID = steamID;
            ImageIndex = imageIndex;
            Width = width;
            Height = height;
        }

        #region Methods
        private void MarshalCleanup()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                MarshalCleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    };

    /// <summary>
    /// UserStatsReceived_t
    /// </summary>
    public class MSteamUserStatsReceivedArgs : EventArgs, IDisposable
    {
        /// <summary>
        /// GameID and TargetUserSteamID are stored by reference; Dispose on these args leaves both
        /// alive.
        /// </summary>
        public MGameID GameID;
        /// <summary>
        /// The native result code is kept as a plain int, unchanged.
        /// </summary>
        public int eResult;
        public MSteamID TargetUserSteamID;
        public MSteamUserStatsReceivedArgs(MGameID gameID, int eResult, MSteamID targetUserSteamID)
        {
            GameID = gameID;
            this.eResult = eResult;
            TargetUserSteamID = targetUserSteamID;
        }

        #region Methods
        private void MarshalCleanup()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                MarshalCleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    };

    /// <summary>
    /// Same ownership as MSteamUserStatsReceivedArgs: GameID is referenced, not owned.
    /// </summary>
    public class MSteamUserStatsStoredArgs : EventArgs, IDisposable
    {
        public MGameID GameID;
        public int eResult;
        public MSteamUserStatsStoredArgs(MGameID gameID, int eResult)
        {
            GameID = gameID;
            this.eResult = eResult;
        }

        #region Methods
        private void MarshalCleanup()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                MarshalCleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    };

    public class MSteamSteamIDArgs : EventArgs, IDisposable
    {
        public MSteamID SteamID;
        public MSteamSteamIDArgs(MSteamID steamID)
        {
            SteamID = steamID;
        }

        #region Methods
        private void MarshalCleanup()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                MarshalCleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    };

    /// <summary>
    /// All three values are stored as given; nothing here checks NumberOfDataEntries against the
    /// size of any entry list.
    /// </summary>
    public class MSteamLeaderboardArgs : EventArgs, IDisposable
    {
        public bool SuccessFullDownloaded;
        public int eDataType;
        public int NumberOfDataEntries;
        public MSteamLeaderboardArgs([MarshalAs(UnmanagedType.U1)] bool success, int eType, int number)
        {
            SuccessFullDownloaded = success;
            eDataType = eType;
            NumberOfDataEntries = number;
        }

        #region Methods
        private void MarshalCleanup()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                MarshalCleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    };

    /// <summary>
    /// Values are copied from the upload result; RankOld minus RankNew gives the change in rank,
    /// e.g. 12 - 9 = 3.
    /// </summary>
    public class MSteamLeaderboardUploadedArgs : EventArgs, IDisposable
    {
        public bool SuccessFullUploaded;
        public bool ScoreChanged;
        public int Score;
        public int RankNew;
        public int RankOld;
        public MSteamLeaderboardUploadedArgs([MarshalAs(UnmanagedType.U1)] bool success, [MarshalAs(UnmanagedType.U1)] bool scoreChanged, int score, int newRank, int oldRank)
        {
            SuccessFullUploaded = success;
            ScoreChanged = scoreChanged;
            Score = score;
            RankNew = newRank;
            RankOld = oldRank;
        }

        #region Methods
        private void MarshalCleanup()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                MarshalCleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    };


    public partial class MLeaderboard : IDisposable
    {
        #region Members
        /// <summary>
        /// Raw board handle kept as ulong rather than wrapped in SteamLeaderboardHandle.
        /// </summary>
        ulong m_CurrentLeaderboard;
        /// <summary>
        /// Created once with the object and returned by reference from GetLeaderboardEntries, so
        /// callers share this list.
        /// </summary>
        List<MLeaderboardEntry> m_leaderboardEntries = new List<MLeaderboardEntry>();
        public event DelegateLeaderboardFindResult OnLeaderboardFindResult;
        unsafe MLeaderboardCallResultCatcher* m_callResultCatcher;
        unsafe ISteamUserStats* m_iSteamUserStats;
        public event DelegateOnDownloadScore OnDownloadScore;
        public event DelegateUploadScoreResult OnUploadScore;
        /// <summary>
        /// True while a native call result is pending; IsWorking reports it and FireOnUploadScore
        /// clears it.
        /// </summary>
        bool m_waitingForCallResult;
        ELeaderboardDataRequest m_RequestedDataType;
        ulong m_requestedNumberOfScores;
        #endregion

        #region Methods

        public unsafe MLeaderboard()
        {
            m_iSteamUserStats = MHelpers.SteamUserStats();
            m_callResultCatcher = MLeaderboardCallResultCatcher.Create(this);
        }

        unsafe private void Cleanup()
        {
            MHelpers.deleteCatcher(ref m_callResultCatcher);
        }

        protected void raise_OnLeaderboardFindResult(object sender, MSteamBoolArgs args)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            DelegateLeaderboardFindResult handler = OnLeaderboardFindResult;
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        protected void raise_OnDownloadScore(object sender, MSteamLeaderboardArgs args)
        {
            // Local copy for the same reason as in raise_OnLeaderboardFindResult.
            DelegateOnDownloadScore handler = OnDownloadScore;
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        protected void raise_OnUploadScore(object sender, MSteamLeaderboardUploadedArgs args)
        {
            // Local copy for the same reason as in raise_OnLeaderboardFindResult.
            DelegateUploadScoreResult handler = OnUploadScore;
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        /// <summary>
        /// Returns the live list, not a snapshot; any reference the caller keeps sees later changes
        /// to it.
        /// </summary>
        public List<MLeaderboardEntry> GetLeaderboardEntries()
        {
            return m_leaderboardEntries;
        }

		[return: MarshalAs(UnmanagedType.U1)]
        public bool IsWorking()
        {
            // Reads the local flag only; it does not query the native side.
            return m_waitingForCallResult;
        }

        unsafe internal void FireOnUploadScore(LeaderboardScoreUploaded_t* pResult, [MarshalAs(UnmanagedType.U1)] bool bIOFailure)
        {
            // success needs both a finished call and the server's success flag.
            bool success = !bIOFailure && pResult->m_bSuccess != 0;

            // Cleared before the event is raised, so a handler sees IsWorking() as false and can
            // start another request right away.
            m_waitingForCallResult = false;

            // The native flag is a byte; any nonzero value counts as a changed score.
            MSteamLeaderboardUploadedArgs args = new MSteamLeaderboardUploadedArgs(success, pResult->m_bScoreChanged != 0,
                pResult->m_nScore,
                pResult->m_nGlobalRankNew,
                pResult->m_nGlobalRankPrevious);
            // Handlers run synchronously inside this call.
            raise_OnUploadScore(this, args);

        }

        /// <summary>
        /// Keeps the board's handle for later requests; found only when the board exists.
        /// </summary>
        unsafe internal void FireOnLeaderboardFindResult(LeaderboardFindResult_t* pResult, [MarshalAs(UnmanagedType.U1)] bool bIOFailure)
        {
            m_waitingForCallResult = false;
            m_CurrentLeaderboard = pResult->m_hSteamLeaderboard;
            raise_OnLeaderboardFindResult(this, new MSteamBoolArgs(!bIOFailure && pResult->m_bLeaderboardFound != 0));
        }

        unsafe internal void FireOnDownloadScore(LeaderboardScoresDownloaded_t* pResult, [MarshalAs(UnmanagedType.U1)] bool bIOFailure)
        {
            m_waitingForCallResult = false;
            raise_OnDownloadScore(this, new MSteamLeaderboardArgs(!bIOFailure, (int)m_RequestedDataType, pResult->m_cEntryCount));
        }



        //--------------------------------------------------------------------------------------------------
        // Purpose: Standard IDisposable method
        //--------------------------------------------------------------------------------------------------
        //
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                Cleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion
    };

    /// <summary>
    /// One leaderboard row. Disposing it also disposes SteamID, so a row must not share its
    /// MSteamID with anything still in use.
    /// </summary>
    public class MLeaderboardEntry : IDisposable
    {
        #region Members

        public string PlayerName;
        public MSteamID SteamID;
        public int Rank;
        public int Score;
        public int Details;
        /// <summary>
        /// Boxed value type; MarshalCleanup disposes it only when the boxed type implements
        /// IDisposable.
        /// </summary>
        public ValueType TimeAchieved;
        public int PlayedTime;
        public int WeaponLevel;
        internal static int DetailsSize = 4;

        #endregion

        #region Methods

        private void MarshalCleanup()
        {
            // The null check lets entries created without a SteamID be disposed.
            if (SteamID != null)
            {
                SteamID.Dispose();
            }
            // The as cast gives null both when TimeAchieved is null and when its type lacks
            // IDisposable, so one check covers both.
            IDisposable timeAchieved = TimeAchieved as IDisposable;
            if (timeAchieved != null)
            {
                timeAchieved.Dispose();
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                MarshalCleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion
    };

    /// <summary>
    /// Holds the ISteamApps interface pointer obtained when the object is constructed.
    /// </summary>
    public class MSteamApps : IDisposable
    {

        #region Members

        unsafe ISteamApps* m_iSteamApps;

        #endregion


        #region Methods

        public unsafe MSteamApps()
        {
            m_iSteamApps = MHelpers.SteamApps();
        }

        private unsafe void Cleanup()
        {
            // The interface belongs to the Steam API, not this wrapper, so Cleanup only drops
            // the pointer and never frees it.
            m_iSteamApps = null;
        }



        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                // get rid of unmanaged resources
                Cleanup();
            }
        }

        //--------------------------------------------------------------------------------------------------
        // Purpose: Calls virtual Dispose
        //--------------------------------------------------------------------------------------------------
        //
        public void Dispose()
        {
            // Call our virtual method
            Dispose(true);

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion
    };

}
