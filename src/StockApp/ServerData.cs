/***
 * 类说明：主软件逻辑处理程序
 *       向服务器发送请求
 */

using System;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Threading;
using StockApp.UtilPag;

using System.Security.Cryptography;

using StockApp.tools;
using Excel;

namespace StockApp
{
    /// <summary>
    /// Starts background polling loops. Each loop sends an AES-encrypted "code#args" request
    /// through the TradeMessage web service about once a second and stores the reply in a static
    /// CustomerCode field. The Get methods then read and filter those cached strings without
    /// calling the server.
    /// </summary>
    class ServerData
    {
        /// <summary>
        /// 后台取数据
        /// </summary>
        Thread t_str;
        /// <summary>
        /// Each field holds the most recent thread started by its method. Starting the same poll
        /// again replaces the reference, so stopTread can abort only the latest thread of each
        /// kind.
        /// </summary>
        Thread t_str_bid;
        Thread t_str_user;
        Thread t_str_TransActionUserData;
        Thread t_str_GetMainData;
        Thread weltevo_sumhq;

        /// <summary>
        /// 获取贸易报盘
        /// </summary>
        public void TradeGetData()
        {
            //-----获取信息
            t_str = new Thread(new ThreadStart(SetFarmCropsInfo));

            // The thread is already running when it is marked background. Background threads do
            // not keep the process alive once the foreground threads end.
            t_str.Start();
            t_str.IsBackground = true;
        }
        /// <summary>
        /// 获取贸易汇总数据
        /// </summary>
        public void weltevo_sumhq_T()
        {
            //-----获取信息
            weltevo_sumhq = new Thread(new ThreadStart(GetSummHQ_Weltevo));

            weltevo_sumhq.Start();
            weltevo_sumhq.IsBackground = true;
        }
        /// <summary>
        /// 刷新成交单
        /// </summary>
        public void TradeGetData_bid()
        {

            t_str_bid = new Thread(new ThreadStart(SetFarmCropsInfo_bid));
            t_str_bid.Start();
            t_str_bid.IsBackground = true;
        }
        /// <summary>
        /// 刷新用户数据
        /// </summary>
        public void TradeGetData_user()
        {

            t_str_user = new Thread(new ThreadStart(SetFarmUserData));
            t_str_user.Start();
            t_str_user.IsBackground = true;
        }
        /// <summary>
        /// 刷新行情数据
        /// </summary>
        public void GetMainDataTread(){
            t_str_GetMainData = new Thread(new ThreadStart(GetSummHQ));
            t_str_GetMainData.Start();
            t_str_GetMainData.IsBackground = true;
        }
        public void TradeGetData_TransAtion()
        {

            t_str_TransActionUserData = new Thread(new ThreadStart(SetTransAtion));
            t_str_TransActionUserData.Start();
            t_str_TransActionUserData.IsBackground = true;
        }

        /// <summary>
        /// 停止后台获取数据的线程
        /// </summary>
        public void stopTread()
        {
            // Abort raises ThreadAbortException inside each loop. The loops' catch(Exception)
            // blocks catch it, but the runtime rethrows it when the catch ends, so the loop still
            // stops.
            if (t_str != null) t_str.Abort();
            if (t_str_bid != null) t_str_bid.Abort();
            if (t_str_user != null) t_str_user.Abort();
            if (t_str_GetMainData != null) t_str_GetMainData.Abort();
            if (t_str_TransActionUserData != null) t_str_TransActionUserData.Abort();
            if (weltevo_sumhq != null) weltevo_sumhq.Abort();
            mivavanTradeMain GTM = new mivavanTradeMain();
            GTM.stopTimer();
        }

        //静态调用
        private static StockApp.TradeMessage.TradeMessageImplService tm = new StockApp.TradeMessage.TradeMessageImplService();
        /// <summary>
        /// The AES key for every request built here, and also used by FundsCP.
        /// </summary>
        public static string key = "YOUR_AES_KEY_16B";

