// Stand-in for Infragistics.Win.Printing.UltraPrintDocument (Infragistics is served by no registry
// here): a PrintDocument that numbers its pages, prints a header and a footer section on each page
// and hands the area between them to the PrintPage handlers.
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Infragistics.Win.Printing
{
	public class UltraPrintDocument : PrintDocument
	{
		private HeaderFooterPageSection header;
		private HeaderFooterPageSection footer;
		private ColorRenderMode printColorStyle = ColorRenderMode.Color;
		private int pageNumber;
		private DateTime printStartTime;
		private bool printing;

		public HeaderFooterPageSection Header
		{
			get
			{
				if (this.header == null)
					this.header = new HeaderFooterPageSection(this, true);
				return this.header;
			}
		}

		public HeaderFooterPageSection Footer
		{
			get
			{
				if (this.footer == null)
					this.footer = new HeaderFooterPageSection(this, false);
				return this.footer;
			}
		}

		public ColorRenderMode PrintColorStyle
		{
			get { return this.printColorStyle; }
			set { this.printColorStyle = value; }
		}

		/// <summary>The number of the page being printed, from 1.</summary>
		public int PageNumber
		{
			get { return this.pageNumber; }
		}

		/// <summary>When the current print job began.</summary>
		public DateTime PrintStartTime
		{
			get { return this.printStartTime; }
		}

		/// <summary>Section sizes are fixed while the document prints.</summary>
		public void VerifyPageSectionSizeChangeSupported()
		{
			if (this.printing)
				throw new NotSupportedException("The size of a page section cannot change while the document prints.");
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			this.pageNumber = 0;
			this.printStartTime = DateTime.Now;
			this.printing = true;
			base.OnBeginPrint(e);
		}

		protected override void OnEndPrint(PrintEventArgs e)
		{
			this.printing = false;
			base.OnEndPrint(e);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			this.pageNumber++;
			Graphics g = e.Graphics;
			Rectangle area = e.MarginBounds;
			Rectangle headerRect = this.Header.CalculateSectionRect(area, g);
			this.Header.PrintSection(g, headerRect, this.Header.GetSectionArea(headerRect, PageSectionArea.WithinBorders));
			Rectangle footerRect = this.Footer.CalculateSectionRect(area, g);
			this.Footer.PrintSection(g, footerRect, this.Footer.GetSectionArea(footerRect, PageSectionArea.WithinBorders));

			Rectangle body = Rectangle.FromLTRB(area.Left, headerRect.Bottom, area.Right, Math.Max(headerRect.Bottom, footerRect.Top));
			PrintPageEventArgs bodyArgs = new PrintPageEventArgs(g, body, e.PageBounds, e.PageSettings);
			base.OnPrintPage(bodyArgs);
			e.HasMorePages = bodyArgs.HasMorePages;
			e.Cancel = bodyArgs.Cancel;
		}
	}
}
