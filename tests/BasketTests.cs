using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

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
            basket.AddItem(NdbeTests.MakeImage(dir, "a.jpg", 600, 400, Color.Red), 3, "F1015");
            basket.AddItem(NdbeTests.MakeImage(dir, "b.jpg", 600, 400, Color.Blue), 1, "F1318");
            Assert.Equal(2, basket.BasketItems.Count);
            DataTable positions = basket.GetDataSetFromBasket().Tables["ORDERPOSITIONS"];
            Assert.Equal("3", positions.Rows[0]["lsQty"]);
            Assert.Equal("F1318", positions.Rows[1]["lsArticleNr"]);

            basket.FileName = Path.Combine(dir, "basket.ned");
            basket.Save();
            Assert.True(basket.IsSaved);
            Assert.Equal(DialogResult.None, basket.Clear());
            Assert.Equal(0, basket.BasketItems.Count);

            basket.LoadNedFile(Path.Combine(dir, "basket.ned"));
            Assert.Equal(2, basket.BasketItems.Count);
            Assert.Equal("3", basket.GetDataSetFromBasket().Tables["ORDERPOSITIONS"].Rows[0]["lsQty"]);
            form.Dispose();
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Raise(Control c, string name, EventArgs e)
        {
            typeof(Control).GetMethod("On" + name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        static string[] Summary(ucBasket basket)
        {
            return Field<Panel>(basket, "panelSummary").Controls.Cast<ucOrderSummaryItem>().Skip(1).Select(i => i.Quantity + " " + i.Article).ToArray();
        }

        [Fact]
        public void DroppedFoldersAndDesignsAreSummedDuplicatedRemovedAndReloaded()
        {
            DesignerTests.EnsurePriceList();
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
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            var form = new Form();
            try
            {
                var basket = new ucBasket();
                form.Controls.Add(basket);
                form.Show();
                foreach (string dropped in new[] { dir, ndw, ndw })
                    Raise(Field<Panel>(basket, "panelBasket"), "DragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { dropped }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy));
                Assert.Equal(new[] { "b.jpg", "a.jpg", "buch.ndw", "buch.ndw" }, basket.BasketItems.Cast<Control>().Select(c => Path.GetFileName(c is ucDesignItem ? ((ucDesignItem)c).FileName : ((ucBasketItem)c).FileName)));
                Assert.Equal(new[] { "2 Foto 9x13", "2 Fotobuch A4" }, Summary(basket));
                // the cover once, then 14,90 + 20 pages at 0,50 per copy
                Assert.Equal(54.8m, basket.GetDataSetFromBasket().Tables["ORDERSUMMARY"].Rows[1]["lsPrice"]);

                Raise(Field<Label>(basket.BasketItems[0], "label4"), "Click", EventArgs.Empty);
                Assert.Equal("b.jpg", Path.GetFileName(((ucBasketItem)basket.BasketItems[0]).FileName));
                Assert.Equal("3 Foto 9x13", Summary(basket)[0]);
                Raise(Field<Label>(basket.BasketItems[1], "label3"), "Click", EventArgs.Empty);
                Raise(Field<Label>(basket.BasketItems[3], "label3"), "Click", EventArgs.Empty);
                Assert.Equal(new[] { "2 Foto 9x13", "1 Fotobuch A4" }, Summary(basket));

                ((ucDesignItem)basket.BasketItems[2]).Quantity = 3;
                basket.FileName = Path.Combine(dir, "korb.ned");
                basket.Save();
                basket.LoadNedFile(basket.FileName);
                Assert.Equal(new[] { "2 Foto 9x13", "3 Fotobuch A4" }, Summary(basket));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
                form.Dispose();
            }
        }
    }
}
