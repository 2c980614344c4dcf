/*
 * Checks pieces of the Infragistics controls on their own: the expandable group box's collapse,
 * expand, cancel and initialization behaviour, printed headers and footers, and SOAP serialization
 * of a footer section and of a band's root rows. PagePrinter calls the print document's protected
 * print steps directly to draw pages into bitmaps, and SamePixels compares those bitmaps pixel by
 * pixel. RoundTrip serializes a value and reads it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinDataSource;
using Xunit;

namespace calvato.Tests
{
    public class InfragisticsPiecesTests
    {
        private static UltraExpandableGroupBox NewGroupBox(List<string> events)
        {
            var box = new UltraExpandableGroupBox();
            ((ISupportInitialize)box).BeginInit();
            box.Text = "Gruppe";
            box.Size = new Size(300, 200);
            ((ISupportInitialize)box).EndInit();
            // Handlers are attached after initialization, so only the test's own changes are
            // logged.
            box.ExpandedStateChanging += (s, e) => events.Add("changing");
            box.ExpandedStateChanged += (s, e) => events.Add("changed " + box.Expanded);
            return box;
        }

        [Fact]
        public void GroupBoxCollapsesToItsHeaderAndExpandsBackToTheStoredSize()
        {
            var events = new List<string>();
            using (var box = NewGroupBox(events))
            {
                box.Expanded = false;
                Assert.Equal(300, box.Width);
                // A collapsed box keeps its width and shrinks to a header height.
                Assert.InRange(box.Height, 10, 40);
                Assert.False(box.Panel.Visible);
                Assert.Equal(new Size(300, 200), box.ExpandedSize);

                // A width set while collapsed is kept for the expanded size; the height stays collapsed.
                int collapsed = box.Height;
                box.Size = new Size(400, 120);
                Assert.Equal(new Size(400, collapsed), box.Size);

                box.Expanded = true;
                Assert.Equal(new Size(400, 200), box.Size);
                Assert.True(box.Panel.Visible);
                // Each change raises changing and then changed, and changed sees the new state.
                Assert.Equal(new[] { "changing", "changed False", "changing", "changed True" }, events);
            }
        }

        [Fact]
        public void CancelledExpandedStateChangingLeavesTheGroupBoxAsItWas()
        {
            var events = new List<string>();
            using (var box = NewGroupBox(events))
            {
                // This handler runs after the logging one, so "changing" is still recorded before
                // the change is cancelled.
                box.ExpandedStateChanging += (s, e) => e.Cancel = true;
                box.Expanded = false;
                Assert.True(box.Expanded);
                Assert.Equal(new Size(300, 200), box.Size);
                Assert.Equal(new[] { "changing" }, events);
            }
        }

        [Fact]
        public void ExpandedSetDuringInitializationIsAppliedOnceTheControlIsCreated()
        {
            using (var form = new Form())
            {
                var box = new UltraExpandableGroupBox();
                ((ISupportInitialize)box).BeginInit();
                box.Size = new Size(300, 200);
                box.ExpandedSize = new Size(300, 200);
                // Expanded is set to false during initialization.
                box.Expanded = false;
                form.Controls.Add(box);
                ((ISupportInitialize)box).EndInit();
                // Until the control is created it still reports expanded.
                Assert.True(box.Expanded);

                // Showing the form creates the control, and only then does it collapse.
                form.Show();
                Assert.False(box.Expanded);
                Assert.True(box.Height < 200);
                box.Expanded = true;
                Assert.Equal(new Size(300, 200), box.Size);
            }
        }

        /// <summary>Prints pages into bitmaps the way a print controller hands them to the document.</summary>
        private class PagePrinter : UltraPrintDocument
        {
            /// <summary>
            /// Calls begin, one page per bitmap and end, ignoring HasMorePages, so exactly count
            /// pages are drawn.
            /// </summary>
            public List<Bitmap> PrintPages(int count)
            {
                var pages = new List<Bitmap>();
                OnBeginPrint(new PrintEventArgs());
                for (int i = 0; i < count; i++)
                {
                    var page = new Bitmap(300, 200);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        // Margins of 10 pixels inside a 300 × 200 page, with no page settings.
                        OnPrintPage(new PrintPageEventArgs(g, new Rectangle(10, 10, 280, 180), new Rectangle(0, 0, 300, 200), null));
                    }
                    pages.Add(page);
                }
                OnEndPrint(new PrintEventArgs());
                return pages;
            }
        }

        private static bool SamePixels(Bitmap a, Bitmap b)
        {
            // Assumes both bitmaps have the size of a; returns on the first differing pixel.
            for (int y = 0; y < a.Height; y++)
                for (int x = 0; x < a.Width; x++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        return false;
            return true;
        }

        [Fact]
        public void HeaderAndFooterPrintPageNumberAndDateAndSwapSidesOnEvenPages()
        {
            var keywords = new PagePrinter();
            keywords.Header.TextLeft = "[Date Printed]";
            keywords.Footer.TextCenter = "Seite [Page #]";
            keywords.Footer.TextLeft = "L";
            // With reversed text, the left footer text moves to the right on even pages.
            keywords.Footer.ReverseTextOnEvenPages = true;
            List<Bitmap> printed = keywords.PrintPages(2);

            var page1 = new PagePrinter();
            page1.Header.TextLeft = DateTime.Now.ToString("d");
            page1.Footer.TextCenter = "Seite 1";
            page1.Footer.TextLeft = "L";
            // The expected second page has the literal page number and "L" on the right, as the
            // reversal should give.
            var page2 = new PagePrinter();
            page2.Header.TextLeft = DateTime.Now.ToString("d");
            page2.Footer.TextCenter = "Seite 2";
            page2.Footer.TextRight = "L";

            Assert.True(SamePixels(printed[0], page1.PrintPages(1)[0]));
            Assert.True(SamePixels(printed[1], page2.PrintPages(1)[0]));
            // The two printed pages must differ, so the comparison is not passing on blank pages.
            Assert.False(SamePixels(printed[0], printed[1]));
        }

        private static T RoundTrip<T>(T value)
        {
            var formatter = new SoapFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                // The stream is rewound so deserialization reads from the start.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void HeaderFooterSectionKeepsItsSettingsThroughSerialization()
        {
            var document = new UltraPrintDocument();
            document.Footer.TextRight = "[Page #]";
            document.Footer.ReverseTextOnEvenPages = true;
            document.Footer.Height = 40;

            HeaderFooterPageSection read = RoundTrip(document.Footer);
            Assert.Equal("[Page #]", read.TextRight);
            Assert.Null(read.TextLeft);
            Assert.True(read.ReverseTextOnEvenPages);
            Assert.Equal(40, read.Height);
            // The header was never given a height and still reads -1 after the round trip.
            Assert.Equal(-1, RoundTrip(document.Header).Height);
        }

        [Fact]
        public void RootRowsOfABandRoundTripThroughSerialization()
        {
            var band = new UltraDataBand("Bestellungen", "Artikel", "Menge");
            band.Rows.Add("Fotobuch", 1);
            band.Rows.Add("Abzug 10x15", 36);

            UltraDataRowsCollection rows = RoundTrip(band.Rows);
            // The rows come back as the root collection type, with their band and no parent row.
            Assert.Equal("UltraDataRootRowsCollection", rows.GetType().Name);
            Assert.Equal("Bestellungen", rows.Band.Key);
            Assert.Null(rows.ParentRow);
            Assert.Equal(2, rows.Count);
            Assert.Equal("Abzug 10x15", rows[1]["Artikel"]);
            Assert.Equal(36, rows[1]["Menge"]);
            // The rebuilt band's Rows returns this same deserialized collection.
            Assert.Same(rows, rows.Band.Rows);
        }
    }
}
