using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

namespace MSteam
{
    public partial class MSteamStorage : System.IDisposable
    {
        #region Constructor

        public MSteamStorage()
        {

        }

        #endregion

        #region IDisposable Members

        private void cpp_dispose()
        {
        }

        protected virtual void Dispose (bool managed)
        {
            if ( managed )
            {
                cpp_dispose   ( );
            }

        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Storage

        public int GetFileCount()
        {
            int temp;

            temp = cs_ContentGetFileCount();

            return temp;
        }

        public bool FileExists(string fileName)
        {
            bool temp;

            unsafe
            {
                // File names are passed to native code as ANSI bytes; each unmanaged copy must be
                // freed with FreeHGlobal once the call returns.
                sbyte* m = (sbyte*)Marshal.StringToHGlobalAnsi(fileName).ToPointer();

                temp = cs_ContentFileExists(m);
                Marshal.FreeHGlobal(new IntPtr(m));

            }
            return temp;
        }

        public int GetFileSize(string fileName)
        {
            int temp;

            unsafe
            {
                sbyte* m = (sbyte*)Marshal.StringToHGlobalAnsi(fileName).ToPointer();

                temp = cs_ContentGetFileSize(m);
                Marshal.FreeHGlobal(new IntPtr(m));

            }
            return temp;
        }

        public int GetSpaceInfoUsed()
        {
            int temp;

            temp = cs_ContentGetSpaceInfoUsed();

            return temp;
        }

        public int GetSpaceInfoFree()
        {
            int temp;

            temp = cs_ContentGetSpaceInfoFree();

            return temp;
        }

        /// <summary>
        /// Returns true when the low bit of the native result is set.
        /// </summary>
        public bool StoreFile(string fileName, string data)
        {
            bool temp;

            unsafe
            {
                long size;
                // The byte count is UTF-16 length, two bytes per char, which matches the buffer
                // that StringToHGlobalUni yields. For example, "abc" gives 6 bytes.
                int size2 = data.Length * sizeof(char);

                sbyte* m = (sbyte*)Marshal.StringToHGlobalAnsi(fileName).ToPointer();

                void* n = Marshal.StringToHGlobalUni(data).ToPointer();

                // Both unmanaged buffers stay alive until the native store returns and are freed
                // right after.
                size = cs_ContentStoreFile(m, n, size2);
                Marshal.FreeHGlobal(new IntPtr(n));
                Marshal.FreeHGlobal(new IntPtr(m));
                temp = (size & 0x01) > 0 ? true : false;

            }
            return temp;

        }

        /// <summary>
        /// Returns null when the file does not exist; otherwise reads the whole reported size into
        /// a temporary unmanaged buffer.
        /// </summary>
        public string LoadFile(string fileName)
        {
            string temp = null;

            unsafe
            {
                sbyte* m = (sbyte*)Marshal.StringToHGlobalAnsi(fileName).ToPointer();

                if (cs_ContentFileExists(m))
                {
                    int size = cs_ContentGetFileSize(m);

                    IntPtr p = Marshal.AllocHGlobal(size);

                    void* t = p.ToPointer();

                    UInt32 read = (UInt32)(cs_ContentLoadFile(m, t, size) & 0xFFFFFFFF);

                    // The text length comes from the reported file size, not the read count,
                    // halved for two-byte chars: a 6-byte file yields 3 characters.
                    temp = Marshal.PtrToStringUni(p, (int)(size / sizeof(char)));

                    Marshal.FreeHGlobal(p);
                }

                // The name buffer is freed on both branches, after every native call that uses it.
                Marshal.FreeHGlobal(new IntPtr(m));

                return temp;
            }

        }
 

        #endregion
    }

}
