using System;

namespace StockApp
{
    /// <summary>
    /// 运费查询的地区
    /// </summary>
    public class TransCostQuery
    {
        /// <summary>
        /// 交收地(地区-交收地)
        /// </summary>
        public static string Area3;
        /// <summary>
        /// 地区
        /// </summary>
        public static string Area4;
    }
}
