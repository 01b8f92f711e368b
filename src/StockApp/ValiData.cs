/*
 下单前检查报盘是否还在行情中
 */
using System;

namespace StockApp
{
    public class ValiData
    {
        /// <summary>
        /// 该报盘编号是否在当前竞价报盘(CustomerCode.OrderStr)中
        /// </summary>
        /// <param name="code">报盘编号</param>
        public bool CheckOrderData(string code)
        {
            return HasCode(CustomerCode.OrderStr, code);
        }

        /// <summary>
        /// 该报盘编号是否在当前协议报盘(CustomerCode.ArgemHqStr)中
        /// </summary>
        /// <param name="code">报盘编号</param>
        public bool CheckArgemData(string code)
        {
            return HasCode(CustomerCode.ArgemHqStr, code);
        }

        /// <summary>
        /// 行情每条以@结束，各项以#分隔，第0项为报盘编号
        /// </summary>
        private static bool HasCode(string hq, string code)
        {
            // Null or empty quote text means nothing is loaded, so every code counts as absent.
            if (hq == null || hq == "")
            {
                return false;
            }
            string[] records = hq.Split('@');
            // The last piece after the split is skipped. For "A#1@B#2@" the pieces are "A#1",
            // "B#2" and "", so only A and B are checked; text after the final @ is never matched.
            for (int i = 0; i < records.Length - 1; i++)
            {
                // This is an exact, case-sensitive comparison with the text before the first #, or
                // with the whole record if it has no #.
                if (records[i].Split('#')[0] == code)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
