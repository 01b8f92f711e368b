/*
 * Collects, waits for pending finalizers, then collects again so that objects released by those
 * finalizers are reclaimed too.
 */
using System;

namespace StockApp.tools
{
    /// <summary>
    /// 系统操作
    /// </summary>
    public class SysVar
    {
        /// <summary>
        /// 释放内存(回收垃圾)
        /// </summary>
        public static void FlushMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
