// Example: the three library pieces at work. An UltraExpandableGroupBox collapses and expands
// (a timer toggles it; a click on its indicator does too), an UltraPrintDocument prints two pages
// with a HeaderFooterPageSection header and footer into images (saved as page1.png, page2.png),
// and a band's root rows go through the SOAP formatter and back.
// Usage: InfragisticsPieces.exe [seconds until it closes itself]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinDataSource;

namespace InfragisticsPieces
{
	/// <summary>Prints the document's pages into bitmaps, as a print controller would.</summary>
	internal class ImagePrintDocument : UltraPrintDocument
	{
		/// <summary>
		/// Calls the document's own OnBeginPrint, OnPrintPage and OnEndPrint in the order a print
		/// controller would, giving each page a Graphics on a fresh bitmap, so the header, footer
		/// and PrintPage handlers draw into images; the bitmaps come back in page order and the
		/// caller owns them.
		/// </summary>
		public List<Bitmap> PrintToImages(Size pageSize, int margin)
		{
			List<Bitmap> pages = new List<Bitmap>();
			Rectangle pageBounds = new Rectangle(Point.Empty, pageSize);
			// Negative inflation shrinks each side: a 413x584 page with margin 30 gives
			// MarginBounds at (30,30) sized 353x524.
			Rectangle marginBounds = Rectangle.Inflate(pageBounds, -margin, -margin);
			this.OnBeginPrint(new PrintEventArgs());
			bool more = true;
			while (more)
			{
				Bitmap page = new Bitmap(pageSize.Width, pageSize.Height);
				using (Graphics g = Graphics.FromImage(page))
				{
					// A new Bitmap starts transparent, so the page gets a white background first.
					g.Clear(Color.White);
					PrintPageEventArgs e = new PrintPageEventArgs(g, marginBounds, pageBounds, null);
					this.OnPrintPage(e);
					// The loop ends once a handler leaves HasMorePages false or sets Cancel; the
					// page just drawn is added either way.
					more = e.HasMorePages && !e.Cancel;
				}
				pages.Add(page);
			}
			this.OnEndPrint(new PrintEventArgs());
			return pages;
		}
	}

	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Form form = new Form();
			form.Text = "Infragistics pieces";
			form.ClientSize = new Size(760, 520);

			// 1. The expandable group box.
			UltraExpandableGroupBox groupBox = new UltraExpandableGroupBox();
			((System.ComponentModel.ISupportInitialize)groupBox).BeginInit();
			groupBox.Text = "Bestellung";
			groupBox.Location = new Point(10, 10);
			groupBox.Size = new Size(300, 200);
			form.Controls.Add(groupBox);
			((System.ComponentModel.ISupportInitialize)groupBox).EndInit();
			Label inside = new Label();
			inside.Text = "Inhalt der Gruppe";
			inside.Location = new Point(10, 10);
			inside.AutoSize = true;
			// Content goes into groupBox.Panel, the box's content area, rather than into
			// groupBox.Controls.
			groupBox.Panel.Controls.Add(inside);
			ListBox log = new ListBox();
			log.SetBounds(10, 260, 300, 250);
			form.Controls.Add(log);
			// Changing is raised before the state flips and Changed after it, so the two lines log
			// Size on each side of the change.
			groupBox.ExpandedStateChanging += delegate { Log(log, "ExpandedStateChanging, size " + groupBox.Size); };
			groupBox.ExpandedStateChanged += delegate { Log(log, "ExpandedStateChanged: Expanded=" + groupBox.Expanded + ", size " + groupBox.Size); };
			UltraButton toggle = new UltraButton();
			toggle.Text = "Auf/Zu";
			toggle.SetBounds(10, 225, 100, 26);
			toggle.Click += delegate { groupBox.Expanded = !groupBox.Expanded; };
			form.Controls.Add(toggle);

			// 2. Header and footer printed with the page number.
			ImagePrintDocument document = new ImagePrintDocument();
			document.Header.TextLeft = "calvato";
			document.Header.TextCenter = "Auftragsliste";
			document.Header.TextRight = "[Date Printed]";
			document.Footer.TextCenter = "Seite [Page #]";
			document.Footer.ReverseTextOnEvenPages = true;
			document.Footer.TextLeft = "links";
			// Counts PrintPage calls: the first sets HasMorePages to 1 < 2, true, the second to 2
			// < 2, false, so two pages are printed.
			int bodyPages = 0;
			document.PrintPage += delegate(object sender, PrintPageEventArgs e)
			{
				e.Graphics.DrawRectangle(Pens.LightGray, e.MarginBounds);
				e.HasMorePages = ++bodyPages < 2;
			};
			List<Bitmap> pages = document.PrintToImages(new Size(413, 584), 30);
			for (int i = 0; i < pages.Count; i++)
			{
				string file = "page" + (i + 1) + ".png";
				pages[i].Save(file, ImageFormat.Png);
				Log(log, "printed page " + (i + 1) + " to " + Path.GetFullPath(file));
			}
			PictureBox preview = new PictureBox();
			preview.SetBounds(330, 10, 413, 500);
			preview.SizeMode = PictureBoxSizeMode.Zoom;
			preview.BorderStyle = BorderStyle.FixedSingle;
			// Shows the last page, page 2, the even page that ReverseTextOnEvenPages affects.
			preview.Image = pages[pages.Count - 1];
			form.Controls.Add(preview);

			// 3. A band's root rows serialized and read back.
			UltraDataBand band = new UltraDataBand("Bestellungen", "Artikel", "Menge");
			band.Rows.Add("Fotobuch A4", 1);
			band.Rows.Add("Abzug 10x15", 36);
			SoapFormatter formatter = new SoapFormatter();
			MemoryStream stream = new MemoryStream();
			formatter.Serialize(stream, band.Rows);
			// Rewinds the stream; Deserialize reads from the current position, which after
			// Serialize is the end.
			stream.Position = 0;
			UltraDataRowsCollection rows = (UltraDataRowsCollection)formatter.Deserialize(stream);
			Log(log, "rows read back (" + rows.GetType().Name + ", band " + rows.Band.Key + "): " + rows.Count);
			foreach (UltraDataRow row in rows)
				Log(log, "  " + row["Artikel"] + " x " + row["Menge"]);

			Timer timer = new Timer();
			// A Windows Forms Timer ticks on the UI thread, so the handler may change groupBox
			// directly; it flips the state every 1.5 s.
			timer.Interval = 1500;
			timer.Tick += delegate { groupBox.Expanded = !groupBox.Expanded; };
			timer.Start();
			if (args.Length > 0)
			{
				Timer close = new Timer();
				// The argument counts seconds: "5" gives 5000 ms. Non-numeric text throws
				// FormatException before the form opens, and 0 or less makes Interval throw
				// ArgumentOutOfRangeException.
				close.Interval = int.Parse(args[0]) * 1000;
				close.Tick += delegate { form.Close(); };
				close.Start();
			}
			Application.Run(form);
		}

		private static void Log(ListBox log, string line)
		{
			Console.WriteLine(line);
			log.Items.Add(line);
			// Setting TopIndex to the last item keeps the newest line in view.
			log.TopIndex = log.Items.Count - 1;
		}
	}
}
