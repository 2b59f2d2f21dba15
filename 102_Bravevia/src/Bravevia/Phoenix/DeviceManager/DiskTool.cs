/*
 * Checks a cutter-disk signal by pulse count. A request is validated, and its
 * "Phoenix.G.<object>.<port>" names are resolved into bus, controller and offset port
 * descriptions. The resulting PortChecker is then handed to the device. On each tick of the
 * application's major timer, once Launch has subscribed, the device-side result of every pending
 * check is polled. When a check has ended, its counts are copied into the caller's CheckResult and
 * the caller's ManualResetEvent is set. Pending checks live in two dictionaries that share that
 * event as their key.
 */
using System.Threading;
using System.Collections.Concurrent;
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using Bravevia.MotionControl;
using System.Collections.Generic;

namespace Bravevia.Phoenix.DeviceManager
{
    /// <summary>
    /// 刀盘类，提供对刀盘IO的状态检查功能
    /// </summary>
    public class DiskTool
    {
        private const string Prefix_G = "Phoenix.G.";

        /// <summary>
        /// Port type codes written into PortInfo. InvalidPortType marks a name that could not be
        /// resolved, or a check with no set port.
        /// </summary>
        private const byte InvalidPortType = 0xFF;
        private const byte OutputPortType = 0x00;
        private const byte InputPortType = 0x01;

        #region 设备实例
        private Device device;
        private DeviceManager owner;
        #endregion

        #region 对刀盘IO检测对象

        /// <summary>
        /// Pending checkers, keyed by the event the caller waits on. The tick reads each checker's
        /// device-side result through its CheckResult pointer.
        /// </summary>
        private ConcurrentDictionary<ManualResetEvent, PortChecker> ResetEvents = new ConcurrentDictionary<ManualResetEvent, PortChecker>();
        /// <summary>
        /// The result objects returned to callers, keyed by the same event. They are filled in when
        /// their check ends.
        /// </summary>
        private ConcurrentDictionary<ManualResetEvent, CheckResult> CheckResults = new ConcurrentDictionary<ManualResetEvent, CheckResult>();
        /// <summary>
        /// Finished keys are collected here during enumeration and removed only after the loop.
        /// </summary>
        private List<ManualResetEvent> RemovableEvents = new List<ManualResetEvent>();

        #endregion

        #region 构造函数和析构函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="d"></param>
        /// <param name="da"></param>
        public DiskTool(Device d, DeviceManager da)
        {
            device = d;
            owner = da;
        }
        #endregion

        #region 公有方法
        /// <summary>
        /// 提供给应用模块的接口
        /// </summary>
        /// <param name="para">PortChecker参数</param>
        /// <param name="result">用于传递检测结果的地址</param>
        /// <returns>初始化检测器结果</returns>
        public bool InitiatePortChecker(CheckPortPara para, ManualResetEvent endEvent, out CheckResult result)
        {
            // Each failed validation logs the error, returns false and leaves result null, and
            // nothing is registered.
            if (para.ExpectTimes <= 0)
            {
                Log.Error(Localizer.LS("DeviceManager.Disk_ExpectTimesError", "数刀次数必须大于0"));
                result = null;
                return false;
            }
            if (para.TimeOut <= 0)
            {
                Log.Error(Localizer.LS("DeviceManager.Disk_TimeOutError", "数刀信号时间必须大于0"));
                result = null;
                return false;
            }
            if (para.ResetDelay < 0)
            {
                Log.Error(Localizer.LS("DeviceManager.Disk_ResetDelayError", "停转延时必须大于等于0"));
                result = null;
                return false;
            }
            PortChecker pc = new PortChecker();
            pc.ExpectTimes = para.ExpectTimes;
            pc.TimeOut = para.TimeOut;
            pc.ResetDelay = para.ResetDelay;
            bool polarity;
            // Only names with the G prefix are resolved; any other form is rejected as an invalid
            // check port.
            if (para.CheckPort.StartsWith(Prefix_G))
            {
                pc.CheckPort = GetPortInfo(para.CheckPort, out polarity);
            }
            else
            {
                Log.Error(Localizer.LS("DeviceManager.Disk_InvalidCheckPort", "数刀信号端口无效"));
                result = null;
                return false;
            }
            if (pc.CheckPort.PortType == InvalidPortType)
            {
                Log.Error(Localizer.LS("DeviceManager.Disk_InvalidCheckPort", "数刀信号端口无效"));
                result = null;
                return false;
            }
            // A negative-logic input inverts the expected level. For example, CheckValue true on a
            // port with polarity true gives pc.CheckValue false.
            pc.CheckValue = polarity ? !para.CheckValue : para.CheckValue;
            if (!string.IsNullOrWhiteSpace(para.SetPort))
            {
                if (para.SetPort.StartsWith(Prefix_G))
                {
                    // GetPortInfo leaves polarity false for output ports, and output is the only
                    // type accepted below.
                    pc.SetPort = GetPortInfo(para.SetPort, out polarity);
                }
                else
                {
                    Log.Error(Localizer.LS("DeviceManager.Disk_InvalidSetPort", "刀盘正/反转端口无效"));
                    result = null;
                    return false;
                }
                if (pc.SetPort.PortType != OutputPortType)
                {
                    Log.Error(Localizer.LS("DeviceManager.Disk_SetPortError", "刀盘正/反转端口必须为输出端口"));
                    result = null;
                    return false;
                }
                pc.SetValue = polarity ? !para.SetValue : para.SetValue;
            }
            else
            {
                // With no set port, the checker carries the invalid type code instead of an unset
                // PortInfo.
                pc.SetPort = new PortInfo() { PortType = InvalidPortType };
            }
            // Passed by ref, so the checker stored below is the one as the device left it.
            if (!device.CreatePortChecker(ref pc))
            {
                Log.Error("初始化圆盘换刀信息失败");
                result = null;
                return false;
            }
            result = new CheckResult();
            // If this event is already registered, TryAdd keeps the earlier entries. Each pending
            // check therefore needs its own event.
            ResetEvents.TryAdd(endEvent, pc);
            CheckResults.TryAdd(endEvent, result);
            return true;
        }
        #endregion

