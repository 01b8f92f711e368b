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
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(text);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = rDel.CreateEncryptor();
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
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = Convert.FromBase64String(text);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = rDel.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Encoding.UTF8.GetString(resultArray);
        }
    }
}
