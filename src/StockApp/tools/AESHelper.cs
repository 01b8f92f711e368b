using System;
using System.Text;
using System.Security.Cryptography;

namespace StockApp.tools
{
    /// <summary>
    /// AES 加解密(与服务端 TradeMessage 约定一致)
    /// 密钥为字符串的 UTF-8 字节(16 字节即 AES-128),ECB 模式,PKCS7 填充,密文为 Base64
    /// </summary>
    public class AESHelper
    {
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="text">明文</param>
        /// <param name="key">密钥</param>
        /// <returns>Base64 密文</returns>
        public static string Encrypt(string text, string key)
        {
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(text);
            ICryptoTransform cTransform = NewRijndael(key).CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="text">Base64 密文</param>
        /// <param name="key">密钥</param>
        /// <returns>明文,密文为空时返回空串</returns>
        public static string Decrypt(string text, string key)
        {
            if (String.IsNullOrEmpty(text))
            {
                return "";
            }
            byte[] toEncryptArray = Convert.FromBase64String(text);
            ICryptoTransform cTransform = NewRijndael(key).CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Encoding.UTF8.GetString(resultArray);
        }

        /// <summary>
        /// 以密钥字符串的 UTF-8 字节建 AES(ECB 模式,PKCS7 填充)
        /// </summary>
        private static RijndaelManaged NewRijndael(string key)
        {
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = Encoding.UTF8.GetBytes(key);
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;
            return rDel;
        }
    }
}
