using System.Linq;
using System.IO;
using System.IO.Compression;

namespace LANTERIX.CompressEncrypt
{
    public class Compression
    {
        /// <summary>
        /// Produces raw Deflate data with no gzip header. Read it back only with Decompress.
        /// </summary>
        public static byte[] Compress(byte[] buffer)
        {
            byte[] compress;
            // leaveOpen is true on the DeflateStream, so outMS stays usable after zipS.Close and
            // ToArray still works.
            using (var outMS = new MemoryStream()) // nested using statements
            using (var zipS = new DeflateStream(outMS, CompressionMode.Compress, true))
            {
                // The DeflateStream writes things to the attached outMS stream, so 
                // it is therefore required to close before getting the 
                // bytes from outMS.
                zipS.Write(buffer, 0, buffer.Length);
                zipS.Close();
                compress = outMS.ToArray();
            }
            return compress;  // Return the compressed bytes.
        }
        /// <summary>
        /// Expects raw Deflate data as Compress produces it. Reads in 256-byte chunks until Read
        /// returns 0, so output of any size is collected.
        /// </summary>
        public static byte[] Decompress(byte[] gzBuffer)
        {
            MemoryStream msGzBuffer = new MemoryStream(gzBuffer);
            System.IO.MemoryStream s = new System.IO.MemoryStream();

            using (System.IO.Compression.DeflateStream zipStream = new System.IO.Compression.DeflateStream(msGzBuffer, CompressionMode.Decompress))
            {
                byte[] buffer = new byte[ 256 ];

                while ( true )
                {
                    int count = zipStream.Read( buffer, 0, buffer.Length );

                    if ( count == 0 )
                        break;

                    s.Write( buffer, 0, count );
                }
            }

            return s.ToArray();
        }
    }
}
