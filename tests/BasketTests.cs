/*
 * Exercises the ucBasket control through its public methods and through private controls and
 * protected handlers reached by reflection. The tests check adding, duplicating, removing,
 * summing, saving and reloading of basket items. Tests that use a basket first call
 * EnsurePriceList, build a fresh folder of images and design files, and host the basket on a shown
 * form that they dispose at the end. Modal dialogs opened during a test are answered by the timer
 * from Answer, which is started before the blocking call and stopped in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace calvato.Tests
{
    public class BasketTests
    {
        [Fact]
        public void PhotosAreAddedSavedReloadedAndCleared()
        {
            DesignerTests.EnsurePriceList();
            string dir = NdbeTests.NewDir();
            var form = new Form();
            var basket = new ucBasket();
            form.Controls.Add(basket);
            form.Show();
            // AddItem takes the image file, a quantity and an article number. Positions come back
            // in the order of adding, so row 0 is a.jpg with quantity "3" and row 1 is b.jpg with
            // article F1318; the quantity is compared as a string, as the table holds it.
            basket.AddItem(NdbeTests.MakeImage(dir, "a.jpg", 600, 400, Color.Red), 3, "F1015");
            basket.AddItem(NdbeTests.MakeImage(dir, "b.jpg", 600, 400, Color.Blue), 1, "F1318");
            Assert.Equal(2, basket.BasketItems.Count);
            DataTable positions = basket.GetDataSetFromBasket().Tables["ORDERPOSITIONS"];
            Assert.Equal("3", positions.Rows[0]["lsQty"]);
            Assert.Equal("F1318", positions.Rows[1]["lsArticleNr"]);

            basket.FileName = Path.Combine(dir, "basket.ned");
            basket.Save();
            Assert.True(basket.IsSaved);
            // Right after a save, Clear returns None without asking to save. No dialog answerer
            // runs in this test, so a prompt here would block it.
            Assert.Equal(DialogResult.None, basket.Clear());
            Assert.Equal(0, basket.BasketItems.Count);

            // Reloading the saved file must restore both items, with their quantities.
            basket.LoadNedFile(Path.Combine(dir, "basket.ned"));
            Assert.Equal(2, basket.BasketItems.Count);
            Assert.Equal("3", basket.GetDataSetFromBasket().Tables["ORDERPOSITIONS"].Rows[0]["lsQty"]);
            form.Dispose();
        }

        /// <summary>
        /// GetField with NonPublic and Instance searches only the object's runtime type, so the
        /// private field must be declared there and not in a base class.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Raise(Control c, string name, EventArgs e)
        {
            // Looks up the protected On<name> method declared on Control; invoking it dispatches
            // virtually, so the control's own overrides run and its handlers fire as if the user
            // had acted.
            typeof(Control).GetMethod("On" + name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        static string[] Summary(ucBasket basket)
        {
            // Skips the first control of the summary panel and turns each remaining row into
            // "quantity article", for example "2 Foto 9x13".
            return Field<Panel>(basket, "panelSummary").Controls.Cast<ucOrderSummaryItem>().Skip(1).Select(i => i.Quantity + " " + i.Article).ToArray();
        }

        [Fact]
        public void DroppedFoldersAndDesignsAreSummedDuplicatedRemovedAndReloaded()
        {
            DesignerTests.EnsurePriceList();
            // The folder holds a.jpg, a subfolder with b.jpg and a text file; the design file is a
            // project of article B2030 with 20 pages and one worksheet.
            string dir = NdbeTests.NewDir(), sub = Path.Combine(dir, "Urlaub"), ndw = Path.Combine(dir, "buch.ndw");
            Directory.CreateDirectory(sub);
            NdbeTests.MakeImage(dir, "a.jpg", 600, 400, Color.Red);
            NdbeTests.MakeImage(sub, "b.jpg", 600, 400, Color.Blue);
            File.WriteAllText(Path.Combine(dir, "notiz.txt"), "");
            var ds = new DataSet("Project");
            ds.Tables.Add("Project").Columns.Add("ArticleNumber");
            ds.Tables[0].Columns.Add("Pages");
            ds.Tables[0].Rows.Add("B2030", "20");
            ds.Tables.Add("Worksheet").Columns.Add("PageNumber");
            ds.Tables[1].Rows.Add("1");
            ds.WriteXml(ndw);
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            // The culture is switched to German so that the decimal price is checked under a comma
            // separator; the old culture is restored in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            var form = new Form();
            try
            {
                var basket = new ucBasket();
                form.Controls.Add(basket);
                form.Show();
                // Drops the folder and then the same design twice, each as a one-file FileDrop on
                // the basket panel.
                foreach (string dropped in new[] { dir, ndw, ndw })
                    Raise(Field<Panel>(basket, "panelBasket"), "DragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { dropped }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy));
                // The subfolder's photo comes before the folder's own, the text file is left out,
                // and a design dropped twice gives two separate items.
                Assert.Equal(new[] { "b.jpg", "a.jpg", "buch.ndw", "buch.ndw" }, basket.BasketItems.Cast<Control>().Select(c => Path.GetFileName(c is ucDesignItem ? ((ucDesignItem)c).FileName : ((ucBasketItem)c).FileName)));
                Assert.Equal(new[] { "2 Foto 9x13", "2 Fotobuch A4" }, Summary(basket));
                // the cover once, then 14,90 + 20 pages at 0,50 per copy
                Assert.Equal(54.8m, basket.GetDataSetFromBasket().Tables["ORDERSUMMARY"].Rows[1]["lsPrice"]);

                // label4 copies an item: b.jpg stays first and the photo count goes from 2 to 3,
                // giving five items.
                Raise(Field<Label>(basket.BasketItems[0], "label4"), "Click", EventArgs.Empty);
                Assert.Equal("b.jpg", Path.GetFileName(((ucBasketItem)basket.BasketItems[0]).FileName));
                Assert.Equal("3 Foto 9x13", Summary(basket)[0]);
                // label3 removes an item. Removing index 1 of the five leaves four, with the
                // designs at 2 and 3, so removing index 3 drops one design and leaves the other at
                // index 2.
                Raise(Field<Label>(basket.BasketItems[1], "label3"), "Click", EventArgs.Empty);
                Raise(Field<Label>(basket.BasketItems[3], "label3"), "Click", EventArgs.Empty);
                Assert.Equal(new[] { "2 Foto 9x13", "1 Fotobuch A4" }, Summary(basket));

                ((ucDesignItem)basket.BasketItems[2]).Quantity = 3;
                basket.FileName = Path.Combine(dir, "korb.ned");
                basket.Save();
                // Saving and reloading keeps the design quantity of 3 set above.
                basket.LoadNedFile(basket.FileName);
                Assert.Equal(new[] { "2 Foto 9x13", "3 Fotobuch A4" }, Summary(basket));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
                form.Dispose();
            }
        }

        // Answers each message box with what box gives and each other modal dialog (the file
        // dialogs) with Cancel, keeping the titles in shown.
        internal static Timer Answer(List<string> shown, Func<DialogResult> box)
        {
            // A WinForms timer ticks on the UI thread, including inside the message loop of a
            // modal dialog, so it can close dialogs while the test is blocked in ShowDialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The open forms are copied first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Modal && f.Visible)
                    {
                        // Message boxes are told apart from other dialogs only by the type name of
                        // their form.
                        bool isBox = f.GetType().Name == "MessageBoxForm";
                        shown.Add(f.Text);
                        // DialogResult is set before Close so the blocked ShowDialog returns that
                        // value.
                        f.DialogResult = isBox ? box() : DialogResult.Cancel;
                        f.Close();
                    }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Writes the same minimal project as the drop test, a B2030 book of 20 pages with one
        /// worksheet, and returns the path so it can be passed inline.
        /// </summary>
        static string MakeDesign(string file)
        {
            var ds = new DataSet("Project");
            ds.Tables.Add("Project").Columns.Add("ArticleNumber");
            ds.Tables[0].Columns.Add("Pages");
            ds.Tables[0].Rows.Add("B2030", "20");
            ds.Tables.Add("Worksheet").Columns.Add("PageNumber");
            ds.Tables[1].Rows.Add("1");
            ds.WriteXml(file);
            return file;
        }

        [Fact]
        public void CancelledPromptsAndDialogsLeaveBasketAndFilesAlone()
        {
            DesignerTests.EnsurePriceList();
            string dir = NdbeTests.NewDir(), saved = Path.Combine(dir, "korb.ned"), other = Path.Combine(dir, "anders.ned");
            var shown = new List<string>();
            // The lambda captures boxAnswer, so later assignments change how the following message
            // boxes are answered.
            DialogResult boxAnswer = DialogResult.Cancel;
            var form = new Form();
            var basket = new ucBasket();
            form.Controls.Add(basket);
            form.Show();
            Timer answer = Answer(shown, () => boxAnswer);
            try
            {
                basket.AddItem(NdbeTests.MakeImage(dir, "a.jpg", 600, 400, Color.Red), 2, "F1015");
                basket.FileName = saved;
                basket.Save();
                // This Clear follows a save, so no prompt is expected.
                basket.Clear();
                // a file chosen earlier is not opened again when the open dialog is cancelled
                Field<OpenFileDialog>(basket, "openFileDialog").FileName = saved;
                basket.LoadOrderList();
                Assert.Equal(0, basket.BasketItems.Count);

                // nor written when the save dialog is cancelled
                basket.AddItem(NdbeTests.MakeImage(dir, "b.jpg", 600, 400, Color.Blue), 1, "F1318");
                Field<SaveFileDialog>(basket, "saveFileDialog").FileName = other;
                // The save dialog is cancelled, so the preset file name must not be written and
                // the basket stays unsaved.
                basket.SaveAs();
                Assert.False(File.Exists(other));
                Assert.False(basket.IsSaved);

                // Yes to the save prompt, then cancelling the save dialog, keeps the basket
                boxAnswer = DialogResult.Yes;
                // Yes to saving followed by a cancelled save dialog makes Clear return Cancel and
                // keep the single item.
                Assert.Equal(DialogResult.Cancel, basket.Clear());
                Assert.Equal(1, basket.BasketItems.Count);

                // Cancel to the save prompt while loading keeps the basket as it was
                boxAnswer = DialogResult.Cancel;
                // Cancel at the save prompt stops the load: the basket keeps b.jpg, stays unsaved
                // and does not take the loaded file's name.
                basket.LoadNedFile(saved);
                Assert.Equal(new[] { "b.jpg" }, basket.BasketItems.Cast<ucBasketItem>().Select(i => Path.GetFileName(i.FileName)));
                Assert.False(basket.IsSaved);
                Assert.Equal("", basket.FileName);
            }
            finally
            {
                answer.Stop();
                form.Dispose();
            }
        }

        [Fact]
        public void EmptyBasketsAndPackedDesignsAreReloaded()
        {
            DesignerTests.EnsurePriceList();
            string dir = NdbeTests.NewDir();
            var shown = new List<string>();
            var form = new Form();
            var basket = new ucBasket();
            form.Controls.Add(basket);
            form.Show();
            // Every dialog is answered OK and its title is recorded, so the final Assert.Empty
            // shows none appeared.
            Timer answer = Answer(shown, () => DialogResult.OK);
            try
            {
                basket.FileName = Path.Combine(dir, "leer.ned");
                basket.Save();
                // An empty basket must save and reload without error.
                basket.LoadNedFile(basket.FileName);
                Assert.Equal(0, basket.BasketItems.Count);

                // A design with the .ndwb extension is added through the overload that takes only
                // a path.
                basket.AddItem(MakeDesign(Path.Combine(dir, "buch.ndwb")));
                basket.FileName = Path.Combine(dir, "korb.ned");
                basket.Save();
                basket.LoadNedFile(basket.FileName);
                Assert.IsType<ucDesignItem>(Assert.Single(basket.BasketItems.Cast<Control>()));
                Assert.Equal(new[] { "1 Fotobuch A4" }, Summary(basket));
                Assert.Empty(shown);
            }
            finally
            {
                answer.Stop();
                form.Dispose();
            }
        }

        [Fact]
        public void NonDigitQuantitiesCountAsNone()
        {
            DesignerTests.EnsurePriceList();
            string dir = NdbeTests.NewDir();
            var form = new Form();
            var basket = new ucBasket();
            form.Controls.Add(basket);
            form.Show();
            try
            {
                basket.AddItem(NdbeTests.MakeImage(dir, "a.jpg", 600, 400, Color.Red), 2, "F1015");
                basket.AddItem(MakeDesign(Path.Combine(dir, "buch.ndw")));
                // "2x" and "x" are quantities that are not all digits.
                Field<TextBox>(basket.BasketItems[0], "ultraTextEditorQuantity").Text = "2x";
                Field<TextBox>(basket.BasketItems[1], "ultraTextEditorQuantity").Text = "x";
                // Copying the photo still adds a third item, although its quantity is not a
                // number.
                Raise(Field<Label>(basket.BasketItems[0], "label4"), "Click", EventArgs.Empty);
                Assert.Equal(3, basket.BasketItems.Count);
                // With no numeric quantity left, the summary has no rows after the first control.
                Assert.Empty(Summary(basket));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void PhotosAddedToAHiddenBasketKeepTheirFormat()
        {
            DesignerTests.EnsurePriceList();
            string dir = NdbeTests.NewDir();
            var shown = new List<string>();
            var form = new Form();
            var basket = new ucBasket();
            form.Controls.Add(basket);
            Timer answer = Answer(shown, () => DialogResult.OK);
            try
            {
                // Added while the form is still hidden; no dialog may appear.
                basket.AddItem(NdbeTests.MakeImage(dir, "a.jpg", 600, 400, Color.Red), 1, "F1318");
                Assert.Empty(shown);
                form.Show();
                var item = (ucBasketItem)Assert.Single(basket.BasketItems.Cast<Control>());
                Assert.Equal("F1318", item.ArticleNumber);
                // Once shown, the item keeps article F1318 and holds exactly one format combo box.
                Assert.Single(item.Controls.OfType<ComboBoxEx>());
            }
            finally
            {
                answer.Stop();
                form.Dispose();
            }
        }

        [Fact]
        public void SmallSummaryRowsFitAndOnlyTheHeaderIsNavy()
        {
            var row = new ucOrderSummaryItem { SmallSize = true, IsHeader = false };
            // Every child control of a small row must end within the row width; the control name
            // is the failure message.
            Assert.All(row.Controls.Cast<Control>(), c => Assert.True(c.Right <= row.Width, c.Name));
            Assert.NotEqual(Color.Navy, row.BackColor);
        }

        [Fact]
        public void BookItemsKeepTheirOwnBookAndQuantity()
        {
            // A second instance is created before the first is read, so values shared across
            // instances would show up as "B" and 2.
            var first = new BasketBookItem { BasketBook = "A", Quantity = 1 };
            var second = new BasketBookItem { BasketBook = "B", Quantity = 2 };
            Assert.Equal("A", first.BasketBook);
            Assert.Equal(1, first.Quantity);
        }

        [Fact]
        public void OrderFileNamesPhotosWithBrackets()
        {
            DesignerTests.EnsurePriceList();
            string dir = NdbeTests.NewDir();
            var order = new DataSet();
            order.Tables.Add("OrderData").Columns.Add("customer");
            order.Tables[0].Rows.Add("1");
            var form = new Form();
            var basket = new ucBasket();
            form.Controls.Add(basket);
            form.Show();
            // The photo file name contains brackets, spaces and a percent sign.
            basket.AddItem(NdbeTests.MakeImage(dir, "Urlaub [2] 100%.jpg", 600, 400, Color.Red), 1, "F1015");
            DataSet upload;
            // Builds the order document at order.xml from a one-row order table and the basket's
            // data, and returns the upload data through the out parameter.
            XmlDocument doc = new ioData().getOrderFile(Path.Combine(dir, "order.xml"), order, basket.GetDataSetFromBasket(), out upload);
            form.Dispose();
            // The photo is written under a numbered name, file0000.jpg, not under its original
            // name.
            Assert.Equal("file0000.jpg", doc.SelectSingleNode("//photo/filename").InnerText);
        }
    }
}
