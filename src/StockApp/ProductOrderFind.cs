using System;

namespace StockApp
{
    /// <summary>
    /// 报盘按商品品种过滤
    /// </summary>
    public class ProductOrderFind
    {
        /// <summary>
        /// 品种代码(100001～100008)，null 为全部商品
        /// </summary>
        public static string productType;
    }
}
