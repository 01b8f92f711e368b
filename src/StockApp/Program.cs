/*
 程序入口
 用法：StockApp.exe 用户 密码
 */
using System;
using System.Windows.Forms;

namespace StockApp
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //用户与密码(密码以 MD5 保存、传给服务器)
            SaveUserPass.UserName = args[0];
            // Fewer than two command-line arguments makes args[0] or args[1] throw before any
            // window opens.
            UserData md = new UserData();
            // Only the hex digest from UserData.Md5 is kept in SaveUserPass.PassWd; the plain
            // args[1] is not stored there.
            SaveUserPass.PassWd = md.Md5(args[1]);

            //登录并取用户资金，失败时已提示"用户数据加载失败"
            FundsCP funds = new FundsCP();
            if (!funds.setFundsCP_User())
            {
                // Returning here ends the program before any ServerData call or window, so no
                // background fetching starts after a failed login.
                return;
            }

            //后台取数据的线程
            ServerData d = new ServerData();
            d.TradeGetData();            //竞价报盘、用户资金
            d.TradeGetData_bid();        //指数、协议报盘、议价、个人协议委托
            d.TradeGetData_user();       //用户委托单
            d.GetMainDataTread();        //贸易汇总行情
            d.TradeGetData_TransAtion(); //成交单、订货

            Application.EnableVisualStyles();
            Application.Run(new mivavanTradeMain());
        }
    }
}
