/*
 * Despite the MD5 naming, the code encrypts text with DES into an uppercase hexadecimal string and
 * decrypts it back. Both directions build the key and IV from the same ASCII key string, so text
 * encrypted with a given key decrypts only with that key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Top.Common.Helper
{
    /// <summary>
    /// DES 加解密辅助类
    /// </summary>
    public class Md5Helper
    {
        /// <summary>
        /// 建立一个密钥
        /// </summary>
       public  string GenerateKey()
        {
            // DES.Create produces a random 8-byte key, which is returned decoded as ASCII text.
            DESCryptoServiceProvider descsp = (DESCryptoServiceProvider)DES.Create();
            return System.Text.Encoding.ASCII.GetString(descsp.Key);
        }
        /// <summary>
        /// 加密数据 
        /// </summary>
        /// <returns>返回十六进制密文</returns>
        public static  string MD5Encrypt( string pToEncrypt, string sKey ) 
        {  
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();  
            byte[] inputByteArray = Encoding.Default.GetBytes( pToEncrypt );  
            // The key string must give exactly 8 ASCII bytes, because DES takes a 64-bit key and
            // an IV of one 8-byte block; other lengths make these setters throw.
            des.Key = Encoding.ASCII.GetBytes(sKey); //通过小key转换为64密钥
            des.IV = Encoding.ASCII.GetBytes( sKey );
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream( ms, des.CreateEncryptor(), CryptoStreamMode.Write );
            cs.Write( inputByteArray, 0, inputByteArray.Length );
            cs.FlushFinalBlock();  
            StringBuilder ret = new StringBuilder();  
            // Each byte becomes two uppercase hex digits, and padding rounds the data up to whole
            // 8-byte blocks. For example, a 5-byte input pads to one block and yields 16
            // characters.
            foreach( byte b in ms.ToArray() )
            { 
                ret.AppendFormat( "{0:X2}", b );  
            }
            return ret.ToString();
  
        }

       /// <summary>
       /// 解密
       /// </summary>
       public static string MD5Decrypt( string pToDecrypt, string sKey )
       {  
           DESCryptoServiceProvider des = new DESCryptoServiceProvider();  
           // Reads the hex text two characters at a time, so "0AFF" gives bytes 0x0A and 0xFF; a
           // trailing odd character is dropped, and a non-hex pair throws FormatException.
           byte[] inputByteArray = new byte[pToDecrypt.Length / 2];  
           for( int x = 0; x < pToDecrypt.Length / 2; x++ )
           {  
               int i = (Convert.ToInt32( pToDecrypt.Substring( x * 2, 2 ), 16 ));  
               inputByteArray[x] = (byte)i;
           }  
           des.Key = Encoding.ASCII.GetBytes(sKey); //通过小key转换为64密钥
           des.IV = Encoding.ASCII.GetBytes( sKey );
           MemoryStream ms = new MemoryStream();
           CryptoStream cs = new CryptoStream( ms, des.CreateDecryptor(), CryptoStreamMode.Write );  
           cs.Write( inputByteArray, 0, inputByteArray.Length );  
           cs.FlushFinalBlock();  
           return Encoding.Default.GetString(ms.ToArray()); 
       } 
    }
}
