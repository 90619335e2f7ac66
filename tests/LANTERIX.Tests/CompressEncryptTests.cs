using System.IO;
using System.Text;
using LANTERIX.CompressEncrypt;
using Xunit;

namespace LANTERIX.Tests
{
    public class CompressEncryptTests
    {
        [Fact]
        public void CompressionRoundTrip()
        {
            byte[] data = Encoding.ASCII.GetBytes(new string('a', 1000) + "end");
            byte[] packed = Compression.Compress(data);
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, Compression.Decompress(packed));
        }
    }
}
