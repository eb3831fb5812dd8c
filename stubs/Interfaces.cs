// Stand-in for the Steamworks SDK's interfaces (the Steam client is a host program this machine
// lacks): only the members that MSteam calls. Each is one native object, handed out by SteamAPI.
using System;
using System.IO;
using System.Runtime.InteropServices;

public struct ISteamApps
{
}

public struct ISteamUtils
{
}

public struct ISteamUserStats
{
}

public struct ISteamFriends
{
    /// <summary>
    /// The overlay opens (no overlay is drawn: a renderer is not rebuilt), so the client sends
    /// GameOverlayActivated_t.
    /// </summary>
    public void ActivateGameOverlay(string pchDialog)
    {
        SteamAPI.PostCallback(new GameOverlayActivated_t { m_bActive = 1 });
    }
}

public struct ISteamUser
{
    /// <summary>
    /// The signed-in user: a sign-in service is not rebuilt, so it is always this one account.
    /// </summary>
    public CSteamID GetSteamID()
    {
        return new CSteamID(76561197960265729UL);
    }
}

/// <summary>
/// Steam Cloud: the files are kept in a folder, and all of them together may take at most Quota
/// bytes.
/// </summary>
public unsafe struct ISteamRemoteStorage
{
    public static string Folder = Path.Combine(AppContext.BaseDirectory, "remote");
    public static ulong Quota = 100 * 1024 * 1024;

    static string PathOf(sbyte* pchFile)
    {
        return Path.Combine(Folder, Marshal.PtrToStringAnsi((IntPtr)pchFile));
    }

    static string[] Files()
    {
        return Directory.Exists(Folder) ? Directory.GetFiles(Folder) : new string[0];
    }

    public int GetFileCount()
    {
        return Files().Length;
    }

    public bool FileExists(sbyte* pchFile)
    {
        return File.Exists(PathOf(pchFile));
    }

    public int GetFileSize(sbyte* pchFile)
    {
        return FileExists(pchFile) ? (int)new FileInfo(PathOf(pchFile)).Length : 0;
    }

    /// <summary>
    /// Writes the file whole, replacing an older one; false when the cloud would then hold more
    /// than Quota bytes.
    /// </summary>
    public bool FileWrite(sbyte* pchFile, void* pvData, int cubData)
    {
        GetQuota(out _, out ulong available);
        if ((ulong)cubData > available + (ulong)GetFileSize(pchFile))
            return false;
        Directory.CreateDirectory(Folder);
        File.WriteAllBytes(PathOf(pchFile), new ReadOnlySpan<byte>(pvData, cubData));
        return true;
    }

    /// <summary>
    /// Reads at most cubDataToRead bytes of the file and gives the number read.
    /// </summary>
    public int FileRead(sbyte* pchFile, void* pvData, int cubDataToRead)
    {
        byte[] data = File.ReadAllBytes(PathOf(pchFile));
        int read = Math.Min(data.Length, cubDataToRead);
        data.AsSpan(0, read).CopyTo(new Span<byte>(pvData, read));
        return read;
    }

    public bool GetQuota(out ulong pnTotalBytes, out ulong puAvailableBytes)
    {
        ulong used = 0;
        foreach (string file in Files())
            used += (ulong)new FileInfo(file).Length;
        pnTotalBytes = Quota;
        puAvailableBytes = used < Quota ? Quota - used : 0;
        return true;
    }
}
