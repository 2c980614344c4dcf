// Stand-in for Infragistics.Win appearances (Infragistics is served by no registry here):
// an appearance is a plain bag of the visual settings the controls read when they paint.
using System.Drawing;

namespace Infragistics.Win
{
    public enum Alpha { Default, Opaque, Transparent }

    public enum DefaultableBoolean { Default, True, False }

    public enum HAlign { Default, Left, Center, Right }

    public enum UIElementButtonStyle { Default, Flat, Button3D, VisualStudio2005ToolbarButton }

    public abstract partial class AppearanceBase
    {
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        /// <summary>An Image, or an index into the owning control's image list.</summary>
        public object Image { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
        public HAlign TextHAlign { get; set; }
    }

    public partial class Appearance : AppearanceBase
    {
    }
}
