// Stand-in for Infragistics.Win appearance resolution (Infragistics is served by no registry here):
// the resolved settings of merged appearances, and the holder of a control's appearance.
using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>The appearance settings, one flag each.</summary>
	[Flags]
	public enum AppearancePropFlags
	{
		ForeColor = 1,
		BackColor = 2,
		BorderColor = 4,
		Image = 8,
		TextHAlign = 16,
		TextVAlign = 32,
		TextTrimming = 64,
		AllRender = ForeColor | BackColor | BorderColor | Image | TextHAlign | TextVAlign | TextTrimming,
	}

	public enum VAlign { Default, Top, Middle, Bottom }

	public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

	/// <summary>How colors are printed.</summary>
	public enum ColorRenderMode { Default, Color, GrayScale, Monochrome }

	/// <summary>Settings resolved from merged appearances; it remembers which were set.</summary>
	public struct AppearanceData
	{
		private AppearancePropFlags setProps;
		private Color foreColor;
		private Color backColor;
		private Color borderColor;
		private object image;
		private HAlign textHAlign;
		private VAlign textVAlign;
		private TextTrimming textTrimming;

		public Color ForeColor
		{
			get { return this.foreColor; }
			set { this.foreColor = value; this.setProps |= AppearancePropFlags.ForeColor; }
		}

		public Color BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; this.setProps |= AppearancePropFlags.BackColor; }
		}

		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; this.setProps |= AppearancePropFlags.BorderColor; }
		}

		public object Image
		{
			get { return this.image; }
			set { this.image = value; this.setProps |= AppearancePropFlags.Image; }
		}

		public HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set { this.textHAlign = value; this.setProps |= AppearancePropFlags.TextHAlign; }
		}

		public VAlign TextVAlign
		{
			get { return this.textVAlign; }
			set { this.textVAlign = value; this.setProps |= AppearancePropFlags.TextVAlign; }
		}

		public TextTrimming TextTrimming
		{
			get { return this.textTrimming; }
			set { this.textTrimming = value; this.setProps |= AppearancePropFlags.TextTrimming; }
		}

		public bool HasPropertyBeenSet(AppearancePropFlags prop)
		{
			return (this.setProps & prop) == prop;
		}

		/// <summary>
		/// A new font when the appearance changes the font, otherwise null. Appearances here carry no
		/// font settings, so the base font always stays in use.
		/// </summary>
		public Font CreateFont(Font baseFont)
		{
			return null;
		}
	}

	/// <summary>Holds a control's appearance, created when first asked for.</summary>
	public class AppearanceHolder
	{
		private readonly SubObjectPropChangeEventHandler changed;
		private AppearanceBase appearance;

		public AppearanceHolder(SubObjectPropChangeEventHandler changed)
		{
			this.changed = changed;
		}

		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = value;
				this.OnChanged();
			}
		}

		internal AppearanceBase AppearanceIfCreated
		{
			get { return this.appearance; }
		}

		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		public bool ShouldSerialize()
		{
			return this.appearance != null && this.appearance.HasSettings;
		}

		public void Reset()
		{
			this.appearance = null;
			this.OnChanged();
		}

		private void OnChanged()
		{
			if (this.changed != null)
				this.changed(this);
		}
	}
}
