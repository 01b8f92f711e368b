/*
 行情数据存放类
 后台线程(ServerData)取回的数据放在这里，界面的定时器从这里读
 */
using System;

namespace StockApp
{
    public class CustomerCode
    {
        /// <summary>
        /// 竞价报盘(90002)
        /// </summary>
        public static string OrderStr;
        /// <summary>
        /// 竞价成交单
        /// </summary>
        public static string BidStr;
        /// <summary>
        /// 用户资金(90005，已解密)
        /// </summary>
        public static string FundCapital;
        /// <summary>
        /// 指数行情(90007)：指数#订货量#成交量#时间
        /// </summary>
        public static string Index_data;
        /// <summary>
        /// 协议报盘(90003)
        /// </summary>
        public static string ArgemHqStr;
        /// <summary>
        /// 协议议价单(90004，加密)
        /// </summary>
        public static string ArgemHqBidStr;
        /// <summary>
        /// 个人协议委托(90013，已解密)
        /// </summary>
        public static string ArgemHqPutByUserStr;
        /// <summary>
        /// 个人议价(90014，已解密)
        /// </summary>
        public static string ArgemHqBidByUserStr;
        /// <summary>
        /// 用户委托单(90008，已解密)
        /// </summary>
        public static string User_data;
        /// <summary>
        /// 用户成交单(90010，已解密)
        /// </summary>
        public static string Trans_data;
        /// <summary>
        /// 用户订货(90011，已解密)
        /// </summary>
        public static string Order_goods;
        /// <summary>
        /// 贸易汇总行情(90001)
        /// </summary>
        public static string SumStr;
        /// <summary>
        /// 贸易汇总行情(90001，另一线程取的同一数据)
        /// </summary>
        public static string SumStr_Weltevo;
        /// <summary>
        /// 按代码搜索(F6)的商品代码，null 为不过滤
        /// </summary>
        public static string SearchCode;
        private static string title_customer = "";
        /// <summary>
        /// 可交易的商品类别，以#分隔(读商品目录时设置)
        /// </summary>
        public static string code_title_customer
        {
            get
            {
                //先读商品目录
                getCodeMessage.LoadCatalogue();
                return title_customer;
            }
            set
            {
                title_customer = value;
            }
        }
    }
}
