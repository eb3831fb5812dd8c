/*
 * Drives each wrapper once, the way a game would, and prints every answer. It stores and reloads a
 * cloud text, then reads the file count, the file size and the space figures. It then opens the
 * overlay, whose notice is printed only after SteamAPI.RunCallbacks delivers the queued callback.
 * Last, it disposes the wrappers.
 */
using System;
using MSteam;

// Uses MSteam as a game does and prints what comes back.
Console.WriteLine("RestartAppIfNecessary: " + MSteamUtils.RestartAppIfNecessary());

MSteamUtils utils = new MSteamUtils();
MSteamStorage storage = new MSteamStorage();
MSteamFriends friends = new MSteamFriends();

Console.WriteLine("StoreFile(save.txt, \"Größe 42 – Grüße\"): " + storage.StoreFile("save.txt", "Größe 42 – Grüße"));
Console.WriteLine("LoadFile(save.txt): " + storage.LoadFile("save.txt"));
Console.WriteLine("LoadFile(missing.txt) is null: " + (storage.LoadFile("missing.txt") == null));
Console.WriteLine("GetFileCount: " + storage.GetFileCount());
Console.WriteLine("GetFileSize(save.txt): " + storage.GetFileSize("save.txt"));
Console.WriteLine("GetSpaceInfoUsed: " + storage.GetSpaceInfoUsed());
Console.WriteLine("GetSpaceInfoFree: " + storage.GetSpaceInfoFree());

friends.OnGameOverlayActivated += (s, e) => Console.WriteLine("OnGameOverlayActivated: " + e.Value);
friends.ActivateGameOverlay("Friends");
// The overlay notice waits in the callback queue until this call delivers it to the handler above.
SteamAPI.RunCallbacks();

friends.Dispose();
storage.Dispose();
utils.Dispose();
