/*
 * A panel with double buffering on, so repeated frame repaints don't flicker.
 */
using System.Windows.Forms;

namespace ScreenCaptureDemo
{
    public class RenderPanel : Panel
    {
        #region Constructor
        public RenderPanel()
        {
            this.DoubleBuffered = true;
        }
        #endregion
    }
}
