/*
 * Encrypts ASCII text to Triple DES bytes and decrypts those bytes back to ASCII text, using the
 * caller's key and IV with the provider's default mode and padding. If a CryptographicException is
 * thrown, either method writes its message to the console and returns null, so callers must check
 * for null.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

class TripleDES2
{
    public static byte[] EncryptText(string Data, byte[] Key, byte[] IV)
    {
        try
        {
            MemoryStream memStream = new MemoryStream();

            // Create CryptoStream
            CryptoStream crStream = new CryptoStream(memStream,
              new TripleDESCryptoServiceProvider().CreateEncryptor(Key, IV),
              CryptoStreamMode.Write);

            // ASCII encoding turns each non-ASCII character into '?', so such text does not
            // survive a round trip.
            ASCIIEncoding textConverter = new ASCIIEncoding();
            byte[] toEncrypt = textConverter.GetBytes(Data);

            // Write encrypted data
            crStream.Write(toEncrypt, 0, toEncrypt.Length);
            // This call pads and encrypts the final partial block, and without it the cipher text
            // would be missing its last block.
            crStream.FlushFinalBlock();

            // Retrieve cipher text
            byte[] encrypted = memStream.ToArray();

            // Close streams
            crStream.Close();
            memStream.Close();

            return encrypted;
        }
		catch (CryptographicException e)
        {
            Console.WriteLine("A Cryptographic error occurred: {0}", e.Message);
            return null;
        }
    }

    public static string DecryptText(byte[] Data, byte[] Key, byte[] IV)
    {
        try
        {
            // Create a memory stream of the encrypted data
            MemoryStream memStream = new MemoryStream(Data);

            // Create a CryptoStream using the memory stream
            CryptoStream crStream = new CryptoStream(memStream,
              new TripleDESCryptoServiceProvider().CreateDecryptor(Key, IV),
              CryptoStreamMode.Read);

            // Read the encrypted data from the CryptoStream
            byte[] fromEncrypt = new byte[Data.Length];
            // Padding is stripped on decryption, so the plaintext is never longer than the cipher
            // text and Data.Length bytes are enough. The loop runs until Read returns 0, which
            // leaves the true plaintext length in count.
            int count = 0, read;
            while ((read = crStream.Read(fromEncrypt, count, fromEncrypt.Length - count)) > 0)
            {
                count += read;
            }

            // Convert the byte array to a string
            ASCIIEncoding textConverter = new ASCIIEncoding();
            return textConverter.GetString(fromEncrypt, 0, count);
        }
		catch (CryptographicException e)
        {
            Console.WriteLine("A Cryptographic error occurred: {0}", e.Message);
            return null;
        }
    }
}
