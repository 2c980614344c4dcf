/*
 * Defines a design item that holds a block of text with its font, style, colour, alignment and
 * placement in millimetres, and moves it between a settings DataRow and memory. LoadSettings reads
 * the row into the item's properties, and SaveSettings writes the same columns back using the same
 * alignment names and comma-separated ARGB colour, so a saved row loads again. PaintItem draws the
 * text, or a scaled placeholder image when there is no text, onto an off-screen bitmap sized for
 * the rotation, turns that bitmap, and copies it into the zoomed rectangle of the target Graphics.
 * Edit opens a dialog seeded from the item, copies the answers back, and asks for a repaint only
 * on OK.
 */
namespace SmartDesigner
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Data;
	using System.Reflection;
	using System.Resources;
	using System.Windows.Forms;

	internal class TextItem : DesignItem
	{
		/// <summary>
		/// Default font used until LoadSettings or Edit replaces it; its size is in points, and
		/// PaintItem converts it to pixels for the current zoom.
		/// </summary>
		private Font myFont = new Font("Verdana", 14);
		/// <summary>
		/// Stored separately from myFont; PaintItem builds its scaled font from this field, not
		/// from myFont.Style.
		/// </summary>
		private FontStyle myFontStyle = FontStyle.Regular;
		private string myContent = "";
		private SolidBrush myFontBrush = new SolidBrush(Color.Black);
		/// <summary>
		/// Only its Alignment is read or changed by this class; a fresh default instance aligns
		/// Near.
		/// </summary>
		private StringFormat myStringFormat = new StringFormat();

		/// <summary>
		/// Backing field for FitIn; it is stored and reported but not read by PaintItem.
		/// </summary>
		private bool blnFitIn = false;

		internal override DesignItemType ItemType {
			get {
				return DesignItemType.TextItem;
			}
		}

		internal TextItem()
		{
			myFontStyle = FontStyle.Regular;
			InitializeComponent();
		}

		internal string Content {
			get {
				return myContent;
			}
			set {
				myContent = value;
			}
		}

		internal SolidBrush TextFontBrush {
			get {
				return myFontBrush;
			}
			set {
				myFontBrush = value;
			}
		}

		internal Font TextFont {
			get {
				return myFont;
			}
			set {
				myFont = value;
			}
		}

		internal FontStyle TextFontStyle {
			get {
				return myFontStyle;
			}
			set {
				myFontStyle = value;
				// Font objects are immutable, so a style change creates a new font with the same
				// family and size; every set, including each |= in LoadSettings, builds a new one.
				myFont = new System.Drawing.Font(myFont.FontFamily, myFont.Size, myFontStyle);
			}
		}

		internal StringFormat TextStringFormat {
			get {
				return myStringFormat;
			}
			set {
				myStringFormat = value;
			}
		}

		internal override void LoadSettings(DataRow drSettings, string TemplateRoot)
		{
			LoadSettings(drSettings, TemplateRoot, true);
		}

		/// <summary>
		/// Each numeric column is read through its string form and Convert.ToDecimal before
		/// becoming a float, so a missing column or an unparsable value throws here, except for the
		/// lock columns below. With ReplaceContent false the current text is kept while layout,
		/// font and colour are still reloaded.
		/// </summary>
		internal override void LoadSettings(DataRow drSettings, string TemplateRoot, bool ReplaceContent) 
		{
			//	Size.
			SizeInMM = new SizeF(Convert.ToSingle(Convert.ToDecimal(drSettings["WidthInMM"].ToString())), Convert.ToSingle(Convert.ToDecimal(drSettings["HeightInMM"].ToString())));

			//	Position.
			LocationInMM = new PointF(Convert.ToSingle(Convert.ToDecimal(drSettings["XInMM"].ToString())), Convert.ToSingle(Convert.ToDecimal(drSettings["YInMM"].ToString())));
			RotateAngle = Convert.ToSingle(Convert.ToDecimal(drSettings["Rotation"].ToString()));

			//	Font.
			TextFont = new Font(drSettings["TextFontFamily"].ToString(), float.Parse(drSettings["TextFontSize"].ToString()));
			// The style is rebuilt from the row alone, so flags of an earlier style do not remain.
			TextFontStyle = FontStyle.Regular;
			// These casts require the Bold, Italic and Underline columns to hold real booleans,
			// not strings.
			if((bool)drSettings["Bold"]) {
				TextFontStyle |= FontStyle.Bold;
			}
			if((bool)drSettings["Italic"]) {
				TextFontStyle |= FontStyle.Italic;
			}
			if((bool)drSettings["Underline"]) {
				TextFontStyle |= FontStyle.Underline;
			}
			// The alignment text is matched without regard to case against near, far and center;
			// any other value yields a default format, which aligns Near.
			TextStringFormat = ConvertStringFormat(drSettings["Alignment"].ToString());

			//	Content.
			if(ReplaceContent) {
				Content = drSettings["TextContent"].ToString();
			}

			//	Color.
			if((drSettings["ColorARGB"].ToString()).IndexOf(",") > 0) {
				string[] value = (drSettings["ColorARGB"].ToString()).Split(new char[] {','});
			
				if(value.Length == 4) {
					TextFontBrush = new SolidBrush(Color.FromArgb(int.Parse(value[0]), int.Parse(value[1]), int.Parse(value[2]), int.Parse(value[3])));
				}
			}

			//	Layer.
			try {
				// An empty value leaves the lock flag unchanged. Conversion failures are
				// swallowed so the rest of the row still loads.
				if(drSettings["Locked"].ToString().Length > 0) {
					IsLocked = Convert.ToBoolean(drSettings["Locked"].ToString());
				}
				if(drSettings["GodLocked"].ToString().Length > 0) {
					IsGodLocked = Convert.ToBoolean(drSettings["GodLocked"].ToString());
				}
			} catch {
			}
			// PageNumber is read outside the try, so a bad value in this column does throw.
			PageNumber = Convert.ToInt32(drSettings["PageNumber"].ToString());
		}

		/// <summary>
		/// Writes every column that LoadSettings reads, in matching formats, and returns the same
		/// row it was given; TemplateRoot is not used here.
		/// </summary>
		internal override DataRow SaveSettings(DataRow drSettings, string TemplateRoot)
		{
			//	Type of Design Item.
			drSettings["DesignItemType"] = "TextItem";

			//	Size.
			drSettings["WidthInMM"] = SizeInMM.Width;
			drSettings["HeightInMM"] = SizeInMM.Height;

			//	Position.
			drSettings["XInMM"] = LocationInMM.X;
			drSettings["YInMM"] = LocationInMM.Y;
			drSettings["Rotation"] = RotateAngle;

			//	Font.
			drSettings["TextFontFamily"] = TextFont.FontFamily.Name;
			drSettings["TextFontSize"] = TextFont.Size;
			drSettings["Bold"] = FontStyleApply(TextFontStyle, "Bold");
			drSettings["Italic"] = FontStyleApply(TextFontStyle, "Italic");
			drSettings["Underline"] = FontStyleApply(TextFontStyle, "Underline");

			//	Content.
			drSettings["TextContent"] = Content;
			// StringAlignment.ToString gives Near, Center or Far, which ConvertStringFormat
			// lowercases and maps back on load.
			drSettings["Alignment"] = TextStringFormat.Alignment.ToString();

			//	Color.
			drSettings["ColorARGB"] = TextFontBrush.Color.A + "," + TextFontBrush.Color.R + "," + TextFontBrush.Color.G + "," + TextFontBrush.Color.B;

			//	Layer.
			drSettings["Locked"] = IsLocked;
			drSettings["GodLocked"] = IsGodLocked;

			return drSettings;
		}

		/// <summary>
		/// Tests a style flag by its name in the enum's text form; for example, Bold | Italic
		/// prints as "Bold, Italic". A space is inserted first, so any match sits past index 0 and
		/// IndexOf &gt; 0 means found. Regular prints as "Regular", which matches none of the three
		/// names.
		/// </summary>
		private bool FontStyleApply(FontStyle appliedFontStyle, string sStyle) {
		bool blnReturn = false;
			if((appliedFontStyle.ToString()).Insert(0, " ").IndexOf(sStyle) > 0) {
				blnReturn = true;
			}
		return blnReturn;
		}
		private StringFormat ConvertStringFormat(string sFormat) {
		StringFormat myStringFormat = new StringFormat();
		
			switch(sFormat.ToLower()) {
				case("near"):
					myStringFormat.Alignment = StringAlignment.Near;
					break;
				case("far"):
					myStringFormat.Alignment = StringAlignment.Far;
					break;
				case("center"):
					myStringFormat.Alignment = StringAlignment.Center;
					break;
			}
		return myStringFormat;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		/// <summary>
		/// drawRect is the item's box in device units: millimetres times MasterZoom, with
		/// DisplayOffset added to X only. Example: 50 x 20 mm at zoom 2 gives a 100 x 40 rectangle.
		/// </summary>
		internal override void PaintItem(Graphics g, float MasterZoom, bool ShowItemBorder)
		{
			Bitmap TextCanvas = null;
			Rectangle drawRect = new Rectangle(Convert.ToInt32((LocationInMM.X + DisplayOffset) * MasterZoom), Convert.ToInt32(LocationInMM.Y * MasterZoom), Convert.ToInt32(SizeInMM.Width * MasterZoom), Convert.ToInt32(SizeInMM.Height * MasterZoom));

			// The canvas takes nothing from g: libgdiplus cannot turn a bitmap made for a Graphics.
			if(RotateAngle == 90 || RotateAngle == 270) {
				// For quarter turns the canvas is built with width and height swapped, so after
				// RotateFlip it has the drawRect shape again; in the example above it is 40 x 100
				// and becomes 100 x 40.
				TextCanvas = new Bitmap(Convert.ToInt32(SizeInMM.Height * MasterZoom), Convert.ToInt32(SizeInMM.Width * MasterZoom));
			} else {
				TextCanvas = new Bitmap(Convert.ToInt32(SizeInMM.Width * MasterZoom), Convert.ToInt32(SizeInMM.Height * MasterZoom));
			}

			Graphics gObj = Graphics.FromImage(TextCanvas);
			gObj.SmoothingMode = SmoothingMode.AntiAlias;
			gObj.InterpolationMode = InterpolationMode.HighQualityBicubic;
			gObj.CompositingQuality = CompositingQuality.HighQuality;
			gObj.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

			// Empty content draws the placeholder instead of text; whitespace-only content still
			// goes through DrawString.
			if(Content.Length > 0) {
				//Devide with 72 because is points in inch, then convert to mm.
				float myFontSize = TextFont.Size * 25.4f / 72.0f * MasterZoom;
				// The font is built with GraphicsUnit.Pixel so the size computed above is used as
				// is and is not scaled by the canvas DPI.
				Font myNewFont = new Font(TextFont.FontFamily, myFontSize, TextFontStyle, GraphicsUnit.Pixel);
				gObj.DrawString(Content, myNewFont, TextFontBrush, new Rectangle(0, 0, TextCanvas.Width, TextCanvas.Height), TextStringFormat);
				myNewFont.Dispose();
			} else {
				using(Image placeholderImage = getPlaceholderImage(new Rectangle(0, 0, TextCanvas.Width, TextCanvas.Height))) {
					gObj.DrawImage(placeholderImage, new Rectangle(0, 0, TextCanvas.Width, TextCanvas.Height));
				}
			}
			gObj.Dispose();

			// Only exactly 90, 180 and 270 turn the canvas; any other angle draws unrotated, and
			// the cast drops any fraction.
			switch((int)RotateAngle) {
				case(90):
					TextCanvas.RotateFlip(RotateFlipType.Rotate90FlipNone);
					break;
				case(180):
					TextCanvas.RotateFlip(RotateFlipType.Rotate180FlipNone);
					break;
				case(270):
					TextCanvas.RotateFlip(RotateFlipType.Rotate270FlipNone);
					break;
			}
			// DrawImage stretches the canvas to drawRect, which absorbs rounding differences
			// between the two sizes.
			g.DrawImage(TextCanvas, drawRect);
			TextCanvas.Dispose();

			// The dashed outline marks the box when borders are requested, and also whenever the
			// text is blank, so an empty item stays visible.
			if(ShowItemBorder || Content.Trim().Length == 0) {
				Pen myPen = new Pen(Color.LightGray, (float)0.5);
				myPen.DashStyle = DashStyle.Dash;
				g.DrawRectangle(myPen, drawRect);
				myPen.Dispose();
			}
		}

		internal override bool FitIn {
			get {
				return blnFitIn;
			}
			set {
				if(value != blnFitIn) {
					blnFitIn = value;
					OnRequireRepaint(new EventArgs());
				}
			}
		}

		/// <summary>
		/// A repaint is requested only when the dialog reports OK.
		/// </summary>
		internal override void Edit() {
			if(ShowTextEdit(this) == DialogResult.OK) {
				OnRequireRepaint(new EventArgs());
			}
		}

		/// <summary>
		/// Copies the item's text, font, colour, alignment and style flags into the dialog and
		/// shows it modally. On OK it writes the dialog's values back into the same item. The value
		/// returned is the dialog's Result property.
		/// </summary>
		private DialogResult ShowTextEdit(TextItem myText) {
		frmText frmTextDialog = new frmText();
		
			frmTextDialog.TypedText = myText.Content;
			frmTextDialog.TypedTextFont = myText.TextFont;
			frmTextDialog.FontColor = myText.TextFontBrush.Color;

			// Maps the drawing alignment to the form alignment: Near to Left, Center to Center,
			// Far to Right. The reverse mapping is applied after OK.
			switch((int)myText.TextStringFormat.Alignment) {
				case((int)System.Drawing.StringAlignment.Near):
					frmTextDialog.HAlign = System.Windows.Forms.HorizontalAlignment.Left;
					break;
				case((int)System.Drawing.StringAlignment.Center):
					frmTextDialog.HAlign = System.Windows.Forms.HorizontalAlignment.Center;
					break;
				case((int)System.Drawing.StringAlignment.Far):
					frmTextDialog.HAlign = System.Windows.Forms.HorizontalAlignment.Right;
					break;
			}
			frmTextDialog.IsBold = myText.TextFont.Bold;
			frmTextDialog.IsItalic = myText.TextFont.Italic;
			frmTextDialog.IsUnderline = myText.TextFont.Underline;
			frmTextDialog.FontSize = myText.TextFont.Size;
			frmTextDialog.ShowDialog();

			if(frmTextDialog.Result == DialogResult.OK) {
				myText.Content = frmTextDialog.TypedText;
				myText.TextFontBrush = new SolidBrush(frmTextDialog.FontColor);

				FontStyle newFontStyle = FontStyle.Regular;
				if(frmTextDialog.IsBold) {
					newFontStyle |= FontStyle.Bold;
				}
				if(frmTextDialog.IsItalic) {
					newFontStyle |= FontStyle.Italic;
				}
				if(frmTextDialog.IsUnderline) {
					newFontStyle |= FontStyle.Underline;
				}

				// The style is set before TextFont is replaced, so the style comes from the
				// dialog's font assigned below, not from these flags.
				myText.TextFontStyle = newFontStyle;

				switch(frmTextDialog.HAlign) {
					case(System.Windows.Forms.HorizontalAlignment.Left):
						// Changes Alignment on the existing StringFormat object rather than
						// assigning a new one.
						myText.TextStringFormat.Alignment = StringAlignment.Near;
						break;
					case(System.Windows.Forms.HorizontalAlignment.Center):
						myText.TextStringFormat.Alignment = StringAlignment.Center;
						break;
					case(System.Windows.Forms.HorizontalAlignment.Right):
						myText.TextStringFormat.Alignment = StringAlignment.Far;
						break;
				}

				myText.TextFont = frmTextDialog.TypedTextFont;
			}

			return frmTextDialog.Result;
		}

		/// <summary>
		/// Scales the embedded textbox image to fit inside ItemRect while keeping its aspect ratio,
		/// and centres it on a new transparent bitmap of that size; the caller disposes the
		/// returned image.
		/// </summary>
		private Image getPlaceholderImage(Rectangle ItemRect) {
		float fZoomFactor = 1;
		Assembly myAssembly = this.GetType().Assembly;
		ResourceManager imageObj = new ResourceManager("SmartDesigner.imageResources", myAssembly);
		Image textBox = (Image)imageObj.GetObject("textbox");
		Bitmap DrawImage = new Bitmap(ItemRect.Width, ItemRect.Height);
		Graphics drawImageGraphics = Graphics.FromImage(DrawImage);
			// The larger of the two image-to-box ratios becomes the divisor, so the limiting side
			// fills the box. Example: a 64 x 32 image in a 100 x 100 box gives ratios 0.32 and
			// 0.64, so 0.64 is used and the image is drawn 100 x 50 at (0, 25).
			if((float)textBox.Height / (float)ItemRect.Height > (float)textBox.Width / (float)ItemRect.Width) {
				fZoomFactor = (float)textBox.Height / (float)ItemRect.Height;
			} else {
				fZoomFactor = (float)textBox.Width / (float)ItemRect.Width;
			}
			drawImageGraphics.DrawImage(textBox, (int)(((float)ItemRect.Width / 2.0f) - (((float)textBox.Width / fZoomFactor) / 2.0f)), (int)(((float)ItemRect.Height / 2.0f) - (((float)textBox.Height / fZoomFactor) / 2.0f)), (int)((float)textBox.Width / fZoomFactor), (int)((float)textBox.Height / fZoomFactor));
			drawImageGraphics.Dispose();
			textBox.Dispose();
		return DrawImage;
		}

		/// <summary>
		/// Empties the text, after which PaintItem shows the placeholder and the dashed border.
		/// </summary>
		internal override void ClearContent() {
			Content = "";
		}

		internal override void RotateRight() {
			// RotateAngle wraps the angle into 0..359, so a right turn from 270 gives 0.
			RotateAngle = RotateAngle + 90;
		}

		/// <summary>
		/// With the wrap noted on RotateRight, a left turn from 0 gives 270.
		/// </summary>
		internal override void RotateLeft() {
			RotateAngle = RotateAngle - 90;
		}
	}
}
