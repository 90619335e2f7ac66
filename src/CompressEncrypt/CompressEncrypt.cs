/*
 * Packs a byte array by compressing and then encrypting it, and unpacks it by decrypting and then
 * decompressing. Both directions return null for a null buffer and skip encryption when the
 * password is empty.
 */
namespace LANTERIX.CompressEncrypt
{
    using System.Security.Cryptography;

    public class CompressEncrypt
    {
        /// <summary>
        /// eerst compressie en daarna versleutelen
        /// </summary>
        /// <param name="buffer">in te lezen byte array</param>
        /// <param name="password">wachtwoord/sleutel</param>
        public static byte[] compressEncrypt(byte[] buffer, string password)
        {
            byte[] b = buffer;
            if (buffer != null)
            {
                b = Compression.Compress(buffer);
                // Compressed output that is larger than the input is dropped and the raw bytes are
                // kept; decompressDecrypt copes with this by falling back when decompression
                // fails.
                if (b.Length > buffer.Length)
                {
                    b = buffer;
                }
                if (password.Length > 0)
                {
                    b = Encryption.Encrypt(b, password);
                }
            }
            return (b);
        }

        /// <summary>
        /// eerst ontsleutelen en daarna decompressie
        /// </summary>
        /// <param name="buffer">in te lezen byte array</param>
        /// <param name="password">wachtwoord/sleutel</param>
        public static byte[] decompressDecrypt(byte[] buffer, string password)
        {
            byte[] b = buffer;
            if (buffer != null)
            {
                if (password.Length > 0)
                {
                    b = Encryption.Decrypt(buffer, password);
                }
                try
                {
                    b = Compression.Decompress(b);
                }
                catch
                {
                    // When decompression throws, the data is taken to have been stored
                    // uncompressed. The result is then the decrypted input, decrypted again from
                    // buffer, or the input itself when the password is empty.
                    if (password.Length > 0)
                    {
                        b = Encryption.Decrypt(buffer, password);
                    }
                }
            }
            return (b);
        }
    }
}
