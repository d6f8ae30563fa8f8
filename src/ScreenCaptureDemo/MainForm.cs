/*
 * A demo window that, while capture is on, grabs the chosen display or window on each timer tick
 * and paints the newest bitmap stretched over the panel. It also shows an average capture time.
 * The constructor fills both lists, the selection handlers store the current target, and the
 * button toggles rendering. The tick swaps bitmaps under a lock that painting also takes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CaptureTools;

namespace ScreenCaptureDemo
{
    public partial class MainForm : Form
    {
        #region Private Fields
        /// <summary>
        /// A 1x1 placeholder gives the lock and the Dispose call an object before the first capture
        /// replaces it.
        /// </summary>
        Bitmap bitmap = new Bitmap(1, 1);
        /// <summary>
        /// Holds up to ten recent capture times in milliseconds, newest first.
        /// </summary>
        LinkedList<double> capturetimes = new LinkedList<double>();
        double capturetime = -1;
        bool rendering;
        WindowInfo window;
        Screen screen = Screen.PrimaryScreen;
        #endregion

        #region Constructor
        public MainForm()
        {
            this.InitializeComponent();

            // iterate over all screens
            foreach (var display in Screen.AllScreens)
            {
                // add to list
                var index = screenList.Items.Add($"Display {screenList.Items.Count + 1}: {ScreenInterrogatory.DeviceFriendlyName(display)}");

                // select as default
                if (display.Primary)
                    screenList.DefaultItem = screenList.Items[index];
            }

            // if no selection is made, use the default.
            if (screenList.DefaultItem != null)
                screenList.SelectedItem = screenList.DefaultItem;

            // get all windows
            foreach (var window in CaptureUtils.GetAllWindows())
                windowList.Items.Add(window);

            // select first window
            if (windowList.Items.Count > 0)
                windowList.SelectedIndex = 0;
        }
        #endregion

        #region Event Handlers
        private void renderPanel1_Paint(object sender, PaintEventArgs e)
        {
            if (this.rendering)
            {
                lock (this.bitmap)
                    e.Graphics.DrawImage(this.bitmap, e.Graphics.VisibleClipBounds);

                // FPS comes from the averaged time: 25 ms gives 40.0 FPS.
                var text = string.Format("Capture: {0:0.00} ms ({1:0.0} FPS)", this.capturetime, 1000d / this.capturetime);
                var size = e.Graphics.MeasureString(text, this.Font);
                e.Graphics.FillRectangle(Brushes.Black, 0, 0, size.Width + 2, size.Height + 2);
                e.Graphics.DrawString(text, this.Font, Brushes.WhiteSmoke, 1, 1);
            }
        }

        private void captureButton_Click(object sender, EventArgs e)
        {
            this.rendering = !this.rendering;
            this.captureButton.Text = this.rendering ? "Stop Capture" : "Start Capture";

            // A single repaint clears the last frame, because the paint handler now skips drawing.
            if (!this.rendering)
                this.renderPanel1.Invalidate();
        }

        private void screenList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The constructor added one item per Screen.AllScreens entry, in order. An index past
            // the current array end is ignored.
            if (this.screenList.SelectedItem == null || this.screenList.SelectedIndex >= Screen.AllScreens.Length)
                return;

            this.screen = Screen.AllScreens[this.screenList.SelectedIndex];
        }

        private void windowList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.windowList.SelectedItem == null)
                return;

            this.window = (WindowInfo)this.windowList.SelectedItem;
        }

        private void captureApplicationCheck_CheckedChanged(object sender, EventArgs e)
        {
            // A single assignment enables the window list exactly when the box is checked and
            // gives the screen list the opposite state.
            this.screenList.Enabled = !(this.windowList.Enabled = this.captureApplicationCheck.Checked);
        }
        #endregion

        #region Private Methods
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!this.rendering)
                return;

            // take screenshot of display
            Stopwatch sw = Stopwatch.StartNew();
            Bitmap bitmap = null;

            // If neither branch applies, bitmap stays null, and the previous frame and average are
            // kept.
            if (!this.captureApplicationCheck.Checked && this.screen != null)
                bitmap = CaptureUtils.CaptureScreen(this.screen, this.captureMouseCheck.Checked);
            else if (this.captureApplicationCheck.Checked && !this.window.Handle.Equals(IntPtr.Zero))
                bitmap = CaptureUtils.CaptureWindow(this.window, this.captureMouseCheck.Checked);

            sw.Stop();

            // update render
            if (bitmap != null)
            {
                // Ticks divided by Frequency gives seconds, and multiplying by 1000 gives
                // milliseconds: 500,000 ticks at 10,000,000 per second is 50 ms.
                this.capturetime = UpdateAverage(this.capturetimes, (double)sw.ElapsedTicks / Stopwatch.Frequency * 1000);
                lock (this.bitmap)
                {
                    // dispose old image
                    this.bitmap.Dispose();

                    // set new image
                    this.bitmap = bitmap;
                }

                this.renderPanel1.Invalidate();
            }
        }

        /// <summary>
        /// Adds the value at the front, trims the list to ten entries and returns their mean. After
        /// 10, 20 and 30 it returns 20. The list is never empty at the division, since a value has
        /// just been added.
        /// </summary>
        private double UpdateAverage(LinkedList<double> list, double value)
        {
            list.AddFirst(value);
            while (list.Count > 10)
                list.RemoveLast();

            double sum = 0, count = 0;
            foreach(var val in list)
            {
                sum += val;
                count++;
            }

            return sum / count; 
        }
        #endregion
    }
}
