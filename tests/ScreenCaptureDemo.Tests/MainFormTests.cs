using System.Windows.Forms;
using Xunit;

namespace ScreenCaptureDemo.Tests
{
    public class MainFormTests
    {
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
                    Assert.StartsWith($"Display {i + 1}: {bounds.Width}x{bounds.Height} ", (string)screens.Items[i]);
                    if (Screen.AllScreens[i].Primary)
                        Assert.Equal(i, screens.SelectedIndex);
                }
            }
        }
    }
}
