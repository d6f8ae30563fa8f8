using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using CaptureTools.Natives.Structs;

namespace CaptureTools.Natives
{
    /// <summary>
    /// Win32 user32 declarations and the helpers CaptureUtils calls.
    /// </summary>
    internal static class User32
    {
        #region Constants
        const int DI_NORMAL = 0x0003;
        #endregion

        #region Native Methods
        delegate bool EnumWindowsProc(IntPtr handle, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetCursorInfo(ref NativeCursorInfo cursorInfo);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr handle);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr handle, IntPtr hdc);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ScreenToClient(IntPtr handle, ref NativePoint point);

        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnumDisplaySettings(string deviceName, int modeNumber, ref DEVMODE devMode);

        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnumDisplayDevices(string device, int deviceNumber, ref DISPLAY_DEVICE displayDevice, int flags);

        [DllImport("user32.dll")]
        public static extern uint GetDpiForWindow(IntPtr handle);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool GetClientRect(IntPtr handle, out NativeRectangle rectangle);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool DrawIconEx(IntPtr hdc, int x, int y, IntPtr icon, int width, int height, int step, IntPtr brush, int flags);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool EnumWindows(EnumWindowsProc callback, IntPtr lParam);

        [DllImport("user32.dll")]
        static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool IsWindowVisible(IntPtr handle);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern int GetWindowTextLength(IntPtr handle);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern int GetWindowText(IntPtr handle, StringBuilder text, int maxCount);
        #endregion

        #region Public Methods
        // the client area of a window, at 0, 0
        public static Rectangle GetClientRect(IntPtr handle)
        {
            GetClientRect(handle, out NativeRectangle rectangle);
            return Rectangle.FromLTRB(rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);
        }

        // whether a screen point lies on the client area of a window
        public static bool IsPointOnWindow(IntPtr handle, NativePoint point)
        {
            // point is a copy, so converting it leaves the caller's as it is
            ScreenToClient(handle, ref point);
            return GetClientRect(handle).Contains(point.X, point.Y);
        }

        // draws the cursor at its location; a width and height of 0 keep its own size
        public static bool DrawCursor(IntPtr hdc, NativeCursorInfo cursorInfo, int width, int height)
        {
            return DrawIconEx(hdc, cursorInfo.Location.X, cursorInfo.Location.Y, cursorInfo.Cursor, width, height, 0, IntPtr.Zero, DI_NORMAL);
        }

        // the top-level windows of a process, optionally only the visible ones and those with a title
        public static List<IntPtr> GetWindowHandles(Process process, bool visibleOnly, bool titledOnly)
        {
            List<IntPtr> handles = new List<IntPtr>();

            // walk all top-level windows and keep this process's
            EnumWindows((handle, lParam) =>
            {
                GetWindowThreadProcessId(handle, out int processId);
                if (processId == process.Id && (!visibleOnly || IsWindowVisible(handle)) && (!titledOnly || GetWindowTextLength(handle) > 0))
                    handles.Add(handle);

                // go on with the next window
                return true;
            }, IntPtr.Zero);

            return handles;
        }

        // the title bar text of a window
        public static string GetWindowTitle(IntPtr handle)
        {
            StringBuilder title = new StringBuilder(GetWindowTextLength(handle) + 1);
            GetWindowText(handle, title, title.Capacity);
            return title.ToString();
        }
        #endregion
    }
}
