/*
 * Checks that images written for delivery are cropped to the visible rectangle and scaled from a
 * size in millimetres, and that a missing file throws unless its path starts with the template
 * placeholder. Written image data is read back with ImageReader.GetBitmap to measure it.
 */
using System.Drawing;
using System.IO;
using Xunit;
using ImageTools;

namespace calvato.Tests
{
    public class ImageToolsTests
    {
        [Fact]
        public void DeliveryImageIsCroppedToVisibleRectAndSizedFromMillimetres()
        {
            string dir = NdbeTests.NewDir();
            string path = Path.Combine(dir, "two.png");
            using (var bmp = new Bitmap(100, 50))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Blue);
                    // The left half is blue, the right half red.
                    g.FillRectangle(Brushes.Red, 50, 0, 50, 50);
                }
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            // The visible rectangle is the red right half, to be printed 10 × 10 mm.
            string data = ImageWriter.WriteImageForDelivery(path, 90, new SizeF(10, 10), new Rectangle(50, 0, 50, 50), 0);
            using (Bitmap result = ImageReader.GetBitmap(data))
            {
                // 10 mm is 10 / 25.4 × 300 ≈ 118 pixels, so the expected size matches 300 pixels
                // per inch.
                Assert.Equal(new Size(118, 118), result.Size);
                Color c = result.GetPixel(59, 59);
                // The centre pixel is red, so only the visible half was kept.
                Assert.True(c.R > 200 && c.B < 50);
            }
        }

        [Fact]
        public void VisibleRectLargerThanImageKeepsWholeImageAspect()
        {
            using (var bmp = new Bitmap(100, 50))
            {
                // The 200 × 60 rectangle is larger than the 100 × 50 image, so the whole image is
                // used with its 2:1 aspect: 20 mm gives 236 pixels high and 472 wide.
                string data = ImageWriter.WriteImageForDelivery(bmp, "x.png", 90, new SizeF(20, 20), new Rectangle(0, 0, 200, 60), 0);
                using (Bitmap result = ImageReader.GetBitmap(data))
                    Assert.Equal(new Size(472, 236), result.Size);
            }
        }

        [Fact]
        public void MissingFileThrowsUnlessTemplatePlaceholder()
        {
            // A missing file under %TEMPLATE_DIR% yields an empty string, while any other missing
            // file throws exactly Exception.
            Assert.Equal("", ImageWriter.WriteImage("%TEMPLATE_DIR%\\none.jpg", 70));
            Assert.Throws<System.Exception>(() => ImageWriter.WriteImage("/nonexistent/none.jpg", 70));
        }
    }
}
