/*
 * Declares the gdi32 calls for copying pixels between device contexts: a memory DC made compatible
 * with a source, a compatible bitmap selected into it, and BitBlt to copy a region across. The
 * handles from CreateCompatibleDC and CreateCompatibleBitmap are freed with DeleteDC and
 * DeleteObject.
 */
using System;
using System.Runtime.InteropServices;

namespace CaptureTools.Natives
{
    /// <summary>
    /// Raster operation codes for BitBlt.
    /// </summary>
    internal enum TernaryRasterOperations : uint
    {
        /// <summary>
        /// Copies the source pixels to the destination unchanged.
        /// </summary>
        SRCCOPY = 0x00CC0020
    }

    /// <summary>
    /// Win32 gdi32 declarations.
    /// </summary>
    internal static class Gdi32
    {
        #region Native Methods
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int width, int height);

        /// <summary>
        /// Returns the object that was selected before, which is the one to select back before
        /// deleting.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool BitBlt(IntPtr hdc, int x, int y, int width, int height, IntPtr hdcSource, int xSource, int ySource, TernaryRasterOperations rop);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject(IntPtr obj);
        #endregion
    }
}
