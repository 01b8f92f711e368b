/*
 * Hashes the UTF-8 bytes of a string with MD5 and writes the 16-byte digest as 32 uppercase hex
 * characters, two per byte through "X2". Program and SocketClient store this value as the password
 * sent to the server.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace StockApp
{
    /// <summary>
    /// 用户数据处理
    /// </summary>
    public class UserData
    {
        /// <summary>
        /// MD5 加密(密码以此形式传给服务器)
        /// </summary>
        /// <param name="str">明文</param>
        /// <returns>32位大写十六进制</returns>
        public string Md5(string str)
        {
            MD5 md5 = MD5.Create();
            byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
