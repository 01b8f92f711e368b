/*
 * 交易所后台的替身(TradeMessage SOAP 服务 + 下单 Socket)的启动程序，供在本机运行、测试 StockApp 客户端。
 * 用法：mono TradeServer.exe [HTTP端口] [Socket端口]，默认 18080、18081，只听 127.0.0.1。
 */
using System;
using System.IO;
using System.Threading;

namespace TradeServer
{
    class Program
    {
        static void Main(string[] args)
        {
            int httpPort = args.Length > 0 ? int.Parse(args[0]) : 18080;
            int socketPort = args.Length > 1 ? int.Parse(args[1]) : 18081;
            Server server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"));
            server.Start(httpPort, socketPort);
            Console.WriteLine("交易服务器替身已启动：http://127.0.0.1:" + httpPort + "/TradeMessage ，Socket 127.0.0.1:" + socketPort);
            //在后台运行，不读标准输入，一直等下去
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
