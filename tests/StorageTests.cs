/*
 * Checks Steam Cloud storage through MSteamStorage, using a fresh folder for each test and a
 * 1000-byte quota. It checks that texts round-trip, that files are counted and measured in bytes,
 * and that a missing file loads as null. It also checks that a write exceeding the quota is
 * refused and leaves nothing behind.
 */
using System;
using System.IO;
using MSteam;
using Xunit;

// The Steam stand-in's state is process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StorageTests : IDisposable
{
    public StorageTests()
    {
        // Folder and Quota are static and shared by the whole process, so each test gets its own
        // folder, which Dispose deletes afterwards.
        ISteamRemoteStorage.Folder = Path.Combine(Path.GetTempPath(), "msteam-" + Guid.NewGuid());
        ISteamRemoteStorage.Quota = 1000;
    }

    public void Dispose()
    {
        if (Directory.Exists(ISteamRemoteStorage.Folder))
            Directory.Delete(ISteamRemoteStorage.Folder, true);
    }

    [Fact]
    public void StoredTextsLoadBackUnchangedAndAreCountedAndMeasured()
    {
        using MSteamStorage storage = new MSteamStorage();

        Assert.True(storage.StoreFile("save.txt", "Größe 42"));
        Assert.True(storage.StoreFile("notes.txt", "Ärger über Öl"));

        Assert.True(storage.FileExists("save.txt"));
        Assert.Equal("Größe 42", storage.LoadFile("save.txt"));
        Assert.Equal("Ärger über Öl", storage.LoadFile("notes.txt"));
        Assert.Equal(2, storage.GetFileCount());
        // 16 and 26 are two bytes per character for texts of 8 and 13 characters.
        Assert.Equal(16, storage.GetFileSize("save.txt"));
        Assert.Equal(26, storage.GetFileSize("notes.txt"));
        // Used space is the sum of both files, 16 + 26 = 42, and used plus free gives back the
        // quota of 1000.
        Assert.Equal(42, storage.GetSpaceInfoUsed());
        Assert.Equal(1000, storage.GetSpaceInfoUsed() + storage.GetSpaceInfoFree());
    }

    [Fact]
    public void AFileThatIsNotThereDoesNotExistAndLoadsAsNull()
    {
        using MSteamStorage storage = new MSteamStorage();

        Assert.False(storage.FileExists("missing.txt"));
        Assert.Null(storage.LoadFile("missing.txt"));
    }

    [Fact]
    public void AFullCloudRefusesTheFile()
    {
        // A quota of 10 is below the 16 bytes the text needs. FileWrite therefore returns false
        // before creating the folder, so the count below finds no files.
        ISteamRemoteStorage.Quota = 10;
        using MSteamStorage storage = new MSteamStorage();

        Assert.False(storage.StoreFile("save.txt", "Größe 42"));
        Assert.False(storage.FileExists("save.txt"));
        Assert.Equal(0, storage.GetFileCount());
    }
}
