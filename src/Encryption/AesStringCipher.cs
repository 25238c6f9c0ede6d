using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Encryption
{
    /// <summary>
    /// Wraps AES around UTF-8 strings with Base64 text; each instance creates its encryptor and
    /// decryptor once and reuses them for every call.
    /// </summary>
    sealed class AesStringCipher
    {
        // Replace with the real key and IV.
        private static readonly byte[] keyArray = new byte[16];
        private static readonly byte[] ivArray = new byte[16];

        // Before encrypting data, we will set up our encryption object
        private readonly ICryptoTransform encryptor;
        private readonly ICryptoTransform decryptor;
        private UTF8Encoding utfEncoder;

        internal AesStringCipher()
        {
            SymmetricAlgorithm algorithm = Aes.Create();
            encryptor = algorithm.CreateEncryptor(keyArray, ivArray);
            decryptor = algorithm.CreateDecryptor(keyArray, ivArray);
            utfEncoder = new UTF8Encoding();
        }

        // A function to encrypt a string
        internal string Encrypt(string decryptedText)
        {
            // Padding rounds output up to whole 16-byte blocks: an empty string gives 16 bytes, 24
            // Base64 characters. A null argument throws.
            return Convert.ToBase64String(Encrypt(utfEncoder.GetBytes(decryptedText)));
        }

        // A function to unencrypt a string
        internal string Decrypt(string encryptedText)
        {
            // Input must be valid Base64 or FromBase64String throws a FormatException.
            return utfEncoder.GetString(Decrypt(Convert.FromBase64String(encryptedText)));
        }

        // We call this function to encrypt our data
        private byte[] Encrypt(byte[] buffer)
        {
            return Transform(buffer, encryptor);
        }

        // We call this function to decrypt our data
        private byte[] Decrypt(byte[] buffer)
        {
            return Transform(buffer, decryptor);
        }

        private byte[] Transform(byte[] buffer, ICryptoTransform transform)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The CryptoStream must be disposed before ToArray, because disposal writes the
                // final padded block. MemoryStream.ToArray still works after the stream is closed.
                using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(buffer, 0, buffer.Length);
                }

                return ms.ToArray();
            }
        }
    }
}
