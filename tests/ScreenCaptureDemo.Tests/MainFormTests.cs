/*
 * Drives MainForm through its named controls and checks its private state by reflection. It covers
 * the display list and its default selection, a display capture that is started and then stopped,
 * and the switch to window capture when no window is chosen.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ScreenCaptureDemo.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Reads a private instance field by name; if the field is renamed, GetField returns null
        /// and this call throws.
        /// </summary>
        static T Field<T>(MainForm form, string name) =>
            (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        [Fact]
        public void ListsEachDisplayByItsMonitorAndSelectsThePrimary()
        {
            using (var form = new MainForm())
            {
                var screens = (ComboBox)form.Controls["screenList"];
                Assert.Equal(Screen.AllScreens.Length, screens.Items.Count);
                for (int i = 0; i < Screen.AllScreens.Length; i++)
                {
                    var bounds = Screen.AllScreens[i].Bounds;
                    // Each entry starts with its 1-based number and the display's size, for
                    // example "Display 2: 1920x1080 ".
                    Assert.StartsWith($"Display {i + 1}: {bounds.Width}x{bounds.Height} ", (string)screens.Items[i]);
                    if (Screen.AllScreens[i].Primary)
                        Assert.Equal(i, screens.SelectedIndex);
                }
            }
        }

        [Fact]
        public void Preview_CapturesTheChosenDisplayWhileStarted()
        {
            using (var form = new MainForm())
            {
                ((ComboBox)form.Controls["screenList"]).SelectedIndex = 1;
                var button = (Button)form.Controls["captureButton"];
                string running = null;
                // Clicking on Shown starts the capture only once the message loop is running.
                form.Shown += (s, e) => button.PerformClick();

                // the program's own timer runs for half a second, then Stop is pressed
                var stop = new Timer { Interval = 500 };
                // A Forms timer tick runs on the UI thread, so the button can be read and clicked
                // directly; its text is taken before the second click so the running label can be
                // checked.
                stop.Tick += (s, e) =>
                {
                    stop.Stop();
                    running = button.Text;
                    button.PerformClick();
                    form.Close();
                };
                stop.Start();
                // Blocks until form.Close ends the loop, after which the asserts check the state
                // that Stop left behind.
                Application.Run(form);

                Assert.Equal("Stop Capture", running);
                Assert.True(Field<double>(form, "capturetime") > 0);
                Assert.Equal(Screen.AllScreens[1].Bounds.Size, Field<Bitmap>(form, "bitmap").Size);
                Assert.Equal("Start Capture", button.Text);
                Assert.False(Field<bool>(form, "rendering"));
            }
        }

        [Fact]
        public void CaptureWindow_SwitchesTheListsAndCapturesNothingWithoutAWindow()
        {
            using (var form = new MainForm())
            {
                form.Show();
                var check = (CheckBox)form.Controls["captureApplicationCheck"];
                check.Checked = true;
                Assert.True(form.Controls["windowList"].Enabled);
                Assert.False(form.Controls["screenList"].Enabled);

                ((Button)form.Controls["captureButton"]).PerformClick();
                CaptureTests.Pump(200);
                // With no window in the list nothing is captured, and capturetime reads -1.
                Assert.Equal(-1, Field<double>(form, "capturetime"));

                check.Checked = false;
                Assert.False(form.Controls["windowList"].Enabled);
                Assert.True(form.Controls["screenList"].Enabled);
            }
        }
    }
}
