// Stand-in for TD.Eyefinder.HeaderControl (served by no registry here): a panel with a header strip
// showing its Text; child controls are laid out below the strip.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TD.Eyefinder
{
    public enum HeaderStyle
    {
        /// <summary>A flat strip with the text on the left.</summary>
        Simple
    }

    public class HeaderControl : Panel
    {
        private Font headerFont;

        public HeaderControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            HeaderFont = new Font(Control.DefaultFont, FontStyle.Bold);
        }

        public HeaderStyle HeaderStyle { get; set; }

        public Font HeaderFont
        {
            get { return headerFont; }
            set
            {
                headerFont = value;
                Padding = new Padding(0, HeaderHeight, 0, 0);
                Invalidate();
            }
        }

        private int HeaderHeight
        {
            get { return headerFont.Height + 2; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle strip = new Rectangle(0, 0, ClientSize.Width, HeaderHeight);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, strip);
            TextRenderer.DrawText(e.Graphics, Text, headerFont, strip, SystemColors.ActiveCaptionText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
