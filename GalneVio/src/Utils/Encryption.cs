using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GalneVio.Utils
{
    public static class Encryption
    {
        /// <summary>
        /// The default password is the machine name, so text encrypted here only decrypts through
        /// the default overload on a machine with the same name.
        /// </summary>
        public static string DataEncrypt(string data)
        {
            if (null == data)
            {
                return null;
            }

            // Empty input returns early because the byte overload throws on zero-length data.
            if (data == "")
            {
                return "";
            }

            return DataEncrypt(data, System.Environment.MachineName);
        }

        public static string DataEncrypt(string data, string password)
        {
            // The password is checked before the data, so a null password throws even when the
            // data is null.
            if (null == password)
            {
                throw new ArgumentNullException("password");
            }

            if (null == data)
            {
                return null;
            }

            if (data == "")
            {
                return "";
            }

            // ISO10126 here must match DataDecrypt. The result is the Base64 of the ciphertext.
            byte[] encryptedData = DataEncrypt(Encoding.UTF8.GetBytes(data), password, PaddingMode.ISO10126);
            return Convert.ToBase64String(encryptedData);
        }

        public static string DataDecrypt(string data)
        {
            if (null == data)
            {
                return null;
            }

            if (data == "")
            {
                return "";
            }

            return DataDecrypt(data, System.Environment.MachineName);
        }

        public static string DataDecrypt(string data, string password)
        {
            if (null == password)
            {
                throw new ArgumentNullException("password");
            }

            if (null == data)
            {
                return null;
            }

            if (data == "")
            {
                return "";
            }

            // Input that is not valid Base64 throws FormatException here.
            byte[] bytes = Convert.FromBase64String(data);
            byte[] decryptedBytes = DataDecrypt(bytes, password, PaddingMode.ISO10126);
            return Encoding.UTF8.GetString(decryptedBytes);
        }
        /// <summary>
        /// Encrypt a byte array (data) using a password (password)
        /// </summary>
        /// <param name="data">The data we wish to encrypt.</param>
        /// <param name="password">The password to use to encrypt the data.</param>
        /// <param name="paddingMode">The padding mode to use when encrypting the data.</param>
        /// <remarks>The default padding mode is: ISO10126</remarks>
        /// <returns>A byte array that contains the encrypted data.</returns>
        public static byte[] DataEncrypt(byte[] data, string password, PaddingMode paddingMode)
        {
            // Attempt to make a key from a password string
            if (data == null || data.Length == 0)
            {
                // Zero-length data also raises ArgumentNullException, not ArgumentException.
                throw new ArgumentNullException("data");
            }

            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            // We use a hard coded salt
            PasswordDeriveBytes key = new PasswordDeriveBytes(password, Encoding.UTF8.GetBytes("Salt"));
            // The encryption provider we'll be using
            RijndaelManaged rijndael = new RijndaelManaged();
            // Set PaddingMode
            rijndael.Padding = paddingMode;
            // Make an encryptor
            ICryptoTransform crypto = rijndael.CreateEncryptor(key.GetBytes(16), key.GetBytes(16));
            // The first GetBytes(16) is the key and the next 16 bytes are the IV, both taken from
            // one derivation in that order.
            using (MemoryStream outStream = new MemoryStream())
            {
                using (CryptoStream encryptStream = new CryptoStream(outStream, crypto, CryptoStreamMode.Write))
                {
                    // Write all the data we want to encrypt
                    encryptStream.Write(data, 0, data.Length);
                    // This writes the final padded block; without it the last block would be
                    // missing from outStream.
                    encryptStream.FlushFinalBlock();
                    // Return the data
                    return outStream.ToArray();
                }
            }
        }
        /// <summary>
        /// Decryptes a byte array that contains encoded data previously created from a call to DataEncrypt()
        /// </summary>
        /// <param name="data">Encoded data</param>
        /// <param name="password">The password to decrypte the data with</param>
        /// <param name="paddingMode">The padding mode to decrypt the data with.</param>
        /// <remarks>The default padding mode is: ISO10126</remarks>
        /// <returns>A byte array containing the decrypted data.</returns>
        public static byte[] DataDecrypt(byte[] data, string password, PaddingMode paddingMode)
        {
            if (data == null || data.Length == 0)
            {
                throw new ArgumentNullException("data");
            }

            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            PasswordDeriveBytes key = new PasswordDeriveBytes(password, Encoding.UTF8.GetBytes("Salt"));
            RijndaelManaged rijndael = new RijndaelManaged();
            // The mode must be the one used when encrypting, or unpadding fails or returns wrong
            // bytes.
            rijndael.Padding = paddingMode;
            // Same order as DataEncrypt: key first, then IV, from a fresh derivation of the same
            // password and salt.
            ICryptoTransform crypto = rijndael.CreateDecryptor(key.GetBytes(16), key.GetBytes(16));
            using (MemoryStream inStream = new MemoryStream(data))
            {
                using (CryptoStream decryptStream = new CryptoStream(inStream, crypto, CryptoStreamMode.Read))
                {
                    // Create a large byte array to store the decrypted data
                    byte[] resultBytes = new byte[data.Length];
                    // Read the decrypted Data
                    int length = decryptStream.Read(resultBytes, 0, resultBytes.Length);
                    // Padding only adds bytes, so the ciphertext length is an upper bound for the
                    // plaintext. For example, 5 plaintext bytes give 16 cipher bytes, and the
                    // result is trimmed to the 5 read.
                    if (length < resultBytes.Length) // If the find that the sized of data returned is less than the amount that we initalized the array with...
                    {
                        // Create a temp. buffer to hold the decrypted data
                        byte[] tempBuffer = new byte[length];
                        // Copy the decrypted data into the buffer
                        Buffer.BlockCopy(resultBytes, 0, tempBuffer, 0, length);
                        // Return the data
                        return tempBuffer;
                    }
                    else
                    {
                        // Return the data
                        return resultBytes;
                    }
                }
            }
        }
    }
}
