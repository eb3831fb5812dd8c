using System;
using System.Runtime.InteropServices;

namespace MSteam
{
    /// <summary>
    /// Wrapper for FriendGameInfo_t
    /// </summary>	
    public class MFriendGameInfo : IDisposable
    {
        #region Members

        /// <summary>
        /// Raw native pointer handed out by getFriendGameInfo_t; this class never allocates or
        /// frees the memory it points to.
        /// </summary>
        unsafe private FriendGameInfo_t* m_info;

        #endregion

        #region Methods

        internal unsafe FriendGameInfo_t* getFriendGameInfo_t()
        {
            return m_info;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        private void Cleanup()
        {
        }

        /// <summary>
        /// Standard IDisposable method
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            // Cleanup is empty, so disposing releases nothing and leaves the memory behind m_info
            // untouched.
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
    }
}
