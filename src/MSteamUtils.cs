/*
 * Wraps the native Steam utilities interface. The constructor fetches the interface pointer and
 * creates a callback catcher that is given this instance, and Dispose releases that catcher and
 * then shuts down the Steam API. Subscribers to the shutdown event are notified through
 * FireSteamShutdown, with this instance as the sender.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
   
namespace MSteam
   {
       /// <summary>
       /// Class for accessing SteamUtils
       /// <para>The Steam Utils constains various function that deal with the Steam client itself, mostly initializtaion functions</para>
       /// </summary>
       public partial class MSteamUtils : IDisposable
       {
           private const uint SteamAppId = 0u;

           [DllImport("steam_api.dll", CallingConvention = CallingConvention.Cdecl)]
           [return: MarshalAs(UnmanagedType.U1)]
           private static extern bool SteamAPI_RestartAppIfNecessary(uint appId);

           /// <summary>
           /// Passes the fixed app id to the native check and returns its answer unchanged; the
           /// native bool is marshalled as a single byte.
           /// </summary>
           public static bool RestartAppIfNecessary()
           {
               return SteamAPI_RestartAppIfNecessary(SteamAppId);
           }
           private void FailedBecauseOfNull()
           {
           }

           #region Events

           private DelegateSteamShutdown m_OnSteamShutdown;

           public event DelegateSteamShutdown OnSteamShutdown
           {
               // Synchronized takes a lock on this instance, so concurrent subscribers cannot
               // overwrite each other's Combine result.
               [MethodImpl(MethodImplOptions.Synchronized)]
               add
               {
                   m_OnSteamShutdown = (DelegateSteamShutdown)System.Delegate.Combine(m_OnSteamShutdown, value);
               }

               [MethodImpl(MethodImplOptions.Synchronized)]
               remove
               {
                   m_OnSteamShutdown = (DelegateSteamShutdown)System.Delegate.Remove(m_OnSteamShutdown, value);
               }
           }


           protected void raise_OnSteamShutdown(object s, EventArgs e)
           {
               // Copying to a local first means that a handler removed on another thread between
               // the null check and the call cannot cause a null invocation.
               DelegateSteamShutdown eventDelegate = m_OnSteamShutdown;
               if (eventDelegate != null)
               {
                   eventDelegate(s, e);
               }
           }

           public void FireSteamShutdown()
           {
               // Handlers receive a null EventArgs, so they must not dereference e.
               raise_OnSteamShutdown(this, null);
           }

           private unsafe ISteamUtils* m_iSteamUtils; 
           private unsafe SteamUtilsCallbackCatcher* _CallbackCatcher;
           #endregion

           public unsafe MSteamUtils()
           {
               m_iSteamUtils = MHelpers.SteamUtils();
               _CallbackCatcher = SteamUtilsCallbackCatcher.Create(this);
           }

           /// <summary>
           /// Unregisters the shutdown notice, then ends the Steam API.
           /// </summary>
           private unsafe void end_program()
           {
               MHelpers.deleteCatcher(ref _CallbackCatcher);
               SteamAPI.Shutdown();
           }
           /// <summary>
           /// Only the explicit disposing path ends the Steam API; a false argument does nothing.
           /// </summary>
           protected virtual void Dispose(bool disposing)
           {
               if (disposing)
               {
                   end_program();
               }

           }



           #region IDisposable Members
           public void Dispose()
           {
               Dispose(true);
               GC.SuppressFinalize(this);
           }
           #endregion
       }

}
