/*
 下单 Socket 客户端
 命令以一行 UTF-8 文本发给服务器，服务器回一行应答后关闭连接
 */
using System;
using System.Configuration;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace StockApp
{
    public class SocketClient
    {
        /// <summary>
        /// 读应答的超时(毫秒)
        /// </summary>
        private const int TIME_OUT = 5000;

        /// <summary>
        /// 发送命令，显示并返回服务器的应答
        /// 服务器确认修改密码后，以新密码(mivavanTradeMain.Modity_pass)继续
        /// </summary>
        /// <param name="message">命令</param>
        /// <returns>服务器的应答，连不上或没有应答时为空</returns>
        public string ClientMethod(string message)
        {
            string answer = null;
            try
            {
                answer = Send(message);
            }
            catch (SocketException)
            {
                // A SocketException here means the connection failed. The user is told, and the
                // caller gets an empty string, the same result as a missing answer.
                MessageBox.Show("无法连接交易服务器，请稍后再试!");
                return "";
            }
            catch (IOException)
            {
                // A read that runs past the 5000 ms ReceiveTimeout comes out of the stream as an
                // IOException, so it is reported as no answer.
                MessageBox.Show("交易服务器没有应答，请稍后再试!");
                return "";
            }
            // ReadLine returns null when the server closes the connection without sending a line,
            // so null and empty are both treated as no answer.
            if (answer == null || answer == "")
            {
                MessageBox.Show("交易服务器没有应答，请稍后再试!");
                return "";
            }
            if (answer.StartsWith("密码修改成功"))
            {
                // On a password-change confirmation the new password is hashed and stored, so
                // later commands such as BankMoneyFee send the new hash.
                UserData md = new UserData();
                SaveUserPass.PassWd = md.Md5(mivavanTradeMain.Modity_pass);
            }
            MessageBox.Show(answer);
            return answer;
        }

        /// <summary>
        /// 查询银行托管资金余额
        /// </summary>
        /// <param name="message">查询条件</param>
        /// <returns>服务器的应答，查不到、连不上或没有应答时为空</returns>
        public string BankMoneyFee(string message)
        {
            string answer = null;
            try
            {
                // For example, message "X" is sent as "bankX#", then the user name, "#", and the
                // stored MD5 hash. Failures here are swallowed without a message box.
                answer = Send("bank" + message + "#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd);
            }
            catch (SocketException)
            {
            }
            catch (IOException)
            {
            }
            if (answer == null)
            {
                return "";
            }
            return answer;
        }

        /// <summary>
        /// 连接服务器(设置 SocketHost、SocketPort)，发一行命令，读一行应答
        /// </summary>
        private string Send(string message)
        {
            string host = ConfigurationManager.AppSettings["SocketHost"];
            // Host and port are read on every call. A missing or non-numeric SocketPort makes
            // int.Parse throw, and neither caller catches that.
            int port = int.Parse(ConfigurationManager.AppSettings["SocketPort"]);
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(host, port);
                // The timeouts are set after Connect, so they limit the write and the read but not
                // the connection attempt.
                client.ReceiveTimeout = TIME_OUT;
                client.SendTimeout = TIME_OUT;
                NetworkStream ns = client.GetStream();
                byte[] data = Encoding.UTF8.GetBytes(message + "\n");
                ns.Write(data, 0, data.Length);
                StreamReader reader = new StreamReader(ns, Encoding.UTF8);
                return reader.ReadLine();
            }
            finally
            {
                // This runs even when Connect, Write or ReadLine throws, so each call opens and
                // releases its own connection.
                client.Close();
            }
        }
    }
}
