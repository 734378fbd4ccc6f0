/*
 * Encrypts and decrypts strings with DES, turning UTF-8 text into Base64 ciphertext and back, and
 * also offers plain UTF-8/Base64 conversions with no encryption. Both cipher methods use the same
 * static IV, so DESDeCode reverses DESEnCode only when it is given the same key.
 */
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System;

namespace Top.Common.Helper
{
    public class DESHelper
    {
        /// <summary>
        /// Both methods use this array as the IV, so ciphertext from DESEnCode decrypts only with
        /// this same array.
        /// </summary>
        private static byte[] iv = new byte[8] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        public static string DESEnCode(string pToEncrypt, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            //把字符串放到byte数组中  
            byte[] inputByteArray = Encoding.GetEncoding("UTF-8").GetBytes(pToEncrypt);

            // The UTF-8 bytes of sKey become the DES key and must total exactly 8 bytes, or the
            // Key setter throws. For example, "abcdefgh" works, but a key containing a two-byte
            // character needs fewer characters.
            des.Key = Encoding.UTF8.GetBytes(sKey); //建立加密对象的密钥和偏移量             
            des.IV = iv;
            MemoryStream ms = new MemoryStream();
            //定义将数据流链接到加密转换的流  
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            //经过Write后，cStream中有加密/解密后的数据  
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // Writes the final padded block. With the provider's default PKCS7 padding, a 5-byte
            // input yields 8 cipher bytes (12 Base64 characters) and an 8-byte input yields 16
            // bytes.
            cs.FlushFinalBlock();
            //返回base64字符串  
            byte[] bb = ms.ToArray();
            return Convert.ToBase64String(bb);
        }

        /// <summary>  
        /// DES解密字符串  
        /// </summary>  
        /// <param name="pToDecrypt">待解密的字符串</param>  
        /// <param name="sKey">解密密钥,要求为8位,和加密密钥相同</param>  
        /// <returns>解密后的字符串</returns>  
        public static string DESDeCode(string pToDecrypt, string sKey)
        {
            // Throws FormatException if pToDecrypt is not valid Base64. A wrong key or IV usually
            // fails later, in FlushFinalBlock, with a padding error.
            byte[] inputByteArray = Convert.FromBase64String(pToDecrypt);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = Encoding.UTF8.GetBytes(sKey);
            des.IV = iv;
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>
        /// Only re-encodes the text as Base64; FromBase64Str undoes it.
        /// </summary>
        public static string ToBase64Str(string toBase64)
        {
            byte[] buffer = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(toBase64);
            return Convert.ToBase64String(buffer);
        }

        public static string FromBase64Str(string fromBase64)
        {
            byte[] buffer = Convert.FromBase64String(fromBase64);
            return System.Text.Encoding.UTF8.GetString(buffer);
        }
    }
}
