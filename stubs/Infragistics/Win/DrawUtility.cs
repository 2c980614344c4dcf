// Stand-in for Infragistics.Win.DrawUtility and XPThemes (Infragistics is served by no registry
// here): text drawing and color helpers on System.Drawing.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static class DrawUtility
	{
		/// <summary>Turns a color into what the render mode prints: itself, a gray, or black/white.</summary>
		public static Color AdjustColor(Color color, ColorRenderMode mode, bool isBackColor)
		{
			if (mode != ColorRenderMode.GrayScale && mode != ColorRenderMode.Monochrome)
				return color;
			int luminance = (color.R * 299 + color.G * 587 + color.B * 114) / 1000;
			if (mode == ColorRenderMode.GrayScale)
				return Color.FromArgb(color.A, luminance, luminance, luminance);
			// Back colors print white unless nearly black, so text on them stays readable.
			int threshold = isBackColor ? 32 : 128;
			return luminance < threshold ? Color.FromArgb(color.A, 0, 0, 0) : Color.FromArgb(color.A, 255, 255, 255);
		}

		public static void DrawString(Graphics g, string text, Font font, Brush brush, Rectangle rect, StringFormat format)
		{
			g.DrawString(text, font, brush, rect, format);
		}

		public static SizeF MeasureString(Graphics g, string text, Font font, int width, StringFormat format)
		{
			return g.MeasureString(text, font, width, format);
		}

		/// <summary>Moves <paramref name="rect"/> vertically within <paramref name="container"/>.</summary>
		public static void AdjustVAlign(VAlign align, ref Rectangle rect, Rectangle container)
		{
			switch (align)
			{
				case VAlign.Top:
					rect.Y = container.Top;
					break;
				case VAlign.Middle:
					rect.Y = container.Top + (container.Height - rect.Height) / 2;
					break;
				case VAlign.Bottom:
					rect.Y = container.Bottom - rect.Height;
					break;
			}
		}
	}

	public static class XPThemes
	{
		/// <summary>True when controls are drawn with visual styles.</summary>
		public static bool IsThemeActive
		{
			get { return Application.RenderWithVisualStyles; }
		}
	}
}
