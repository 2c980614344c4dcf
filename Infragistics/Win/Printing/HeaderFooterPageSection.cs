using System;
using Infragistics.Shared;
using System.Drawing;
using System.ComponentModel;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// A UltraPrintDocument page section that can be used to render the repeating header or footer.
	/// </summary>
	/// <remarks>
	/// <para class="body">The HeaderFooterPageSection provides a facility for displaying the repeating header or footer on each page of the UltraPrintDocument.</para>
	/// <para class="body">The Text properties may contain text that will be displayed in the specified location. Additionally, the text may contain some predefined keywords that will be replaced with information about the current document being printed. The following keywords are supported: <b><i>Page #</i></b>, <b><i>Date Printed</i></b>, <b><i>User Name</i></b>, <b><i>Time Printed</i></b>.</para>
	/// </remarks>
	[Serializable()]
	public class HeaderFooterPageSection : PageSection
	{
		/// <summary>
		/// -1 means the height is measured from the text rather than fixed.
		/// </summary>
		private const int	SectionHeightDefault = -1;

		private string		textLeft;
		private string		textCenter;
		private string		textRight;
		private bool		isHeader;
		private bool		reverseTextOnEvenPages = false;
		private int			height = SectionHeightDefault;

		/// <summary>
		/// Initializes a new instance of the HeaderFooterPageSection class.
		/// </summary>
		/// <param name="document">The Document that owns this section.</param>
		/// <param name="isHeader">True is this section is a header, otherwise false.</param>
		public HeaderFooterPageSection( UltraPrintDocument document, bool isHeader ) : base( document )
		{			
			this.isHeader = isHeader;
		}

		#region Serialization

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">A <b>SerializationInfo</b> object representing the serialization information.</param>
		/// <param name="context">A <b>StreamingContext</b> object containing the serialization context.</param>
		/// <seealso cref="GetObjectData(SerializationInfo, StreamingContext)"/>
		protected HeaderFooterPageSection( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base( info, context )
		{
			// Defaults are set before reading because GetObjectData skips values equal to their
			// defaults. A missing entry must therefore leave the default in place.
			this.reverseTextOnEvenPages = false;
			this.height = SectionHeightDefault;

			System.Runtime.Serialization.SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while ( infoEnum.MoveNext() )
			{
				System.Runtime.Serialization.SerializationEntry serEntry = infoEnum.Current;

				switch ( serEntry.Name )
				{
					case "ReverseTextOnEvenPages":

						this.reverseTextOnEvenPages = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof( bool ), this.reverseTextOnEvenPages );
						break;

					case "TextLeft":

						this.textLeft = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof( string ), this.textLeft );
						break;

					case "TextRight":

						this.textRight = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof( string ), this.textRight );
						break;

					case "TextCenter":

						this.textCenter = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof( string ), this.textCenter );
						break;

					case "Height":

						this.height = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( serEntry, typeof( int ), this.height );
						break;
				}
			}
		}

		#endregion //Serialization

		#region Public Properties


		#region ReverseTextOnEvenPages

		/// <summary>
		/// If true, the text will be rendered reversed on the even pages. Useful for rendering headers and footers for the double-sided print e.g. printing the author at the right side of the odd pages and at the left side of the even pages.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_HeaderFooterPageSection_P_ReverseTextOnEvenPages")]
		[DefaultValue(false)]
		public bool ReverseTextOnEvenPages
		{
			get
			{
				return this.reverseTextOnEvenPages;
			}
			set
			{
				if ( value == this.reverseTextOnEvenPages )
					return;

				this.reverseTextOnEvenPages = value;

				NotifyPropChange( UltraPrintDocumentPropertyIds.ReverseTextOnEvenPages );
			}
		}

		#endregion //ReverseTextOnEvenPages

		#region TextLeft

		/// <summary>
		/// Returns or sets the text to be displayed in the left hand side of the header or footer.
		/// </summary>
		[LocalizedDescription("LD_HeaderFooterPageSection_P_TextLeft")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TextLeft
		{
			get { return this.textLeft; }
			set	
			{
				if( value == this.textLeft )
					return;
				
				this.textLeft = value;

				NotifyPropChange( UltraPrintDocumentPropertyIds.TextLeft );
			}
		}

		private bool HasTextLeft
		{
			get { return this.textLeft != null && this.textLeft.Length > 0; }
		}

		#endregion //TextLeft

		#region TextCenter

		/// <summary>
		/// Returns or sets the text to be displayed in the center of the header or footer.
		/// </summary>
		[LocalizedDescription("LD_HeaderFooterPageSection_P_TextCenter")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TextCenter
		{
			get { return this.textCenter; }
			set	
			{
				if( value == this.textCenter )
					return;
				
				this.textCenter = value;

				NotifyPropChange( UltraPrintDocumentPropertyIds.TextCenter );
			}
		}

		private bool HasTextCenter
		{
			get { return this.textCenter != null && this.textCenter.Length > 0; }
		}

		#endregion //TextCenter

		#region TextRight

		/// <summary>
		/// Returns or sets the text to be displayed in the right hand side of the header or footer.
		/// </summary>
		[LocalizedDescription("LD_HeaderFooterPageSection_P_TextRight")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TextRight
		{
			get { return this.textRight; }
			set	
			{
				if( value == this.textRight )
					return;
				
				this.textRight = value;

				NotifyPropChange( UltraPrintDocumentPropertyIds.TextRight );
			}
		}

		private bool HasTextRight
		{
			get { return this.textRight != null && this.textRight.Length > 0; }
		}

		#endregion //TextRight

		#region HasText

		/// <summary>
		/// Empty strings count as no text here, just as null does.
		/// </summary>
		private bool HasText
		{
			get { return this.HasTextLeft || this.HasTextCenter || this.HasTextRight; }
		}
		#endregion //HasText

		#region Height
		
		/// <summary>
		/// Returns or sets the height of the HeaderFooterPageSection. A height of -1 indicates that the height will be automatically determined by measuring the content of the TextLeft, TextRight and TextCenter properties.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_HeaderFooterPageSection_P_Height")]
		[DefaultValue(SectionHeightDefault)]
		public int Height
		{
			get { return this.height; }
			set
			{
				// The document is asked only when an owned section's height actually changes.
				// Setting the same value never triggers the check.
				if (this.Document != null && this.height != value)
					this.Document.VerifyPageSectionSizeChangeSupported();
				this.height = value;
			}
		}


		#endregion //Height
		
		#endregion // Public Properties

		#region ShouldSerialize
		/// <summary>
		/// Returns true if the property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized, otherwise false.</returns>
		public override bool ShouldSerialize()
		{
			// These conditions match the ones GetObjectData uses, so the section reports itself as
			// worth saving exactly when at least one entry would be written.
			return base.ShouldSerialize()
				|| this.reverseTextOnEvenPages
				|| this.textLeft != null
				|| this.textCenter != null
				|| this.Height != SectionHeightDefault
				|| this.textRight != null;
		}
		#endregion //ShouldSerialize

		#region Reset
		/// <summary>
		/// Resets this instance to use default settings.
		/// </summary>
		public override void Reset()
		{
			// Reset goes through the properties, so changed values raise notifications. Height may
			// also trigger the document's size-change check.
			this.TextLeft = null;
			this.TextRight = null;
			this.TextCenter = null;
			this.ReverseTextOnEvenPages = false;
			this.Height = SectionHeightDefault;

			// The base resets after this class's own settings.
			base.Reset();
		}

		#endregion //Reset

		#region PrintSection

		/// <summary>
		/// Prints the content of the section.
		/// </summary>
		/// <param name="g">The graphics object used to draw the content.</param>
		/// <param name="sectionRect">The rectangle in which the section should draw itself.</param>
		/// <param name="clientRect">The client area of the HeaderFooterPageSection. May vary from the paint area due to Padding or Borders.</param>
		public override void PrintSection( System.Drawing.Graphics g, Rectangle sectionRect, Rectangle clientRect )
		{
			// A zero height skips all drawing, including whatever the base section draws.
			if ( this.Height == 0 )
				return;

			base.PrintSection (g, sectionRect, clientRect);

			if( this.Document == null )
				return;


			// All three texts share this one rectangle. Only their horizontal alignment keeps them
			// apart.
			Rectangle rect = this.GetSectionArea( sectionRect, PageSectionArea.WithinPadding );

			// When padding and borders use up the whole area, no text is drawn.
			if (rect.Width <= 0 || rect.Height <= 0)
				return;


			Font selectedFont = this.BaseFont;
			Font currentFont = selectedFont;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;

			
			this.ResolveAppearance( ref appearance, ref requestedProps);
			

			Color foreColor = Color.Empty;

				
			//set the font and text properties, based on the appearance
			//
			
			currentFont = appearance.CreateFont( selectedFont );

			// When the appearance yields no font, the default font is used unchanged.
			if ( currentFont == null )
				currentFont = selectedFont;

			

			//set the text forecolor - from appearance if it was resolved, otherwise from the system
			foreColor = appearance.ForeColor;
			// Without a resolved fore color the text uses the system control text color.
			if (foreColor.IsEmpty)
				foreColor = SystemColors.ControlText;

			// A named system color becomes a plain ARGB value, so AdjustColor and the brush work
			// with a fixed color.
			if ( foreColor.IsSystemColor )
				foreColor = Color.FromArgb( foreColor.ToArgb() );

			// The color is adjusted to the document's print color style before drawing.
			foreColor = DrawUtility.AdjustColor(foreColor, this.Document.PrintColorStyle, false);
 



			StringFormat stringFormat = null;
			SolidBrush textBrush = null;

			System.Drawing.Drawing2D.GraphicsState state = null;
			

			try
			{
				// The graphics state is restored in finally, so any changes made while drawing do
				// not reach later sections.
				state = g.Save();

				stringFormat = CreateStringFormat( ref appearance );

				textBrush = new SolidBrush( foreColor );
				
				// On even pages the left and right texts swap their alignment, so page 2 draws
				// TextLeft right-aligned and TextRight left-aligned. The center text never moves.
				bool reverseText = this.reverseTextOnEvenPages && (this.Document.PageNumber % 2) == 0;

				if( this.HasTextLeft )
				{
					// The alignment is set on the shared StringFormat before each draw, because
					// the previous text left its own alignment on it.
					if ( null != stringFormat )
						stringFormat.Alignment = reverseText ? StringAlignment.Far : StringAlignment.Near;
					
					DrawUtility.DrawString( g, this.GetFormattedString( this.textLeft ), currentFont, textBrush, rect, stringFormat );
				}
				if( this.HasTextCenter )
				{
					if ( null != stringFormat )
						stringFormat.Alignment = StringAlignment.Center;
					
					DrawUtility.DrawString( g, this.GetFormattedString( this.textCenter ), currentFont, textBrush, rect, stringFormat );
				}
				if( this.HasTextRight )
				{
					if ( null != stringFormat )
						stringFormat.Alignment = reverseText ? StringAlignment.Near : StringAlignment.Far;
					
					DrawUtility.DrawString( g, this.GetFormattedString( this.textRight ), currentFont, textBrush, rect, stringFormat );
				}
			}
			finally
			{
				if ( state != null )
					g.Restore(state);

				// A font is disposed only when the appearance created a new one. BaseFont is the
				// shared Control.DefaultFont, which must not be disposed here.
				if ( currentFont != selectedFont )
					currentFont.Dispose();

				if ( textBrush != null )
					textBrush.Dispose();

				if ( null != stringFormat )
					stringFormat.Dispose();
			}

		}
		#endregion //PrintSection

		#region Serialization

        /// <summary>
        /// Populates a <b>SerializationInfo</b> with the data needed to serialize the target object.
        /// </summary>
        /// <remarks>
		/// <p class="body">When called by the serialization formatter, <b>GetObjectData</b> causes an instance of <see cref="HeaderFooterPageSection"/> to serialize itself.</p>
        /// </remarks>
        /// <param name="info">The <b>SerializationInfo</b> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		///	<seealso cref="HeaderFooterPageSection(SerializationInfo, StreamingContext)"/>
		///	<seealso cref="System.Runtime.Serialization.ISerializable"/>
		protected override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			#region ReverseTextOnEvenPages
			
			// Only non-default values are written. The deserialization constructor supplies
			// defaults for absent entries.
			if ( this.ReverseTextOnEvenPages ) 
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ReverseTextOnEvenPages", this.ReverseTextOnEvenPages );

			#endregion //ReverseTextOnEvenPages

			#region TextLeft
			
			if ( this.TextLeft != null )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TextLeft", this.TextLeft );
			

			#endregion //TextLeft

			#region TextRight

			if ( this.TextRight != null )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TextRight", this.TextRight );
			

			#endregion //TextRight

			#region TextCenter
			
			if ( this.TextCenter != null )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TextCenter", this.TextCenter );
			

			#endregion //TextCenter

			#region Height

			if ( this.Height != SectionHeightDefault )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Height", this.Height );
			

			#endregion //Height

			

			base.GetObjectData( info, context );
		}

		#endregion //Serialization

		#region InitializeFrom
		/// <summary>
		/// Initializes proprties of this instance from the specified document section.
		/// </summary>
		/// <param name="source">The source document to initialize from.</param>
		public override void InitializeFrom( PageSection source )
		{
			base.InitializeFrom( source );

			HeaderFooterPageSection headerFooterSource = source as HeaderFooterPageSection;

			if ( headerFooterSource == null )
				return;

			// Fields are copied directly, so no change notifications are raised. If the source is
			// not a HeaderFooterPageSection, only the base settings are copied.
			this.textCenter = headerFooterSource.textCenter;
			this.textLeft = headerFooterSource.textLeft;
			this.textRight = headerFooterSource.textRight;
			this.reverseTextOnEvenPages = headerFooterSource.reverseTextOnEvenPages;
			this.height = headerFooterSource.height;

		}
		#endregion //InitializeFrom

		#region Private Methods

		private string GetFormattedString(string original)
		{
			// Null or empty text, or a section without a document, is returned unchanged with no
			// keyword replacement.
			if(original == null || this.Document == null || original.Length == 0)
				return original;

			System.Text.StringBuilder sb = new System.Text.StringBuilder( original );

			// Both "[Page #]" and "<#>" become the current page number.
			sb.Replace("[Page #]", this.Document.PageNumber.ToString() );
			sb.Replace("<#>", this.Document.PageNumber.ToString() );
			// The date and time come from PrintStartTime, so every page shows the same values. "d"
			// and "t" give the short date and short time in the current culture.
			sb.Replace("[Date Printed]", this.Document.PrintStartTime.ToString("d") );
			sb.Replace("[User Name]", Environment.UserName );
			sb.Replace("[Time Printed]", this.Document.PrintStartTime.ToString("t") );
			
			return sb.ToString();
		}

		private int CalculateTextHeight( System.Drawing.Graphics g, int maxWidth )
		{
			// With no non-empty text the measured height is 0. Auto height then covers only the
			// padding and borders.
			if (!this.HasText)
				return 0;

			double totalHeight = 0;
		
			Font selectedFont = this.BaseFont;
			Font currentFont = selectedFont;

			StringFormat stringFormat = null;

			try	
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;

			
				this.ResolveAppearance( ref appearance, ref requestedProps);
			
				//set the font and text properties, based on the appearance
				//
			
				currentFont = appearance.CreateFont( selectedFont );

				if ( currentFont == null )
					currentFont = selectedFont;

					
				stringFormat = CreateStringFormat( ref appearance );

				// Each text is measured at the full inner width, and the tallest rounded height
				// wins. For example, heights of 13.6 and 27.2 round to 14 and 27, giving 27.
				if( this.textLeft != null )
					totalHeight = Math.Max( totalHeight, Math.Round( DrawUtility.MeasureString (g, this.textLeft, currentFont, maxWidth, stringFormat).Height ) );
				if(this.textCenter != null)
					totalHeight = Math.Max( totalHeight, Math.Round( DrawUtility.MeasureString (g, this.textCenter, currentFont, maxWidth, stringFormat).Height ) );
				if(this.textRight != null)
					totalHeight = Math.Max( totalHeight, Math.Round( DrawUtility.MeasureString (g, this.textRight, currentFont, maxWidth, stringFormat).Height ) );
			}
			finally
			{
				// Only a font created from the appearance is disposed, never the shared default
				// font.
				if ( currentFont != selectedFont )
					currentFont.Dispose();

				if ( null != stringFormat )
					stringFormat.Dispose();
			}
			
			return (int)Math.Round(totalHeight);
		}

		private Font BaseFont
		{
			get	{ return System.Windows.Forms.Control.DefaultFont; }
		}

		private static StringFormat CreateStringFormat( ref AppearanceData appearance )
		{
			// FitBlackBox lets glyphs that overhang the layout box still be drawn in full.
			StringFormatFlags flags = StringFormatFlags.FitBlackBox;

			// Character trimming applies when the appearance's value matches none of the listed
			// cases.
			System.Drawing.StringTrimming stringTrimming = StringTrimming.Character;
			
			switch( appearance.TextTrimming )
			{
				case TextTrimming.Character:			stringTrimming = StringTrimming.Character;		break;
				case TextTrimming.EllipsisCharacter:	stringTrimming = StringTrimming.EllipsisCharacter;		break;
				case TextTrimming.EllipsisPath:			stringTrimming = StringTrimming.EllipsisPath;	break;
				case TextTrimming.EllipsisWord:			stringTrimming = StringTrimming.EllipsisWord;	break;
				case TextTrimming.Word:					stringTrimming = StringTrimming.Word;			break;
				case TextTrimming.None:					stringTrimming = StringTrimming.None;			break;
			}

			StringFormat sf = new StringFormat( flags );

			sf.Trimming = stringTrimming;

			switch( appearance.TextVAlign )
			{
				// Default vertical alignment draws at the top.
				case VAlign.Default:
				case VAlign.Top:    sf.LineAlignment = StringAlignment.Near;
					break;
				case VAlign.Middle: sf.LineAlignment = StringAlignment.Center;
					break;
				case VAlign.Bottom: sf.LineAlignment = StringAlignment.Far;
					break;
			}

			return sf;
		}

		#endregion //Private Methods

		#region CalculateSectionRect

		internal Rectangle CalculateSectionRect( Rectangle availableRect, Graphics g )
		{
			int height;
			
			// A fixed height is used as given, with no measuring and nothing added for padding.
			if (this.Height != SectionHeightDefault)
				height = this.Height;
			else
			{
				Rectangle sectionRect = this.GetSectionArea( availableRect, PageSectionArea.WithinPadding );
				
				height = this.CalculateTextHeight( g, sectionRect.Width );
				// This adds back the space taken by padding and borders, so the rectangle fits the
				// text plus its frame. For example, an available height of 100 with 90 inside the
				// padding and text measuring 14 gives 14 + 10 = 24.
				height += availableRect.Height - sectionRect.Height;
			}
			
			Rectangle rect = new Rectangle( availableRect.X, availableRect.Y, availableRect.Width, height );

			if ( ! this.isHeader )
			{
				// A footer keeps its computed height but moves to the bottom of the available
				// area. A header stays at the top.
				DrawUtility.AdjustVAlign( VAlign.Bottom, ref rect, availableRect );
			}

			return rect;
		}

		#endregion //CalculateSectionRect
	}
}