        //拷贝服务器数据
        public static void SetFarmCropsInfo()
        {

            // reConn is never set to false in this or any of the other polling loops, so each one
            // runs until its thread is aborted.
            bool reConn = true;
            while (reConn)
            {
                try
                {

                    // Asks for "all" products unless ProductOrderFind.productType has been set.
                    String types = "all";
                    if (ProductOrderFind.productType != null)
                    {
                        types = ProductOrderFind.productType;
                    }
                    string planText1 = AESHelper.Encrypt("90002#" + types, key);
                    // OrderStr is stored exactly as returned, without Decrypt, while FundCapital
                    // below is decrypted. GetFarmCropsInfo parses OrderStr as plain '@'/'#' text.
                    CustomerCode.OrderStr = tm.TradeMessage(planText1);

                    //获取用户资金
                    string text4 = AESHelper.Encrypt("90003#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd, key);
                    string user2 = AESHelper.Encrypt("90005#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd, key);
                    CustomerCode.FundCapital = AESHelper.Decrypt(tm.TradeMessage(user2), key);
                }
                catch (Exception er)
                {
                    // Any failure only raises SaveUserPass.IsOrderNow through ReConnectData. The
                    // loop then sleeps and retries with the same requests.
                    ReConnectData();
                }
                Thread.Sleep(1000);

            }

        }
        //拷贝服务器数据
        public static void SetFarmCropsInfo_bid()
        {

            bool reConn = true;
            while (reConn)
            {
                //获取行情成交订单，用户订单，用户资金
                try
                {

                    string text3 = AESHelper.Encrypt("90007#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd, key);
                    CustomerCode.Index_data = tm.TradeMessage(text3);
                    System.GC.Collect();
                }
                catch (Exception er) { }

                try
                {
                    //行情5档数据
                    string text = AESHelper.Encrypt("90003#1234", key);
                    // Inside this block, a failed request skips the requests after it. Those
                    // fields keep the previous round's values until a later round succeeds.
                    CustomerCode.ArgemHqStr = tm.TradeMessage(text);
                    //行情成交数据
                    string text2 = AESHelper.Encrypt("90004#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd, key);
                    CustomerCode.ArgemHqBidStr = tm.TradeMessage(text2);

                    //个人承兑五档数据
                    string text9 = AESHelper.Encrypt("90013#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd, key);
                    // The 90013 and 90014 replies are AES-decrypted, but the 90003 and 90004
                    // replies above are stored raw.
                    CustomerCode.ArgemHqPutByUserStr = AESHelper.Decrypt(tm.TradeMessage(text9), key);
                    //个人成交的五档数据
                    string text10 = AESHelper.Encrypt("90014#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd, key);
                    CustomerCode.ArgemHqBidByUserStr = AESHelper.Decrypt(tm.TradeMessage(text10), key);
                }
                catch (Exception d) { }
                Thread.Sleep(1000);

            }

        }
        //拷贝服务器数据
        public static void SetFarmUserData()
        {
            bool reConn = true;
            while (reConn)
            {
                try
                {
                    //获取行情成交订单，用户订单，用户资金
                    string text5 = AESHelper.Encrypt("90008#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd, key);
                    // Errors are swallowed and User_data keeps its last value. GC.Collect forces a
                    // full collection after each successful round.
                    CustomerCode.User_data = AESHelper.Decrypt(tm.TradeMessage(text5), key);
                    System.GC.Collect();
                }
                catch (Exception er)
                {
                }
                Thread.Sleep(1000);
            }

        }

        public static void SetTransAtion()
        {
            bool reConn = true;
            while (reConn)
            {
                try
                {
                    //------------------------------------------------
                    //获取行情成交订单，用户订单，用户资金
                    string text = AESHelper.Encrypt("90010#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd, key);
                    // If the 90010 request fails, the 90011 request is skipped for this round and
                    // Order_goods stays stale.
                    CustomerCode.Trans_data = AESHelper.Decrypt(tm.TradeMessage(text), key);
                    //-------------------------------------------------
                    //获取行情成交订单，用户订单，用户资金

                    string text2 = AESHelper.Encrypt("90011#" + SaveUserPass.UserName + "#" + SaveUserPass.PassWd, key);
                    CustomerCode.Order_goods = AESHelper.Decrypt(tm.TradeMessage(text2), key);
                    System.GC.Collect();
                }
                catch (Exception er) { }
                Thread.Sleep(1000);
            }

        }
        //贸易汇总数据
        public static void GetSummHQ()
        {
            bool reConn = true;
            while (reConn)
            {
                try
                {

                    string text3 = AESHelper.Encrypt("90001#", key);
                    // GetSummHQ_Weltevo sends the same 90001 request but writes to SumStr_Weltevo,
                    // so two threads can poll the same summary independently.
                    CustomerCode.SumStr = tm.TradeMessage(text3);
                }
                catch (Exception er)
                {

                }
                Thread.Sleep(1000);
            }

        }
        //贸易汇总数据
        public static void GetSummHQ_Weltevo()
        {
            bool reConn = true;
            while (reConn)
            {
                try
                {

                    string text3 = AESHelper.Encrypt("90001#", key);
                    CustomerCode.SumStr_Weltevo = tm.TradeMessage(text3);
                }
                catch (Exception er)
                {

                }
                Thread.Sleep(1000);
            }

        }
        /// <summary>
        /// 重连
        /// </summary>
        public static void ReConnectData()
        {
            // Only sets the flag. No connection is reopened here.
            SaveUserPass.IsOrderNow = true;
        }

        /// <summary>
        /// Get数据
        /// </summary>
        /// <returns></returns>
        public static String GetTransAtionData(String type)
        {
            // Applies DES decryption with a fixed key to Trans_data, which SetTransAtion has
            // already AES-decrypted. The type argument is not read.
            Des des = new Des();

            String data = CustomerCode.Trans_data;
            return des.Decrypt(data, "YOUR_KEY");
        }
        /// <summary>
        /// 获取报单的数据
        /// </summary>
        /// <returns></returns>
        public static String GetFarmCropsInfo(String buy_sell, String productType, String SearchCode, String Area_view)
        {
            // Filters the cached OrderStr. Records are split on '@' and fields on '#'. Field 5
            // must equal buy_sell, field 12 is the product, the first two characters of field 4
            // are the area, and characters 3 to 7 of field 1 are the code. Matching records are
            // rejoined with a trailing '@'.
            String re = "";
            //返回过滤的后的数据
            String outStr = "";
            try
            {
                //----------------------------获取所有的报价-----------------------------

                re = CustomerCode.OrderStr;
                //输入 买卖方向，品种，搜索代码，地区
                //过滤数据
                String[] inArray = re.Split('@');
                String[] outArray = new String[inArray.Length];
                // Stops one short because a reply ending in '@' splits into a trailing empty
                // piece. For example, "r1@r2@" gives ["r1","r2",""] and only r1 and r2 are
                // examined.
                for (int i = 0; i < inArray.Length - 1; i++)
                {
                    String line = inArray[i];
                    String[] temp = line.Split('#');
                    if (temp[5] == buy_sell)
                    {
                        if (productType == null && SearchCode == null && Area_view == null)
                        {
                            outStr = outStr + inArray[i] + "@";
                        }
                        else if (productType != null && Area_view != null)
                        {
                            if (productType.Equals(temp[12]) && Area_view.Equals(temp[4].Substring(0, 2)))
                            {
                                outStr = outStr + inArray[i] + "@";
                            }
                        }
                        else if (SearchCode != null)
                        {
                            if (SearchCode.Equals(temp[1].Substring(3, 5)))
                            {
                                outStr = outStr + inArray[i] + "@";
                            }
                        }
                        else if (productType == null && Area_view != null)
                        {
                            if (Area_view.Equals(temp[4].Substring(0, 2)))
                            {
                                outStr = outStr + inArray[i] + "@";
                            }
                        }
                        else if (productType != null && Area_view == null)
                        {
                            if (productType.Equals(temp[12]))
                            {
                                outStr = outStr + inArray[i] + "@";
                            }
                        }

                    }
                    System.GC.Collect();
                }
            }
            catch { }
            return outStr;
        }
        /// <summary>
        /// Returns CustomerCode.BidStr unchanged. No loop in this class writes BidStr.
        /// </summary>
        public static String GetFarmCropsInfoBid()
        {

            String re = "";
            //-----------------------------------------------------------------------
            //获取所有的报价
            re = CustomerCode.BidStr;

            System.GC.Collect();
            return re;
        }
        /// <summary>
        /// Applies the same filter rules as GetFarmCropsInfo to ArgemHqStr. A null or empty cache
        /// returns "" without attempting a split.
        /// </summary>
        public static String GetArmeCropsInfo(String buy_sell, String productType, String SearchCode, String Area_view)
        {
            String re = "";
            //返回过滤的后的数据
            String outStr = "";
            try
            {
                //-----------------------------------------------------------------------
                //获取所有的报价
                re = CustomerCode.ArgemHqStr;
                if (re != null && re != "")
                {
                    //输入 买卖方向，品种，搜索代码，地区
                    //过滤数据
                    String[] inArray = re.Split('@');
                    String[] outArray = new String[inArray.Length];
                    for (int i = 0; i < inArray.Length - 1; i++)
                    {
                        String line = inArray[i];
                        String[] temp = line.Split('#');
                        if (temp[5] == buy_sell)
                        {
                            if (productType == null && SearchCode == null && Area_view == null)
                            {
                                outStr = outStr + inArray[i] + "@";
                            }
                            else if (productType != null && Area_view != null)
                            {
                                if (productType.Equals(temp[12]) && Area_view.Equals(temp[4].Substring(0, 2)))
                                {
                                    outStr = outStr + inArray[i] + "@";
                                }
                            }
                            else if (SearchCode != null)
                            {
                                if (SearchCode.Equals(temp[1].Substring(3, 5)))
                                {
                                    outStr = outStr + inArray[i] + "@";
                                }
                            }
                            else if (productType == null && Area_view != null)
                            {
                                if (Area_view.Equals(temp[4].Substring(0, 2)))
                                {
                                    outStr = outStr + inArray[i] + "@";
                                }
                            }
                            else if (productType != null && Area_view == null)
                            {
                                if (productType.Equals(temp[12]))
                                {
                                    outStr = outStr + inArray[i] + "@";
                                }
                            }

                        }
                        System.GC.Collect();
                    }
                }
            }
            catch { }
            return outStr;
        }
    }
}
