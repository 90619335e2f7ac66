/*
 * Turns encoded image bytes into a JPEG whose longer side equals the target size, keeping the
 * aspect ratio. ResizedImage decodes the bytes, draws them into a 24-bit RGB bitmap at 72 DPI with
 * bicubic interpolation, and returns a MemoryStream holding the JPEG. ResizeImageFile copies that
 * stream into an array. SendResizedImageToFTP reads a file from disk, resizes it, rewinds the
 * stream and uploads it over FTP.
 */
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;

namespace LANTERIX
{
    public class CDrawing
    {
        public MemoryStream ResizedImage(byte[] imageFile, int targetSize)
        {
            int newWidth;
            int newHeight;

            Image imgOrignal = Image.FromStream(new MemoryStream(imageFile));

            // A square image takes the else branch. For example, 800x600 at target 200 gives
            // 200x150, and 600x800 gives 150x200. The int cast truncates, so 1000x333 at target
            // 100 gives 100x33.
            if (imgOrignal.Height > imgOrignal.Width)
            {
                newHeight = targetSize;
                newWidth = (int)(imgOrignal.Width * ((float)targetSize / imgOrignal.Height));
            }
            else
            {
                newWidth = targetSize;
                newHeight = (int)(imgOrignal.Height * ((float)targetSize / imgOrignal.Width));
            }

            Bitmap imgout = new Bitmap(newWidth, newHeight, PixelFormat.Format24bppRgb);
            imgout.SetResolution(72, 72);

            Graphics g = Graphics.FromImage(imgout);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            // The whole source rectangle is scaled into the new size.
            g.DrawImage(imgOrignal, new Rectangle(0, 0, newWidth, newHeight), 0, 0, imgOrignal.Width, imgOrignal.Height, GraphicsUnit.Pixel);

            MemoryStream imgOutStream = new MemoryStream();
            // Save leaves the stream position at the end. ToArray ignores the position, but an
            // upload reader does not.
            imgout.Save(imgOutStream, ImageFormat.Jpeg);

            imgOrignal.Dispose();
            imgout.Dispose();
            g.Dispose();

            return imgOutStream;
        }
        public byte[] ResizeImageFile(byte[] imageFile, int targetSize)
        {
            MemoryStream imgOutStream = this.ResizedImage(imageFile, targetSize);
            return imgOutStream.ToArray();
        }


        public void SendResizedImageToFTP(string fileName, string targetFileName, int size, string server, string user, string password)
        {
            LANTERIX.FTPLib.FTP myFTP = new FTPLib.FTP(server, user, password);

            FileInfo f = new FileInfo(fileName);
            FileStream fs = f.OpenRead();
            byte[] bytes = new byte[fs.Length];
            fs.Read(bytes, 0, (int)fs.Length);
            fs.Close();

            MemoryStream imgOutStream = ResizedImage(bytes, size);
            // This resets the position to the start before the stream is handed to the upload.
            imgOutStream.Seek(0, SeekOrigin.Begin);
            myFTP.Connect();
            try
            {
                myFTP.OpenUpload(imgOutStream, targetFileName, false);
                // The body is empty because each DoUpload call does the work. The loop runs while
                // the call returns a value above zero.
                do
                {
                } while(myFTP.DoUpload() > 0);
            }
            finally
            {
                // Disconnect runs even if the upload throws. Connect sits outside the try, so if
                // it fails, Disconnect is not called.
                myFTP.Disconnect();
            }
        }
    }
}
