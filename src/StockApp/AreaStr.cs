using System;

namespace StockApp
{
    /// <summary>
    /// 报盘按地区过滤
    /// </summary>
    public class AreaStr
    {
        /// <summary>
        /// 地区(华南、华东、华北、西南、西北)，null 为全部地区
        /// </summary>
        public static string Area_view;
    }
}
