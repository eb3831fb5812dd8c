// Stand-in for the Steamworks SDK's global functions (the Steam client is a host program this
// machine lacks): one native object per interface, the callback queue that the Steam client fills
// and RunCallbacks empties, and Shutdown.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static unsafe class SteamAPI
{
    static ISteamApps* s_apps;
    static ISteamFriends* s_friends;
    static ISteamUser* s_user;
    static ISteamUserStats* s_userStats;
    static ISteamUtils* s_utils;
    static ISteamRemoteStorage* s_remoteStorage;

    static readonly List<(IntPtr catcher, Type type, Action<object> handler)> s_handlers = new List<(IntPtr, Type, Action<object>)>();
    static readonly Queue<object> s_callbacks = new Queue<object>();

    public static ISteamApps* SteamApps() { return Interface(ref s_apps); }
    public static ISteamFriends* SteamFriends() { return Interface(ref s_friends); }
    public static ISteamUser* SteamUser() { return Interface(ref s_user); }
    public static ISteamUserStats* SteamUserStats() { return Interface(ref s_userStats); }
    public static ISteamUtils* SteamUtils() { return Interface(ref s_utils); }
    public static ISteamRemoteStorage* SteamRemoteStorage() { return Interface(ref s_remoteStorage); }

    static T* Interface<T>(ref T* instance) where T : unmanaged
    {
        if (instance == null)
            instance = (T*)NativeMemory.AllocZeroed((nuint)sizeof(T));
        return instance;
    }

    /// <summary>
    /// Registers a handler for the callbacks of type T under the catcher's address.
    /// </summary>
    public static void RegisterCallback<T>(void* catcher, Action<T> handler) where T : unmanaged
    {
        s_handlers.Add(((IntPtr)catcher, typeof(T), callback => handler((T)callback)));
    }

    /// <summary>
    /// Removes every handler registered under the catcher's address.
    /// </summary>
    public static void UnregisterCallbacks(void* catcher)
    {
        IntPtr address = (IntPtr)catcher;
        s_handlers.RemoveAll(h => h.catcher == address);
    }

    /// <summary>
    /// Queues a callback as the Steam client sends it; the next RunCallbacks delivers it.
    /// </summary>
    public static void PostCallback<T>(T callback) where T : unmanaged
    {
        s_callbacks.Enqueue(callback);
    }

    /// <summary>
    /// Delivers the queued callbacks, in order, to the handlers registered for their type; a game
    /// calls it every frame. A handler removed by an earlier one is not called.
    /// </summary>
    public static void RunCallbacks()
    {
        while (s_callbacks.Count > 0)
        {
            object callback = s_callbacks.Dequeue();
            foreach (var h in s_handlers.ToArray())
            {
                if (h.type == callback.GetType() && s_handlers.Contains(h))
                    h.handler(callback);
            }
        }
    }

    /// <summary>
    /// Ends the Steam API: the callbacks still queued are never delivered.
    /// </summary>
    public static void Shutdown()
    {
        s_callbacks.Clear();
    }
}
