/*
 * Holds one public static flag, initially false, marked obsolete.
 */
using System;

namespace NcTune.QEC
{
    /// <summary>
    /// 测试完成标志
    /// </summary>
    [Obsolete("已过期")]
    public static class QECTestFlag
    {
        public static bool isTestFinished=false;
    }
}
