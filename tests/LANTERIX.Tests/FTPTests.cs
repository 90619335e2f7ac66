/*
 * Runs SendResizedImageToFTP against a local pyftpdlib server and checks the stored file. It also
 * checks that a refused login surfaces as an IOException carrying the server's code.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace LANTERIX.Tests
{
    public class FTPTests : IDisposable
    {
        readonly string folder = StandIn.NewFolder();
        readonly string image;
        readonly StandIn server;

        public FTPTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "ftp"));
            // pyftpdlib listens on local port 21 with write access for one user, rooted in the ftp
            // subfolder, where the uploaded file is then read back.
            server = new StandIn(21, $"-m pyftpdlib -i 127.0.0.1 -p 21 -w -u lanterix -P geheim -d {folder}/ftp");
            image = Path.Combine(folder, "foto.png");
            using (Bitmap bitmap = new Bitmap(400, 300)) bitmap.Save(image, ImageFormat.Png);
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void UploadsTheResizedImage()
        {
            new CDrawing().SendResizedImageToFTP(image, "klein.jpg", 200, "127.0.0.1", "lanterix", "geheim");
            using (Image uploaded = Image.FromFile(Path.Combine(folder, "ftp", "klein.jpg")))
            {
                Assert.Equal(ImageFormat.Jpeg, uploaded.RawFormat);
                // A 400×300 image resized to width 200 keeps its aspect ratio: 200×150.
                Assert.Equal(new Size(200, 150), uploaded.Size);
            }
        }

        [Fact]
        public void WrongPasswordThrows()
        {
            Exception e = Assert.ThrowsAny<IOException>(() => new CDrawing().SendResizedImageToFTP(image, "klein.jpg", 200, "127.0.0.1", "lanterix", "fout"));
            // 530 is FTP's not-logged-in reply, which Connect puts into the exception it throws.
            Assert.Contains("530", e.Message);
        }
    }
}
