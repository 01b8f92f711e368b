using System;

namespace StockApp.UtilPag
{
    /// <summary>
    /// 工具类
    /// </summary>
    public class util
    {
        public util() { }
    }
}
