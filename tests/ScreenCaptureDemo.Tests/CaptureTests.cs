/*
 * Integration tests that show a solid-coloured borderless form, move the real cursor, and check
 * pixels in captures of a display and of the form's client area; they also cover the Size and
 * NativePoint scaling helpers. Parallel runs are off because all the tests share one screen and
 * one cursor, and Screen.AllScreens[1] needs two displays.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CaptureTools;
using CaptureTools.Natives.Structs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScreenCaptureDemo.Tests
{
    public class CaptureTests
    {
        /// <summary>
        /// Alpha is 255, so GetPixel on a captured bitmap compares equal through ToArgb.
        /// </summary>
        static readonly Color Green = Color.FromArgb(255, 20, 200, 40);

        // a borderless form of a known colour at 100, 100, shown and painted
        internal static Form ShowForm()
        {
            var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), Size = new Size(200, 150), FormBorderStyle = FormBorderStyle.None, BackColor = Green };
            form.Show();
            Pump(500);
            return form;
        }

        internal static void Pump(int milliseconds)
        {
            for (var end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
        }

        [Fact]
        public void CaptureScreen_ShowsTheDisplayAndTheCursorWhereItIs()
        {
            using (var form = ShowForm())
            {
                // This point is inside the form, which covers 100 to 300 across and 100 to 250
                // down.
                Cursor.Position = new Point(150, 150);
                using (var plain = CaptureUtils.CaptureScreen(Screen.AllScreens[1], false))
                using (var withMouse = CaptureUtils.CaptureScreen(Screen.AllScreens[1], true))
                {
                    Assert.Equal(Screen.AllScreens[1].Bounds.Size, plain.Size);
                    Assert.Equal(Green.ToArgb(), plain.GetPixel(150, 150).ToArgb());
                    Assert.Equal(Green.ToArgb(), plain.GetPixel(152, 158).ToArgb());
                    // This pixel is just below and to the right of the hotspot, so it is under the
                    // cursor image only when the cursor is drawn.
                    Assert.NotEqual(Green.ToArgb(), withMouse.GetPixel(152, 158).ToArgb());
                    Assert.Equal(Green.ToArgb(), withMouse.GetPixel(250, 200).ToArgb());
                }
                Assert.Equal(Screen.AllScreens[0].Bounds.Size, CaptureUtils.CaptureScreen(Screen.AllScreens[0], false).Size);
            }
        }

        [Fact]
        public void CaptureWindow_ReturnsTheClientAreaWithTheCursorOnlyWhenOverIt()
        {
            using (var form = ShowForm())
            {
                var window = new WindowInfo("test", form.Handle, 0);
                // The borderless form's client origin is 100, 100, so this point is client 20, 20,
                // and pixel 22, 28 lies under the cursor.
                Cursor.Position = new Point(120, 120);
                Pump(100);
                using (var over = CaptureUtils.CaptureWindow(window, true))
                {
                    Assert.Equal(form.ClientSize, over.Size);
                    Assert.NotEqual(Green.ToArgb(), over.GetPixel(22, 28).ToArgb());
                    Assert.Equal(Green.ToArgb(), over.GetPixel(150, 100).ToArgb());
                }

                // This point is outside the form, so the cursor must not be drawn.
                Cursor.Position = new Point(500, 400);
                Pump(100);
                using (var away = CaptureUtils.CaptureWindow(window, true))
                    Assert.Equal(Green.ToArgb(), away.GetPixel(22, 28).ToArgb());
            }
        }

        [Fact]
        public void Scale_TruncatesAndOffsetScalesTheCursorPointInPlace()
        {
            var size = new Size(1366, 768);
            // 1366 × 1.25 = 1707.5, which truncates to 1707; 768 × 1.25 = 960.
            size.Scale(1.25f);
            Assert.Equal(new Size(1707, 960), size);

            var point = new NativePoint { X = 110, Y = 220 };
            // The point is 100, 200 after the offset, then 150, 300 after scaling; because the
            // asserts read point itself, both calls must change it in place.
            point.Offset(-10, -20).Scale(1.5f);
            Assert.Equal(150, point.X);
            Assert.Equal(300, point.Y);
        }
    }
}