        #region 内部方法
        private PortInfo GetPortInfo(string port, out bool polarity)
        {
            polarity = false;
            PortInfo portInfo = new PortInfo() { PortType = InvalidPortType };
            // For example, "Phoenix.G.A.B" splits into ["A", "B"]. Any count other than two
            // returns the invalid port.
            string[] items = port.Substring(Prefix_G.Length).Split('.');
            if (items.Length != 2)
            {
                return portInfo;
            }
            // The object is looked up by name and used dynamically. Null means the name is
            // unknown.
            dynamic g = G.GetObject(items[0]);
            if (null == g)
            {
                return portInfo;
            }
            portInfo.BusNo = (byte)g.Owner.BusNo;
            portInfo.CtrlNo = (byte)g.CtrlNo;
            portInfo.Offset = (byte)g.GetPortOffset(items[1]);
            dynamic p = g.GetBitPort(items[1]);
            // An unknown port name clears the offset and keeps the invalid type.
            if (null == p)
            {
                portInfo.Offset = 0;
                return portInfo;
            }
            else if (p is OutBitPort)
            {
                portInfo.PortType = OutputPortType;
                polarity = false;   //输出端口负逻辑没有用
            }
            else if (p is InBitPort)
            {
                portInfo.PortType = InputPortType;
                polarity = (bool)p.Polarity;
            }
            else
            {
                return portInfo;
            }
            return portInfo;
        }

        #endregion

        #region 定时检查

        /// <summary>
        /// Runs on the major timer thread while subscribed. Dereferencing the device-side result
        /// requires unsafe code.
        /// </summary>
        private unsafe void MajorTimer_Tick(object o, EventArgs e)
        {
            if (ResetEvents.Count == 0)
            {
                return;
            }
            foreach (var pair in ResetEvents)
            {
                CheckResult result;
                if (pair.Value.CheckResult->IsEnded)
                {
                    if (CheckResults.TryGetValue(pair.Key, out result))
                    {
                        // Counts and error code are copied, and the device record's Validation
                        // flag is cleared, before the event is set. A caller woken by Set
                        // therefore sees a filled result.
                        result.ActualTimes = pair.Value.CheckResult->ActualTimes;
                        result.ErrorCode = pair.Value.CheckResult->ErrorCode;
                        pair.Value.CheckResult->Validation = false;
                        pair.Key.Set();
                        // Removal is deferred so the dictionary is not modified during this
                        // enumeration.
                        RemovableEvents.Add(pair.Key);
                    }
                }
            }
            if (RemovableEvents.Count > 0)
            {
                PortChecker pc;
                CheckResult result;
                foreach (ManualResetEvent me in RemovableEvents)
                {
                    ResetEvents.TryRemove(me, out pc);
                    CheckResults.TryRemove(me, out result);
                }
                RemovableEvents.Clear();
            }
        }
        #endregion

        #region 启停动作

        /// <summary>
        /// 启动动作
        /// </summary>
        public void Launch()
        {
            // Without this subscription, ended checks are never noticed and their events are never
            // set.
            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
        }

        /// <summary>
        /// 结束动作
        /// </summary>
        public void Terminate()
        {
            // Unsubscribing stops polling, and pending checks stay registered.
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Clears the pending checks without setting their events, so callers still waiting are
            // not released.
            ResetEvents.Clear();
            RemovableEvents.Clear();
            CheckResults.Clear();
        }
        #endregion
    }

    /// <summary>
    /// 对刀盘IO检测参数
    /// </summary>
    public class CheckPortPara
    {
        /// <summary>
        /// 对刀信号IO定义，必须以"Phoenix.G."开头
        /// </summary>
        public string CheckPort { get; set; }
        /// <summary>
        /// 期望的脉冲次数
        /// </summary>
        public int ExpectTimes { get; set; }
        /// <summary>
        /// 一次脉冲信号的超时时间
        /// </summary>
        public int TimeOut { get; set; }
        /// <summary>
        /// 对刀信号有效时的电平值
        /// </summary>
        public bool CheckValue { get; set; }
        /// <summary>
        /// 停转信号IO定义，必须以“Phoenix.G.”开头
        /// </summary>
        public string SetPort { get; set; }
        /// <summary>
        /// 停转信号有效时的电平值
        /// </summary>
        public bool SetValue { get; set; }
        /// <summary>
        /// 脉冲次数达到后延时停止动作的时间
        /// </summary>
        public int ResetDelay { get; set; }
    }
    /// <summary>
    /// Filled by the timer tick when a check ends. Setters are internal, so callers only read
    /// ActualTimes and ErrorCode after their event is set.
    /// </summary>
    public class CheckResult
    {
        public int ActualTimes { get; internal set; }
        public int ErrorCode { get; internal set; }
    }
}
