// Stand-in for Infragistics.Win appearances (Infragistics is served by no registry here):
// an appearance is a plain bag of the visual settings the controls read when they paint.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public enum Alpha { Default, Opaque, Transparent }

    public enum DefaultableBoolean { Default, True, False }

    public enum HAlign { Default, Left, Center, Right }

    public enum UIElementButtonStyle { Default, Flat, Button3D, VisualStudio2005ToolbarButton }

    [Serializable]
    public abstract partial class AppearanceBase
    {
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        /// <summary>An Image, or an index into the owning control's image list.</summary>
        public object Image { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
        public HAlign TextHAlign { get; set; }

        /// <summary>True when any setting differs from its default.</summary>
        internal bool HasSettings
        {
            get
            {
                return !this.ForeColor.IsEmpty || !this.BackColor.IsEmpty || !this.BorderColor.IsEmpty
                    || this.Image != null || this.ThemedElementAlpha != Alpha.Default || this.TextHAlign != HAlign.Default;
            }
        }

        /// <summary>
        /// Copies each requested setting this appearance has into <paramref name="data"/> and takes it
        /// off <paramref name="requestedProps"/>, so an appearance merged later cannot override it.
        /// </summary>
        public void MergeData(ref AppearanceData data, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !this.ForeColor.IsEmpty)
            {
                data.ForeColor = this.ForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !this.BackColor.IsEmpty)
            {
                data.BackColor = this.BackColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !this.BorderColor.IsEmpty)
            {
                data.BorderColor = this.BorderColor;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
            if ((requestedProps & AppearancePropFlags.Image) != 0 && this.Image != null)
            {
                data.Image = this.Image;
                requestedProps &= ~AppearancePropFlags.Image;
            }
            if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 && this.TextHAlign != HAlign.Default)
            {
                data.TextHAlign = this.TextHAlign;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }
        }
    }

    [Serializable]
    public partial class Appearance : AppearanceBase
    {
    }
}
