using System.Data;
using System.Drawing;
using System.IO;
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
    }
}
