/*
 * Decrypts Base64 DES ciphertext to UTF-8 text. The first 8 UTF-8 bytes of the key serve as both
 * key and IV, with the provider's default CBC mode and PKCS7 padding.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace StockApp.tools
{
    /// <summary>
    /// DES 加解密
    /// </summary>
    public class Des
    {
        /// <summary>
        /// DES 解密，密钥与向量都取密钥字符串的前8个字节(UTF-8)
        /// </summary>
        /// <param name="text">Base64 密文</param>
        /// <param name="key">密钥(8位)</param>
        /// <returns>明文，密文为空时返回空串</returns>
        public string Decrypt(string text, string key)
        {
            if (String.IsNullOrEmpty(text))
            {
                return "";
            }
            byte[] keyBytes = new byte[8];
            // A key shorter than 8 UTF-8 bytes makes Array.Copy throw, and a longer one is cut to
            // its first 8 bytes.
            Array.Copy(Encoding.UTF8.GetBytes(key), keyBytes, 8);
            byte[] data = Convert.FromBase64String(text);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = keyBytes;
            des.IV = keyBytes;
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(data, 0, data.Length);
            // A wrong key or corrupt data usually fails here with a CryptographicException, when
            // the padding is removed.
            cs.FlushFinalBlock();
            return Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
