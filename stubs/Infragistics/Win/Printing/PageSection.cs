// Stand-in for Infragistics.Win.Printing.PageSection (Infragistics is served by no registry here):
// a section of an UltraPrintDocument page with an appearance (back and border color, text color)
// and a padding; it fills its background, draws its border and serializes its settings.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// A page section holds an optional appearance and a padding, and serializes each only when
	/// set. Setting either one through its property raises PropertyChanged, named by the matching
	/// UltraPrintDocumentPropertyIds value. GetSectionArea shrinks a rectangle by one pixel on each
	/// side when a border color is set, then by the padding. PrintSection fills the back color and
	/// draws that one-pixel border, adjusting colors to the document's PrintColorStyle, or to full
	/// color when there is no document.
	/// </summary>
	public enum PageSectionArea { Outer, WithinBorders, WithinPadding }

	public enum UltraPrintDocumentPropertyIds { Appearance, Padding, ReverseTextOnEvenPages, TextLeft, TextCenter, TextRight }

	[Serializable]
	public abstract class PageSection : ISerializable, INotifyPropertyChanged
	{
		private readonly UltraPrintDocument document;
		private AppearanceBase appearance;
		private Padding padding = Padding.Empty;

		protected PageSection(UltraPrintDocument document)
		{
			this.document = document;
		}

		protected PageSection(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator entries = info.GetEnumerator();
			while (entries.MoveNext())
			{
				switch (entries.Current.Name)
				{
					case "Appearance":
						this.appearance = (AppearanceBase)Utils.DeserializeProperty(entries.Current, typeof(AppearanceBase), null);
						break;
					case "Padding":
						this.padding = (Padding)Utils.DeserializeProperty(entries.Current, typeof(Padding), Padding.Empty);
						break;
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>The document that prints this section; null for a section read from a stream.</summary>
		public UltraPrintDocument Document
		{
			get { return this.document; }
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
				this.NotifyPropChange(UltraPrintDocumentPropertyIds.Appearance);
			}
		}

		public Padding Padding
		{
			get { return this.padding; }
			set
			{
				this.padding = value;
				this.NotifyPropChange(UltraPrintDocumentPropertyIds.Padding);
			}
		}

		private bool HasBorder
		{
			get { return this.appearance != null && !this.appearance.BorderColor.IsEmpty; }
		}

		protected void NotifyPropChange(UltraPrintDocumentPropertyIds propertyId)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyId.ToString()));
		}

		public virtual bool ShouldSerialize()
		{
			return (this.appearance != null && this.appearance.HasSettings) || this.padding != Padding.Empty;
		}

		public virtual void Reset()
		{
			this.Appearance = null;
			this.Padding = Padding.Empty;
		}

		/// <summary>The part of the section rectangle inside its border and, if asked, its padding.</summary>
		public Rectangle GetSectionArea(Rectangle sectionRect, PageSectionArea area)
		{
			Rectangle rect = sectionRect;
			if (area != PageSectionArea.Outer && this.HasBorder)
				rect.Inflate(-1, -1);
			if (area == PageSectionArea.WithinPadding)
				rect = Rectangle.FromLTRB(rect.Left + this.padding.Left, rect.Top + this.padding.Top, rect.Right - this.padding.Right, rect.Bottom - this.padding.Bottom);
			return rect;
		}

		protected void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.appearance != null)
				this.appearance.MergeData(ref appearance, ref requestedProps);
		}

		/// <summary>Fills the section's back color and draws its border.</summary>
		public virtual void PrintSection(Graphics g, Rectangle sectionRect, Rectangle clientRect)
		{
			if (this.appearance == null)
				return;
			ColorRenderMode mode = this.document == null ? ColorRenderMode.Color : this.document.PrintColorStyle;
			if (!this.appearance.BackColor.IsEmpty)
			{
				using (SolidBrush brush = new SolidBrush(DrawUtility.AdjustColor(this.appearance.BackColor, mode, true)))
					g.FillRectangle(brush, sectionRect);
			}
			if (this.HasBorder)
			{
				using (Pen pen = new Pen(DrawUtility.AdjustColor(this.appearance.BorderColor, mode, false)))
					g.DrawRectangle(pen, sectionRect.X, sectionRect.Y, sectionRect.Width - 1, sectionRect.Height - 1);
			}
		}

		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.appearance != null && this.appearance.HasSettings)
				Utils.SerializeProperty(info, "Appearance", this.appearance);
			if (this.padding != Padding.Empty)
				Utils.SerializeProperty(info, "Padding", this.padding);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>Takes over the settings of another section, e.g. one read from a stream.</summary>
		public virtual void InitializeFrom(PageSection source)
		{
			this.appearance = source.appearance;
			this.padding = source.padding;
		}
	}
}
