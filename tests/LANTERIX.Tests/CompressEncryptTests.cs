/*
 * Round-trips data through Compression, through Encryption with its built-in key and with a
 * password, and through CompressEncrypt, which chains the two. Highly repetitive input lets the
 * tests also require real shrinking.
 */
using System.IO;
using System.Text;
using LANTERIX.CompressEncrypt;
using Xunit;

namespace LANTERIX.Tests
{
    public class CompressEncryptTests
    {
        /// <summary>
        /// A thousand identical characters compress well, so packed output must be shorter than
        /// this input.
        /// </summary>
        static readonly byte[] Data = Encoding.ASCII.GetBytes(new string('a', 1000) + "end");

        [Fact]
        public void CompressionRoundTrip()
        {
            byte[] packed = Compression.Compress(Data);
            Assert.True(packed.Length < Data.Length);
            Assert.Equal(Data, Compression.Decompress(packed));
        }

        [Fact]
        public void BuiltInKeyRoundTrips()
        {
            string secret = Encryption.EncryptString("Geheime tekst");
            Assert.NotEqual("Geheime tekst", secret);
            Assert.Equal("Geheime tekst", Encryption.DecryptString(secret));

            byte[] encrypted = Encryption.EncryptByteArray(Data);
            Assert.NotEqual(Data, encrypted);
            Assert.Equal(Data, Encryption.DecryptByteArray(encrypted));

            // A private temp folder per run, removed with all its files at the end.
            string folder = StandIn.NewFolder();
            string plain = Path.Combine(folder, "plain"), locked = Path.Combine(folder, "locked"), back = Path.Combine(folder, "back");
            // The file round trip is run in text mode and in binary mode, and must give back the
            // exact text either way.
            foreach (bool isText in new[] { true, false })
            {
                File.WriteAllText(plain, "regel een\nregel twee");
                Encryption.EncryptFile(plain, locked, isText);
                Assert.DoesNotContain("regel", File.ReadAllText(locked));
                Encryption.DecryptFile(locked, back, isText);
                Assert.Equal("regel een\nregel twee", File.ReadAllText(back));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void PasswordRoundTrips()
        {
            byte[] encrypted = Encryption.Encrypt(Data, "0123456789abcdef");
            Assert.NotEqual(Data, encrypted);
            Assert.Equal(Data, Encryption.Decrypt(encrypted, "0123456789abcdef"));
            Assert.Equal("Hallo", Encryption.Decrypt(Encryption.Encrypt("Hallo", "0123456789abcdef"), "0123456789abcdef"));
        }

        [Fact]
        public void CompressEncryptRoundTrips()
        {
            byte[] packed = CompressEncrypt.CompressEncrypt.compressEncrypt(Data, "0123456789abcdef");
            // Even after encryption, the compressed output stays shorter than the input.
            Assert.True(packed.Length < Data.Length);
            Assert.Equal(Data, CompressEncrypt.CompressEncrypt.decompressDecrypt(packed, "0123456789abcdef"));

            // A password of another length than 16, 24 or 32 characters works too.
            Assert.Equal(Data, CompressEncrypt.CompressEncrypt.decompressDecrypt(CompressEncrypt.CompressEncrypt.compressEncrypt(Data, "wachtwoord"), "wachtwoord"));

            // An empty password skips encryption: the result equals plain compression, and
            // decompressDecrypt takes it back.
            byte[] plain = CompressEncrypt.CompressEncrypt.compressEncrypt(Data, "");
            Assert.Equal(Compression.Compress(Data), plain);
            Assert.Equal(Data, CompressEncrypt.CompressEncrypt.decompressDecrypt(plain, ""));
        }
    }
}
