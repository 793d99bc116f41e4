/*
 * Encrypts and decrypts strings with one fixed key. GetDataValue turns text into Base64
 * ciphertext, and GetOutDataValue turns that Base64 back into text. Both derive the same TripleDES
 * key from the MD5 hash of a fixed key string encoded as UTF-32, and both use ECB mode with PKCS7
 * padding. Each returns "0" on any failure, so an error looks the same as a value of "0".
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace TALTAREL
{
    public class CryptorEngine
    {
        public static string GetDataValue(string inputValue)
        {
            try
            {
                byte[] results;
                // UTF-32 uses four bytes per character, so "ab" becomes 8 bytes. PKCS7 then adds a
                // full 8-byte block, giving 16 bytes of ciphertext and 24 Base64 characters.
                byte[] inputbytes = UTF32Encoding.UTF32.GetBytes(inputValue);

                string Key = "<encryption-key>";
                MD5CryptoServiceProvider hashit = new MD5CryptoServiceProvider();
                
                // MD5 yields 16 bytes, which TripleDES accepts as a two-part key. Both methods
                // must derive it identically, or decryption fails.
                results = hashit.ComputeHash(UTF32Encoding.UTF32.GetBytes(Key)); //apply hashing algorithm on key with char encoding 

                hashit.Clear();// Releases the resources used 

                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = results;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform trans = tdes.CreateEncryptor();
                byte[] enc = trans.TransformFinalBlock(inputbytes, 0, inputbytes.Length);
                tdes.Clear();//Releases the resources used

                return Convert.ToBase64String(enc, 0, enc.Length);
                

            }
            catch
            {
                return "0";
            }
        }
        public static string GetOutDataValue(string inputValue)
        {
            try
            {
                byte[] results;
                // Text that is not valid Base64 throws FormatException here, which the catch turns
                // into "0".
                byte[] inputbytes = Convert.FromBase64String(inputValue);
                
                string Key = "<encryption-key>";
                MD5CryptoServiceProvider hashit = new MD5CryptoServiceProvider();

                results = hashit.ComputeHash(UTF32Encoding.UTF32.GetBytes(Key)); //apply hashing algorithm on key with char encoding 

                hashit.Clear();// Releases the resources used 

                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = results;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform trans = tdes.CreateDecryptor();
                byte[] enc = trans.TransformFinalBlock(inputbytes, 0, inputbytes.Length);
                tdes.Clear();//Releases the resources used

                // Decoded as UTF-32 to mirror the encoding used in GetDataValue.
                return (UTF32Encoding.UTF32.GetString(enc));
            }
            catch
            {
                return "0";
            }


        }
    }
}
