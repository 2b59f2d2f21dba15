/*
 * Declares two internal result enums: one for checking a Yaskawa parameter value before writing
 * it, and one for loading a servo alarm library, where zero means success and each later member
 * names the failing step.
 */
using System;
using System.Runtime.CompilerServices;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.BusServo.WiseAdj;

#pragma warning disable 162
namespace Bravevia.Phoenix.MotionControl.BusServo
{
    //参数修改前返回值PV_OK=0允许修改，PV_OVERFLOW=1超过范围，PV_FORMATEXCEPTION=2格式错误。
    internal enum YaskawaParamCheckResult
    {
        Canset = 0 ,
        Overflow = 1 ,
        FormatException = 2 ,
    }
    /// <summary>
    /// Members after the first take values 1 through 5 by implicit numbering.
    /// </summary>
    internal enum ServoAlertLibraryLoadResult
    {
        //载入成功
        ServoalertLibraryLoadSucceed = 0 ,
        //载入失败-打开文件失败
        ServoalertLibraryOpenFailed ,
        //载入失败-数据太长
        ServoalertLibraryTooLarge ,
        //载入失败-读取出错
        ServoalertLibraryReadFailed ,
        //载入失败-解析出错
        ServoalertLibraryParseFailed ,
        //载入失败-超过呢个管理的最大数量
        ServoalertLibraryTooMuchAxes ,
    }
}
