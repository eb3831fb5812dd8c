namespace MSteam
{
    /// <summary>
    /// The calls of MSteamStorage into Steam Cloud, through the SDK's ISteamRemoteStorage.
    /// </summary>
    public partial class MSteamStorage
    {
        private unsafe int cs_ContentGetFileCount()
        {
            return MHelpers.SteamRemoteStorage()->GetFileCount();
        }

        private unsafe bool cs_ContentFileExists(sbyte* fileName)
        {
            return MHelpers.SteamRemoteStorage()->FileExists(fileName);
        }

        private unsafe int cs_ContentGetFileSize(sbyte* fileName)
        {
            return MHelpers.SteamRemoteStorage()->GetFileSize(fileName);
        }

        /// <summary>
        /// Bytes stored: the quota less what is still available.
        /// </summary>
        private unsafe int cs_ContentGetSpaceInfoUsed()
        {
            MHelpers.SteamRemoteStorage()->GetQuota(out ulong total, out ulong available);
            return (int)(total - available);
        }

        private unsafe int cs_ContentGetSpaceInfoFree()
        {
            MHelpers.SteamRemoteStorage()->GetQuota(out _, out ulong available);
            return (int)available;
        }

        /// <summary>
        /// Bit 0 of the result is set when the file was written.
        /// </summary>
        private unsafe long cs_ContentStoreFile(sbyte* fileName, void* data, int size)
        {
            return MHelpers.SteamRemoteStorage()->FileWrite(fileName, data, size) ? 1 : 0;
        }

        /// <summary>
        /// Gives the number of bytes read.
        /// </summary>
        private unsafe int cs_ContentLoadFile(sbyte* fileName, void* data, int size)
        {
            return MHelpers.SteamRemoteStorage()->FileRead(fileName, data, size);
        }
    }
}
