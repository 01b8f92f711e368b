namespace StockApp.tools
{
    /// <summary>
    /// 文字输出的方向
    /// </summary>
    public enum Char_Direction
    {
        /// <summary>
        /// 中心
        /// </summary>
        Center,
        /// <summary>
        /// 外向
        /// </summary>
        OutSide,
        /// <summary>
        /// 顺时针
        /// </summary>
        ClockWise,

        /// <summary>
        /// 逆时针
        /// </summary>
        AntiClockWise

    }
}
