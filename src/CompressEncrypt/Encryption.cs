using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace LANTERIX.CompressEncrypt
{
    public class Encryption
    {
        /// <summary>
        /// Encrypts the UTF-16 bytes of the text with a key and IV derived from the built-in
        /// password, and returns Base64. DecryptString reverses this, so the password, salt and
        /// GetBytes order must stay identical in both.
        /// </summary>
        public static String EncryptString(String TextToBeEncrypted)
        {
            // Encrypts a string
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            // Must equal the password in EncryptByteArray, DecryptString and DecryptByteArray, or
            // data from one cannot be read by another.
            string Password = "PLACEHOLDER_KEY";
            // First we need to turn the input string into a byte array.
            byte[] PlainText = System.Text.Encoding.Unicode.GetBytes(TextToBeEncrypted);

            // Then, we need to turn the password into Key and IV
            // We are using salt to make it harder to guess our key
            // using a dictionary attack.
            // The salt is the password length as a string in ASCII.

            byte[] Salt = Encoding.ASCII.GetBytes(Password.Length.ToString());

            // PasswordDeriveBytes class used to create a key from a password.
            PasswordDeriveBytes SecretKey = new PasswordDeriveBytes(Password, Salt);

            // Create a encryptor from the existing SecretKey bytes.
            ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(
            SecretKey.GetBytes(32), SecretKey.GetBytes(16));

            // Create a MemoryStream that is going to hold the encrypted bytes 
            MemoryStream memoryStream = new MemoryStream();

            // Create a CryptoStream through which we are going to be processing our data.
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Encryptor,
            CryptoStreamMode.Write);

            // Start the encryption process.
            cryptoStream.Write(PlainText, 0, PlainText.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memoryStream into a byte array.
            byte[] CipherBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            // FlushFinalBlock already wrote the padded last block and CipherBytes was copied, so
            // closing in this order loses nothing.
            cryptoStream.Close();

            // Convert encrypted data into a base64-encoded string.
            string EncryptedData = Convert.ToBase64String(CipherBytes);

            // Return encrypted string.
            return EncryptedData;
        }

        /// <summary>
        /// Same scheme as EncryptString, but on raw bytes with no Base64 step. DecryptByteArray
        /// reverses it.
        /// </summary>
        public static byte[] EncryptByteArray(byte[] TextToBeEncrypted)
        {
            //Encrypts a byte[]
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            string Password = "PLACEHOLDER_KEY";
            // First we need to turn the input string into a byte array.
            byte[] PlainText = TextToBeEncrypted;
            // Then, we need to turn the password into Key and IV
            // We are using salt to make it harder to guess our key
            // using a dictionary attack.
            // The salt is the password length as a string in ASCII.
            byte[] Salt = Encoding.ASCII.GetBytes(Password.Length.ToString());

            // PasswordDeriveBytes class used to create a key from a password.
            PasswordDeriveBytes SecretKey = new PasswordDeriveBytes(Password, Salt);

            // Create a encryptor from the existing SecretKey bytes.
            ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(
            SecretKey.GetBytes(32), SecretKey.GetBytes(16));

            // Create a MemoryStream that is going to hold the encrypted bytes 
            MemoryStream memoryStream = new MemoryStream();

            // Create a CryptoStream through which we are going to be processing our data.
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Encryptor,
            CryptoStreamMode.Write);

            // Start the encryption process.
            cryptoStream.Write(PlainText, 0, PlainText.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memoryStream into a byte array.
            byte[] CipherBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            cryptoStream.Close();

            return CipherBytes;
        }

        /// <summary>
        /// Reverses EncryptString. Any exception, such as bad Base64 or a padding error, returns
        /// the input string unchanged.
        /// </summary>
        public static String DecryptString(String TextToBeDecrypted)
        {
            // Decrypts a string
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            string Password = "PLACEHOLDER_KEY";
            string DecryptedData;
            try
            {
                // First we need to turn the input string into a byte array.
                // We presume that Base64 encoding was used
                byte[] EncryptedData = Convert.FromBase64String(TextToBeDecrypted);
                // Must be built exactly as in encryption. For example, a 15-character password
                // gives the two ASCII bytes of the text "15".
                byte[] Salt = Encoding.ASCII.GetBytes(Password.Length.ToString());

                // Make sure we give the correct signature of the 
                //  from the encryption code
                PasswordDeriveBytes SecretKey = new PasswordDeriveBytes(Password, Salt);

                // Create a Rijndael cipher from the existing SecretKey bytes.
                // We use 32 bytes of the secret key for the cipher key, and 16 bytes for the IV.
                ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(
                SecretKey.GetBytes(32),
                SecretKey.GetBytes(16));

                // Create a MemoryStream that is going to hold the encrypted bytes 
                MemoryStream memoryStream = new MemoryStream(EncryptedData);

                // Create a CryptoStream. (always use Read mode for decryption).
                CryptoStream cryptoStream = new CryptoStream(memoryStream,
                Decryptor, CryptoStreamMode.Read);

                // Since at this point we don't know what the size of decrypted data
                // will be, lets create a large enough buffer.
                byte[] PlainText = new byte[EncryptedData.Length];

                // Start decrypting; one Read may return only part of the data, so read until the end.
                int DecryptedCount = 0, ReadCount;
                // With padding, plaintext is never longer than ciphertext, so a buffer the size of
                // EncryptedData is enough. For example, 32 ciphertext bytes yield at most 31
                // plaintext bytes.
                while ((ReadCount = cryptoStream.Read(PlainText, DecryptedCount, PlainText.Length - DecryptedCount)) > 0)
                    DecryptedCount += ReadCount;

                memoryStream.Close();
                cryptoStream.Close();

                // Convert decrypted data into a string 
                DecryptedData = Encoding.Unicode.GetString(PlainText, 0, DecryptedCount);
            }
            catch (Exception)
            {
                // On failure the input is returned as is, so a caller receives text whether
                // decryption worked or not.
                DecryptedData = TextToBeDecrypted;
            }
            // Return decrypted string.  
            return DecryptedData;
        }
        /// <summary>
        /// Reverses EncryptByteArray. Any exception returns the input array unchanged.
        /// </summary>
        public static byte[] DecryptByteArray(byte[] TextToBeDecrypted)
        {
            // Decrypts a byte[]
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            string Password = "PLACEHOLDER_KEY";
            byte[] DecryptedData = null;
            try
            {
                // First we need to turn the input string into a byte array.
                byte[] EncryptedData = TextToBeDecrypted;
                byte[] Salt = Encoding.ASCII.GetBytes(Password.Length.ToString());

                // Make sure we give the correct signature of the 
                //  from the encryption code
                PasswordDeriveBytes SecretKey = new PasswordDeriveBytes(Password, Salt);

                // Create a Rijndael cipher from the existing SecretKey bytes.
                // We use 32 bytes of the secret key for the cipher key, and 16 bytes for the IV.
                ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(
                SecretKey.GetBytes(32),
                SecretKey.GetBytes(16));

                // Create a MemoryStream that is going to hold the encrypted bytes 
                MemoryStream memoryStream = new MemoryStream(EncryptedData);

                // Create a CryptoStream. (always use Read mode for decryption).
                CryptoStream cryptoStream = new CryptoStream(memoryStream,
                Decryptor, CryptoStreamMode.Read);

                // Since at this point we don't know what the size of decrypted data
                // will be, lets create a large enough buffer.
                byte[] PlainText = new byte[EncryptedData.Length];
                // Start decrypting; one Read may return only part of the data, so read until the end.
                int DecryptedCount = 0, ReadCount;
                while ((ReadCount = cryptoStream.Read(PlainText, DecryptedCount, PlainText.Length - DecryptedCount)) > 0)
                    DecryptedCount += ReadCount;

                memoryStream.Close();
                cryptoStream.Close();
                // Trims the oversized buffer to the bytes actually decrypted.
                DecryptedData = new byte[DecryptedCount];
                Array.Copy(PlainText, DecryptedData, DecryptedCount);
            }
            catch (Exception)
            {
                DecryptedData = TextToBeDecrypted;
            }
            // Return decrypted bytes.   
            return DecryptedData;
        }
        /// <summary>
        /// The key is the ASCII password, cut to 32 characters and zero-padded to 16, 24 or 32
        /// bytes. For example, a 20-character password becomes a 24-byte key ending in 4 zero
        /// bytes. Non-ASCII characters encode as '?'.
        /// </summary>
        static public byte[] Encrypt(byte[] clearData, string password)
        {
            // 32 bytes is the largest Rijndael key size, so longer passwords are cut to fit.
            if (password.Length > 32)
                password = password.Substring(0, 32);
            byte[] pwd = Encoding.ASCII.GetBytes(password);
            // A shorter password is padded with zero bytes to the next key size: 16, 24 or 32 bytes.
            Array.Resize(ref pwd, pwd.Length <= 16 ? 16 : pwd.Length <= 24 ? 24 : 32);
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = pwd;
            // ECB uses no IV, so Decrypt needs only the same password to reverse this.
            alg.Mode = CipherMode.ECB;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            // Close writes the final padded block. MemoryStream.ToArray still works after the
            // stream is closed.
            cs.Close();
            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }
        static public byte[] Decrypt(byte[] encryptedData, string password)
        {
            if (password.Length > 32)
                password = password.Substring(0, 32);
            byte[] pwd = Encoding.ASCII.GetBytes(password);
            // A shorter password is padded with zero bytes to the next key size: 16, 24 or 32 bytes.
            Array.Resize(ref pwd, pwd.Length <= 16 ? 16 : pwd.Length <= 24 ? 24 : 32);
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = pwd;
            alg.Mode = CipherMode.ECB;
            // Close flushes the last block and strips padding. A wrong password usually throws
            // here with a padding error.
            CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(encryptedData, 0, encryptedData.Length);
            cs.Close();
            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }
        /// <summary>
        /// Encrypts the UTF-16 bytes and returns Base64. Decrypt(string, string) with the same
        /// password reverses it.
        /// </summary>
        static public string Encrypt(string clearText, string Password)
        {
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            byte[] encryptedBytes = LANTERIX.CompressEncrypt.Encryption.Encrypt(clearBytes, Password);
            return Convert.ToBase64String(encryptedBytes);
        }
        /// <summary>
        /// Text mode writes Base64 text and binary mode writes raw ciphertext. DecryptFile must be
        /// called with the same isTextFile value.
        /// </summary>
        public static void EncryptFile(string fileIn, string fileOut, bool isTextFile)
        {
            if (isTextFile)
            {
                string sFileText = File.ReadAllText(fileIn);
                string sFileTextEncrypted = EncryptString(sFileText);
                File.WriteAllText(fileOut, sFileTextEncrypted);
            }
            else
            {
                byte[] bytes = File.ReadAllBytes(fileIn);
                byte[] bytesEncrypted = EncryptByteArray(bytes);
                File.WriteAllBytes(fileOut, bytesEncrypted);
            }
        }
        /// <summary>
        /// Expects Base64 from Encrypt(string, string). Unlike DecryptString, bad Base64 or a wrong
        /// password throws instead of returning the input.
        /// </summary>
        static public string Decrypt(string decryptedText, string Password)
        {
            byte[] encryptedBytes = Convert.FromBase64String(decryptedText);
            byte[] plainBytes = LANTERIX.CompressEncrypt.Encryption.Decrypt(encryptedBytes, Password);
            return Encoding.Unicode.GetString(plainBytes);
        }
        /// <summary>
        /// DecryptString and DecryptByteArray return their input on failure, so a file that cannot
        /// be decrypted is written out unchanged.
        /// </summary>
        public static void DecryptFile(string fileIn, string fileOut, bool isTextFile)
        {
            if (isTextFile)
            {
                string sFileText = File.ReadAllText(fileIn);
                string sFileTextDecrypted = DecryptString(sFileText);
                File.WriteAllText(fileOut, sFileTextDecrypted);
            }
            else
            {
                byte[] bytes = File.ReadAllBytes(fileIn);
                byte[] bytesDecrypted = DecryptByteArray(bytes);
                File.WriteAllBytes(fileOut, bytesDecrypted);
            }
        }
    }
}
