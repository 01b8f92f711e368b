/*
 替身：外部加密组件 Obrito.RijndaelSimple 的替身(原组件不在本仓库中)
 SaveUserPass 用它加密写入 INI 的用户名和密码
 以口令导出 Rijndael 的密钥和向量，密文为 Base64
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Obrito
{
    public class RijndaelSimple
    {
        /// <summary>
        /// 由口令导出密钥时用的盐
        /// </summary>
        private static readonly byte[] SALT = Encoding.ASCII.GetBytes("Obrito.RijndaelSimple");

        /// <summary>
        /// 导出密钥的迭代次数
        /// </summary>
        private const int ITERATIONS = 1000;

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="plainText">明文</param>
        /// <param name="passPhrase">口令</param>
        /// <returns>Base64 密文</returns>
        public static string Encrypt(string plainText, string passPhrase)
        {
            Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(passPhrase, SALT, ITERATIONS);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            symmetricKey.Key = password.GetBytes(32);
            symmetricKey.IV = password.GetBytes(16);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, symmetricKey.CreateEncryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
            cryptoStream.FlushFinalBlock();
            byte[] cipherTextBytes = memoryStream.ToArray();
            cryptoStream.Close();
            return Convert.ToBase64String(cipherTextBytes);
        }
    }
}
