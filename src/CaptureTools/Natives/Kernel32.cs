using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace CaptureTools.Natives
{
    /// <summary>
    /// Win32 kernel32 declarations and the helper CaptureUtils calls.
    /// </summary>
    internal static class Kernel32
    {
        #region Constants
        const int PROCESS_QUERY_LIMITED_INFORMATION = 0x1000;
        #endregion

        #region Native Methods
        [DllImport("kernel32.dll")]
        static extern IntPtr OpenProcess(int desiredAccess, bool inheritHandle, int processId);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool QueryFullProcessImageName(IntPtr process, int flags, StringBuilder exeName, ref int size);

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool CloseHandle(IntPtr handle);
        #endregion

        #region Public Methods
        // the executable's file name, or empty if the process cannot be queried
        public static string GetProcessName(Process process)
        {
            // open with the least rights that allow the query
            IntPtr handle = OpenProcess(PROCESS_QUERY_LIMITED_INFORMATION, false, process.Id);

            try
            {
                // read the full path
                int size = 1024;
                StringBuilder path = new StringBuilder(size);
                return QueryFullProcessImageName(handle, 0, path, ref size) ? Path.GetFileName(path.ToString()) : string.Empty;
            }
            finally
            {
                CloseHandle(handle);
            }
        }
        #endregion
    }
}
