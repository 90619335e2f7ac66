/*
 * Checks that ResizeImageFile turns a PNG into a JPEG whose longer side is the given size, and
 * that a scan Batch lists its images in the order they were added.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using LANTERIX.Scan;
using Xunit;

namespace LANTERIX.Tests
{
    public class ImageTests
    {
        static byte[] Png(int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The longer side is scaled to 200 and the other side follows the ratio: 400×300 gives
        /// 200×150, and 300×400 gives 150×200.
        /// </summary>
        [Theory]
        [InlineData(400, 300, 200, 150)]
        [InlineData(300, 400, 150, 200)]
        public void ResizeImageFileGivesAJpegOfTheTargetSize(int width, int height, int newWidth, int newHeight)
        {
            using (Image image = Image.FromStream(new MemoryStream(new CDrawing().ResizeImageFile(Png(width, height), 200))))
            {
                Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
                Assert.Equal(new Size(newWidth, newHeight), image.Size);
            }
        }

        [Fact]
        public void BatchKeepsScansInOrder()
        {
            Bitmap first = new Bitmap(10, 10), second = new Bitmap(20, 20);
            Batch batch = new Batch();
            batch.Add(first);
            batch.Add(second);
            // List returns the scans in the order they were added, with the same Bitmap objects.
            Assert.Equal(new[] { first, second }, batch.List().ConvertAll(s => s.Image));
        }
    }
}
