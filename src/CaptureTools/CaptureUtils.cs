using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CaptureTools.Natives;
using CaptureTools.Natives.Structs;

namespace CaptureTools
{
    /// <summary>
    /// Helpers that capture a display or window client area into a bitmap, optionally with the
    /// cursor.
    /// </summary>
    internal static class CaptureUtils
    {
        #region Public Methods
        // captures the whole area of a display
        public static Bitmap CaptureScreen(Screen screen, bool captureMouse)
        {
            // Declared outside the try so a half-built bitmap can be disposed in the catch.
            Bitmap bitmap = null;

            try
            {
                // get size and DPI scaling
                var dpiScaling = GetScreenDPIScaling(screen);
                // Bounds are in scaled units; multiplying gives physical pixels. 1920 at 1.5 gives
                // 2880.
                var size = new Size((int)(screen.Bounds.Width * dpiScaling), (int)(screen.Bounds.Height * dpiScaling));

                // size bitmap
                bitmap = new Bitmap(size.Width, size.Height,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                // get graphics
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // capture screen
                    graphics.CopyFromScreen(screen.Bounds.Location, Point.Empty, size, CopyPixelOperation.SourceCopy);

                    // capture mouse
                    if (captureMouse)
                    {
                        // set up struct
                        NativeCursorInfo nativeCursorInfo = new NativeCursorInfo
                        {
                            Size = Marshal.SizeOf(typeof(NativeCursorInfo))
                        };

                        // capture cursor information, if it is visible
                        if (User32.GetCursorInfo(ref nativeCursorInfo) && nativeCursorInfo.Flags == 1)
                        {
                            // correct the point with offset
                            nativeCursorInfo.Location.Offset(-screen.Bounds.X, -screen.Bounds.Y).Scale(dpiScaling);

                            // get hdc of destination device
                            IntPtr hdc = graphics.GetHdc();

                            // draw cursor
                            User32.DrawCursor(
                                hdc,
                                nativeCursorInfo,
                                0,
                                0);

                            // release hdc
                            graphics.ReleaseHdc();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; callers get null and skip that frame.
                Console.WriteLine(ex.ToString());
                bitmap?.Dispose();
                bitmap = null;
            }

            return bitmap;
        }

        // captures the client area of a window
        public static Bitmap CaptureWindow(WindowInfo window, bool captureMouse)
        {
            // get window handle
            IntPtr handle = window.Handle;
            // A zero handle means no window is chosen, so nothing is captured.
            if (handle.Equals(IntPtr.Zero))
                return null;

            try
            {
                // get client rect
                var rectangle = User32.GetClientRect(handle);
                // Minimized or zero-size windows have an empty client rect, and a zero-size bitmap
                // cannot be created.
                if (rectangle.Width <= 0 || rectangle.Height <= 0)
                    return null;

                // get DPI scaling
                var dpiScaling = GetWindowDPIScaling(window);

                // scale
                rectangle.Scale(dpiScaling);

                // get two device context handles
                var sourceDeviceContext = User32.GetDC(handle);
                // Memory device context with the window's format, used as the target of the copy.
                var destinationDeviceContext = Gdi32.CreateCompatibleDC(sourceDeviceContext);

                // get handle to bitmap to use in the destination device context
                var bitmapHandle = Gdi32.CreateCompatibleBitmap(sourceDeviceContext, rectangle.Width, rectangle.Height);

                // select the bitmap into the destination device context
                Gdi32.SelectObject(destinationDeviceContext, bitmapHandle);

                // do the bitblt.
                Gdi32.BitBlt(destinationDeviceContext, 0, 0, rectangle.Width, rectangle.Height, sourceDeviceContext, 0, 0, TernaryRasterOperations.SRCCOPY);

                // do the cursor capture if specified
                if (captureMouse)
                {
                    // set up struct
                    NativeCursorInfo nativeCursorInfo = new NativeCursorInfo
                    {
                        Size = Marshal.SizeOf(typeof(NativeCursorInfo))
                    };

                    // capture cursor information, if it is visible
                    if (User32.GetCursorInfo(ref nativeCursorInfo) == true && nativeCursorInfo.Flags == 1)
                    {
                        // The cursor is drawn only while it is over this window.
                        if (User32.IsPointOnWindow(handle, nativeCursorInfo.Location))
                        {
                            // convert to client
                            User32.ScreenToClient(handle, ref nativeCursorInfo.Location);
                            // Client coordinates are scaled like the rectangle so the cursor lands
                            // on the same pixels.
                            nativeCursorInfo.Location.Scale(dpiScaling);

                            // draw on destination device context
                            User32.DrawCursor(
                                destinationDeviceContext,
                                nativeCursorInfo,
                                0,
                                0);
                        }
                    }
                }

                // create image
                Bitmap bitmap = Image.FromHbitmap(bitmapHandle);

                // release memory
                User32.ReleaseDC(handle, sourceDeviceContext);
                // Cleanup runs only on the success path; an exception before here leaves these
                // handles open.
                Gdi32.DeleteDC(destinationDeviceContext);
                // FromHbitmap makes its own copy, so the GDI bitmap can be deleted right after.
                Gdi32.DeleteObject(bitmapHandle);

                return bitmap;
            }
            catch (Exception ex)
            {
                // Unlike CaptureScreen, only the message is logged here.
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        // get all windows
        public static List<WindowInfo> GetAllWindows()
        {
            // One entry per window handle, so a process with several windows appears several
            // times.
            List<WindowInfo> windows = new List<WindowInfo>();

            // iterate over all processes
            foreach (var process in Process.GetProcesses())
            {
                try
                {
                    // skip useless process
                    if (process.Id == 0 || process.Id == 4 || process.Id == Process.GetCurrentProcess().Id
                        || process.MainWindowHandle == IntPtr.Zero)
                    {
                        // finally disposes the process again; a second Dispose has no further
                        // effect.
                        process.Dispose();
                        continue;
                    }

                    // get windows from this process
                    foreach (var handle in User32.GetWindowHandles(process, true, true))
                    {
                        // get the window title and process name
                        var title = $"{Kernel32.GetProcessName(process)} - {User32.GetWindowTitle(handle)}";

                        // add window to list
                        windows.Add(new WindowInfo(title, handle, process.Id));
                    }
                }
                finally
                {
                    // Runs on every path, including continue and exceptions from GetWindowHandles.
                    process?.Dispose();
                }
            }

            // return all windows
            return windows;
        }

        // method to determine DPI scaling for a display
        public static float GetScreenDPIScaling(Screen screen)
        {
            // get DEVMODE structure
            DEVMODE devmode = new DEVMODE
            {
                dmSize = (short)Marshal.SizeOf(typeof(DEVMODE))
            };

            // get settings
            User32.EnumDisplaySettings(screen.DeviceName, -1, ref devmode);

            // return as scaling factor.
            return (float)Math.Round(decimal.Divide(devmode.dmPelsWidth, screen.Bounds.Width), 2);
        }

        // method to determine DPI scaling factor for a window
        public static float GetWindowDPIScaling(WindowInfo windowInfo)
        {
            // get window
            if (windowInfo.Handle == IntPtr.Zero)
                return 96;

            // get DPI as scaling factor
            return (float)Math.Round((float)User32.GetDpiForWindow(windowInfo.Handle) / 96, 2);
        }
        #endregion
    }
}
