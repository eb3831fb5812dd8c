/*
 * Wraps the cs_Content* file-store functions. Each method that takes a file name copies it into an
 * unmanaged ANSI buffer, passes that pointer to the native call, and frees the buffer afterwards.
 * StoreFile writes text as raw UTF-16 bytes, and LoadFile reads the bytes back as UTF-16, so a
 * file round-trips only when it is both written and read through this class. The constructor and
 * cpp_dispose do nothing, and the class keeps no state between calls.
 */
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
            return cs_ContentGetFileCount();
        }

        public bool FileExists(string fileName)
        {
            bool exists;

            unsafe
            {
                // The name becomes a null-terminated ANSI copy in unmanaged memory, which is freed
                // right after the native call.
                sbyte* name = (sbyte*)Marshal.StringToHGlobalAnsi(fileName).ToPointer();

                exists = cs_ContentFileExists(name);
                Marshal.FreeHGlobal(new IntPtr(name));

            }
            return exists;
        }

        public int GetFileSize(string fileName)
        {
            int size;

            unsafe
            {
                sbyte* name = (sbyte*)Marshal.StringToHGlobalAnsi(fileName).ToPointer();

                size = cs_ContentGetFileSize(name);
                Marshal.FreeHGlobal(new IntPtr(name));

            }
            return size;
        }

        public int GetSpaceInfoUsed()
        {
            return cs_ContentGetSpaceInfoUsed();
        }

        public int GetSpaceInfoFree()
        {
            return cs_ContentGetSpaceInfoFree();
        }

        public bool StoreFile(string fileName, string data)
        {
            bool stored;

            unsafe
            {
                long result;
                // The byte count is UTF-16 length, two bytes per char, which matches the buffer
                // that StringToHGlobalUni yields. For example, "abc" gives 6 bytes.
                int size = data.Length * sizeof(char);

                sbyte* name = (sbyte*)Marshal.StringToHGlobalAnsi(fileName).ToPointer();

                // The text is copied as UTF-16 into its own unmanaged buffer; only size bytes of
                // it are passed, so the trailing null is not stored.
                void* text = Marshal.StringToHGlobalUni(data).ToPointer();

                result = cs_ContentStoreFile(name, text, size);
                Marshal.FreeHGlobal(new IntPtr(text));
                Marshal.FreeHGlobal(new IntPtr(name));
                // Only the lowest bit of the native result decides success: a result of 3 counts
                // as stored, while 2 does not.
                stored = (result & 0x01) != 0;

            }
            return stored;

        }

        public string LoadFile(string fileName)
        {
            string text = null;

            unsafe
            {
                sbyte* name = (sbyte*)Marshal.StringToHGlobalAnsi(fileName).ToPointer();

                // A missing file skips the size query and the load entirely, so the method returns
                // null rather than an empty string.
                if (cs_ContentFileExists(name))
                {
                    int size = cs_ContentGetFileSize(name);

                    // The buffer is sized in bytes from the size the store reports for the file.
                    IntPtr buffer = Marshal.AllocHGlobal(size);

                    cs_ContentLoadFile(name, buffer.ToPointer(), size);

                    // The byte count is halved to get a character count, so an odd size drops the
                    // last byte; for example, 7 bytes yields 3 characters.
                    text = Marshal.PtrToStringUni(buffer, size / sizeof(char));

                    Marshal.FreeHGlobal(buffer);
                }

                // The name buffer is freed on both the found and the missing path.
                Marshal.FreeHGlobal(new IntPtr(name));

                return text;
            }

        }
 

        #endregion
    }

}
