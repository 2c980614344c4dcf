/*
 * Draws a small page icon as a user control: a sheet with a folded corner, shaded when marked, and
 * labelled with the page number, a calendar label or a cover text. Each paint builds three paths:
 * the outline, the fold triangle, and a slightly larger shape that becomes the control's Region,
 * so only the page shape shows and takes clicks. When two pages are shown, odd numbers fold the
 * top-right corner and even numbers the top-left, giving a facing pair. A click raises PageChanged
 * through OnPageChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Globalization;

namespace SmartDesigner {
	class ucPage : System.Windows.Forms.UserControl {
		/// <summary>
		/// Page outline sizes in pixels; PG_EDGE is the width and height of the folded corner.
		/// </summary>
		const int PG_WIDTH = 18;
		const int PG_HEIGHT = 24;
		const int PG_EDGE = 6;

		internal event EventHandler PageChanged;

		private System.ComponentModel.Container components = null;

		bool blnIsCover = false;

		internal bool IsCover {
			get {
				return blnIsCover;
			}
			set {
				blnIsCover = value;
			}
		}

		string sCoverText;

		internal string CoverText {
			get {
				return sCoverText;
			}
			set {
				sCoverText = value;
			}
		}

		calvato.DesignTypes m_DesignType;

		internal calvato.DesignTypes DesignType {
			get {
				return m_DesignType;
			}
			set {
				m_DesignType = value;
			}
		}

		bool blnMarked = false;
		internal bool Marked {
			get {
				return blnMarked;
			}
			set {
				blnMarked = value;
				this.Invalidate();
			}
		}

		int iPageNumber = 0;
		internal int PageNumber {
			get {
				return iPageNumber;
			}
			set {
				iPageNumber = value;
				this.Invalidate();
			}
		}

		bool blnDisplayTwoPages = false;
		internal bool DisplayTwoPages {
			get {
				return blnDisplayTwoPages;
			}
			set {
				blnDisplayTwoPages = value;
			}
		}

		/// <summary>
		/// Labels for Calendar designs, indexed by PageNumber - 1, so pages 1 to 13 map to these
		/// thirteen entries in order.
		/// </summary>
		string[] sPageTexts = new string[13] {"Ttl", "Jan", "Feb", "Mar", "Apr", "Mai", "Jun", "Jul", "Aug", "Sep", "Okt", "Nov", "Dez"};

		#region Event Routines.
		protected virtual void OnPageChanged(EventArgs e) {
			if(PageChanged != null) {
				PageChanged(this, e);
			}
		}
		#endregion

		internal ucPage() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// One pixel more than the page in each direction, so the right and bottom outline
			// strokes fall inside the control.
			this.Size = new Size(PG_WIDTH + 1, PG_HEIGHT + 1);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ucPage
			// 
			this.Name = "ucPage";
			this.Size = new System.Drawing.Size(472, 80);
			this.Click += new System.EventHandler(this.ucPage_Click);
			this.Load += new System.EventHandler(this.ucPage_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucPage_Paint);

		}
		#endregion

		private void ucPage_Load(object sender, System.EventArgs e) {
		}

		private void ucPage_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
		string sPageNr = iPageNumber.ToString();
		float fFontSize = 7;

			// In Calendar mode the page number must be between 1 and 13 to index sPageTexts.
			if(m_DesignType == calvato.DesignTypes.Calendar) {
				sPageNr = sPageTexts[iPageNumber - 1];
				fFontSize = 6;
			}
			System.Drawing.Drawing2D.GraphicsPath joinedPathGP = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath edgePathGP = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Drawing2D.GraphicsPath regionPathGP = new System.Drawing.Drawing2D.GraphicsPath();

			// Abs makes negative odd numbers count as odd too, since % keeps the sign in C#: -3 %
			// 2 is -1, but Abs(-3) % 2 is 1.
			if(!blnDisplayTwoPages || System.Math.Abs(iPageNumber)%2 == 1) {
				// Right-hand or single page: the corner is cut from (12, 0) to (18, 6).
				joinedPathGP.AddLine(0, 0, 12, 0);
				joinedPathGP.AddLine(12, 0, PG_WIDTH, PG_EDGE);
				joinedPathGP.AddLine(PG_WIDTH, PG_EDGE, PG_WIDTH, PG_HEIGHT);
				joinedPathGP.AddLine(PG_WIDTH, PG_HEIGHT, 0, PG_HEIGHT);
				joinedPathGP.CloseFigure();

				edgePathGP.AddLine(12, 0, 12, PG_EDGE);
				edgePathGP.AddLine(12, PG_EDGE, PG_WIDTH, PG_EDGE);
				edgePathGP.CloseFigure();

				// The region follows the page outline but is one pixel wider and taller, so the
				// outline stroke is not clipped away.
				regionPathGP.AddLine(0, 0, PG_EDGE + 7, 0);
				regionPathGP.AddLine(PG_EDGE + 7, 0, PG_WIDTH + 1, PG_EDGE + 1);
				regionPathGP.AddLine(PG_WIDTH + 1, PG_EDGE + 1, PG_WIDTH + 1, PG_HEIGHT + 1);
				regionPathGP.AddLine(PG_WIDTH + 1, PG_HEIGHT + 1, 0, PG_HEIGHT + 1);
				regionPathGP.CloseFigure();
			} else {
				// Left-hand page in a pair: the fold is at the top-left, cut from (0, 6) to (6,
				// 0).
				joinedPathGP.AddLine(PG_EDGE, 0, PG_WIDTH, 0);
				joinedPathGP.AddLine(PG_WIDTH, 0, PG_WIDTH, PG_HEIGHT);
				joinedPathGP.AddLine(PG_WIDTH, PG_HEIGHT, 0, PG_HEIGHT);
				joinedPathGP.AddLine(0, PG_HEIGHT, 0, PG_EDGE);
				joinedPathGP.CloseFigure();

				edgePathGP.AddLine(0, PG_EDGE, PG_EDGE, PG_EDGE);
				edgePathGP.AddLine(PG_EDGE, PG_EDGE, PG_EDGE, 0);
				edgePathGP.CloseFigure();

				regionPathGP.AddLine(PG_EDGE, 0, PG_WIDTH + 1, 0);
				regionPathGP.AddLine(PG_WIDTH + 1, 0, PG_WIDTH + 1, PG_HEIGHT + 1);
				regionPathGP.AddLine(PG_WIDTH + 1, PG_HEIGHT + 1, 0, PG_HEIGHT + 1);
				regionPathGP.AddLine(0, PG_HEIGHT + 1, 0, PG_EDGE);
				regionPathGP.CloseFigure();
			}

		Font drawFont = new Font("Verdana", fFontSize, FontStyle.Regular);
		StringFormat drawFormat = new StringFormat();
		drawFormat.Alignment = StringAlignment.Center;

			// Marked pages use darker fills for both the sheet and the fold.
			if(blnMarked) {
				e.Graphics.FillPath(Brushes.Gainsboro, joinedPathGP);
				e.Graphics.FillPath(Brushes.Gray, edgePathGP);
			} else {
				e.Graphics.FillPath(Brushes.White, joinedPathGP);
				e.Graphics.FillPath(Brushes.Silver, edgePathGP);
			}
			e.Graphics.DrawPath(Pens.Gray, joinedPathGP);
			e.Graphics.DrawPath(Pens.Gray, edgePathGP);

			if(this.Region != null) {
				this.Region.MakeEmpty();
			}

			// Setting Region limits painting and mouse hits to the page shape, so the cut corner
			// lies outside the control. The region is rebuilt on every paint, following the
			// current side of the fold.
			this.Region = new Region(regionPathGP);

			// Cover text overrides both the number and the calendar label.
			if(blnIsCover) {
				sPageNr = sCoverText;
			}
			// The label is centred horizontally in a band 12 pixels high that starts just below
			// the fold.
			e.Graphics.DrawString(sPageNr, drawFont, Brushes.Black, new Rectangle(0, PG_EDGE + 1, PG_WIDTH, 2 * PG_EDGE), drawFormat);

			drawFont.Dispose();
			joinedPathGP.Dispose();
		}

		/// <summary>
		/// Any click inside the shape raises PageChanged; the control does not set Marked itself.
		/// </summary>
		private void ucPage_Click(object sender, System.EventArgs e) {
			this.OnPageChanged(e);
		}
	}
}
