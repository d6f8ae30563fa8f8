/*
 * A combo box that draws its own items. The item held in DefaultItem is shown in bold, and the
 * highlight and disabled text colour are painted by hand.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ScreenCaptureDemo
{
    class DefaultComboBox : ComboBox
    {
        #region Constructor
        public DefaultComboBox()
        {
            // set up owner draw
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }
        #endregion

        #region Public Properties
        public object DefaultItem { get; set; }
        #endregion

        #region Protected Methods
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, and indexing Items with it would throw.
            if (e.Index < 0)
                return;

            // set up the font
            Font font = DefaultItem == this.Items[e.Index] ? new Font(this.Font, FontStyle.Bold) : this.Font;

            // paint the background
            var dropped = e.State.HasFlag(DrawItemState.Selected) && this.DroppedDown;

            // The fill below paints over DrawBackground. Highlight shows only while the list is
            // dropped down, so a selected item in the closed box keeps BackColor.
            e.DrawBackground();
            using (Brush brush = new SolidBrush(dropped ? SystemColors.Highlight : this.BackColor))
                e.Graphics.FillRectangle(brush, e.Bounds);

            // text is simple
            TextRenderer.DrawText(e.Graphics,
                                  this.Items[e.Index].ToString(),
                                  font,
                                  e.Bounds.Location,
                                  this.Enabled ? this.ForeColor : SystemColors.ControlDark);

            // focus the combo
            if (dropped)
                e.DrawFocusRectangle();

            // the bold font was made for this draw alone
            if (font != this.Font)
                font.Dispose();
        }
        #endregion
    }
}
