using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartDesigner {
	/// <summary>
	/// Page strip of the designer: one ucPage per page (the two cover pages -2 and -1 first when
	/// HasCover), the current page marked (both pages of the spread in two-page view). A click on a
	/// page makes it current and raises PageChanged.
	/// </summary>
	class ucPages : System.Windows.Forms.UserControl {
		const int PG_GAP = 6;

		internal event EventHandler PageChanged;

		int iPages = 0;
		int iCurrentPage = 0;
		bool blnDisplayTwoPages = false;
		bool blnHasCover = false;
		calvato.DesignTypes m_DesignType;

		internal int Pages {
			get {
				return iPages;
			}
			set {
				iPages = value;
				this.BuildPages();
			}
		}

		/// <summary>
		/// Setting another page marks it and raises PageChanged.
		/// </summary>
		internal int CurrentPage {
			get {
				return iCurrentPage;
			}
			set {
				if(iCurrentPage != value) {
					iCurrentPage = value;
					this.MarkPages();
					this.OnPageChanged(new EventArgs());
				}
			}
		}

		internal bool DisplayTwoPages {
			get {
				return blnDisplayTwoPages;
			}
			set {
				blnDisplayTwoPages = value;
				this.BuildPages();
			}
		}

		internal bool HasCover {
			get {
				return blnHasCover;
			}
			set {
				blnHasCover = value;
				this.BuildPages();
			}
		}

		internal calvato.DesignTypes DesignType {
			get {
				return m_DesignType;
			}
			set {
				m_DesignType = value;
				this.BuildPages();
			}
		}

		protected virtual void OnPageChanged(EventArgs e) {
			if(PageChanged != null) {
				PageChanged(this, e);
			}
		}

		/// <summary>
		/// Lays the pages out from left to right; in two-page view an even page and the odd page
		/// after it touch like an open spread.
		/// </summary>
		private void BuildPages() {
			this.SuspendLayout();
			while(this.Controls.Count > 0) {
				Control old = this.Controls[0];
				this.Controls.RemoveAt(0);
				old.Dispose();
			}
			int iFirst = blnHasCover ? -2 : 1;
			int x = PG_GAP;
			for(int i = iFirst; i <= iPages; i++) {
				if(i == 0) {
					continue;
				}
				ucPage page = new ucPage();
				page.PageNumber = i;
				page.DisplayTwoPages = blnDisplayTwoPages;
				if(i < 0) {
					page.IsCover = true;
					page.CoverText = (i == -1) ? "U1" : "U4";
				} else {
					page.DesignType = m_DesignType;
				}
				if(blnDisplayTwoPages) {
					// Spreads start at even pages; page 1 sits right of the missing page 0.
					int iSpread = (int)Math.Floor(i / 2.0) - (int)Math.Floor(iFirst / 2.0);
					x = PG_GAP + iSpread * (2 * page.Width + PG_GAP) + (Math.Abs(i % 2) == 1 ? page.Width : 0);
				}
				page.Location = new Point(x + this.AutoScrollPosition.X, 4);
				page.PageChanged += new EventHandler(this.page_PageChanged);
				this.Controls.Add(page);
				x += page.Width + PG_GAP;
			}
			this.ResumeLayout(false);
			this.MarkPages();
		}

		private bool IsShown(int PageNumber) {
			if(blnDisplayTwoPages) {
				return PageNumber - Math.Abs(PageNumber % 2) == iCurrentPage - Math.Abs(iCurrentPage % 2);
			}
			return PageNumber == iCurrentPage;
		}

		private void MarkPages() {
			foreach(ucPage page in this.Controls) {
				page.Marked = this.IsShown(page.PageNumber);
				if(page.PageNumber == iCurrentPage || (page.Marked && page.PageNumber == iCurrentPage + 1)) {
					this.ScrollControlIntoView(page);
				}
			}
		}

		private void page_PageChanged(object sender, EventArgs e) {
			int iPage = ((ucPage)sender).PageNumber;
			// In two-page view the spread is shown from its even (left) page.
			if(blnDisplayTwoPages) {
				iPage -= Math.Abs(iPage % 2);
			}
			this.CurrentPage = iPage;
		}
	}
}
