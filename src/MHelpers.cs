using System;
using System.Runtime.InteropServices;

namespace MSteam
{
    /// <summary>
    /// The native objects that the wrappers own, and the SDK's interface accessors handed on.
    /// </summary>
    internal static unsafe class MHelpers
    {
        /// <summary>
        /// A native copy of value; the wrapper that keeps it frees it with delete.
        /// </summary>
        internal static T* @new<T>(T value) where T : unmanaged
        {
            T* p = (T*)NativeMemory.Alloc((nuint)sizeof(T));
            *p = value;
            return p;
        }

        internal static void delete(void* p)
        {
            NativeMemory.Free(p);
        }

        /// <summary>
        /// Unregisters every handler of the catcher, then frees it and clears the wrapper's field.
        /// </summary>
        internal static void deleteCatcher<T>(ref T* catcher) where T : unmanaged
        {
            SteamAPI.UnregisterCallbacks(catcher);
            delete(catcher);
            catcher = null;
        }

        internal static UInt64 get_U64(CGameID* gameID)
        {
            return gameID->ConvertToUint64();
        }

        internal static ISteamApps* SteamApps() { return SteamAPI.SteamApps(); }
        internal static ISteamFriends* SteamFriends() { return SteamAPI.SteamFriends(); }
        internal static ISteamUser* SteamUser() { return SteamAPI.SteamUser(); }
        internal static ISteamUserStats* SteamUserStats() { return SteamAPI.SteamUserStats(); }
        internal static ISteamUtils* SteamUtils() { return SteamAPI.SteamUtils(); }
        internal static ISteamRemoteStorage* SteamRemoteStorage() { return SteamAPI.SteamRemoteStorage(); }
    }
}
