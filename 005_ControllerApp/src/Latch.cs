/*
 * Manages hardware position latching per axis through a shared singleton that holds one InnerLatch
 * for each axis. Initialization(axes, controllers) must run before the Lua overload, which pushes
 * each controller's enable port from a script table. Up to 18 latch slots are configured on each
 * InnerLatch, each with a port and a type. Enter sends the valid slots to the controller's Latch
 * app. Pump clears old results and reads latched encoder counts, turning them into positions by
 * Getpos and filing them back into the slot for each port. Leave and Reset end latching. Port,
 * Type and Data are aliases for slot 0 for single-latch callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LuaNet;
using Bravevia.MotionControl;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;
using static Bravevia.Phoenix.Localization.Localizer;

namespace ControllerApp
{
    /// <summary>
    /// Latch管理类，管理latch实例
    /// </summary>
    public class Latch
    {
        private InnerLatch[] latchs;
        private const string LATCHNAME = "Latch";
        private List<Controller> controllers;
        private Axes axes;

        private static Latch instance;

        /// <summary>
        /// 初始化锁存器配置
        /// </summary>
        /// <param name="axes">轴对象</param>
        /// <param name="controllers">控制器列表</param>
        public void Initialization(Axes axes, List<Controller> controllers)
        {
            // There is one InnerLatch per axis, in the same order as axes, so the indexer position
            // matches the axis index.
            latchs = new InnerLatch[axes.Length];
            this.axes = axes;
            this.controllers = controllers;
            for (int i = 0; i < this.axes.Length; i++)
            {
              // Each InnerLatch resolves the Latch app from the controller selected by its axis's
              // ControlIndex.
              latchs[i] = new InnerLatch(this.axes[i], this.controllers);
            }
        }

        /// <summary>
        /// 锁存实例
        /// </summary>
        public static Latch Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Latch();
                }
                return instance;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="Nlua">NLua实例</param>
        public void Initialization(LuaNet.NLua Nlua = null)
        {
            try
            {
                if (Nlua == null)
                {
                    return;
                }
                // The controllers field is set only by the other Initialization overload, which
                // must run first.
                Dictionary<object, object> items = Nlua.GetTableItemsByPath("ControllerApp.EnablePort");
                for (int i = 0; i < controllers.Count; i++)
                {
                    Bravevia.MotionControl.Latch latch = (Bravevia.MotionControl.Latch)controllers[i].GetApp(LATCHNAME);
                    if (latch != null)
                    {
                        // Entries are looked up by the controller's position converted to double,
                        // the number type used for table keys. A missing key throws and is
                        // rethrown below with the enable-port message.
                        latch.SetEnablePort(items[(double)i].ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception("使能端口设置错误！" + ex.Message);
            }

        }

        /// <summary>
        /// 锁存轴名
        /// </summary>
        public string Axes { get; set; }

        /// <summary>
        /// 根据索引获取锁存
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>InnerLatch实例</returns>
        public InnerLatch this[int index]
        {
            get
            {
                return latchs[index];
            }
        }

        /// <summary>
        /// 重置所有锁存
        /// </summary>
        public bool ResetAll
        {
            set
            {
                // Only true triggers a reset, and false does nothing. Each axis is reset in turn,
                // so an exception from one stops the rest.
                if (value)
                {
                    for (int i = 0; i < latchs.Length; i++)
                    {
                        latchs[i].Reset();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Latch管理，管理单个轴
    /// </summary>
    public class InnerLatch
    {
        private Axis axis;
        private const string LATCHNAME = "Latch";
        private Bravevia.MotionControl.Latch latch;
        private List<Controller> controllers;
        private List<AxisLatchInfo> axisLatchInfos = new List<AxisLatchInfo>();
        private Dictionary<string, int> portToIndex = new Dictionary<string, int>();
        /// <summary>
        /// This is the fixed number of latch slots per axis. LatchInfo always has exactly this
        /// length.
        /// </summary>
        private const int  PORT_COUNT_MAX = 18;

        [NoCache]
        public LatchInfo[] LatchInfo { get; } = new LatchInfo[PORT_COUNT_MAX];
        /// <summary>
        /// 构造锁存对象
        /// </summary>
        /// <param name="axis">轴</param>
        /// <param name="controllers">控制器</param>
        public InnerLatch(Axis axis, List<Controller> controllers)
        {
            this.axis = axis;
            this.controllers = controllers;
            // ControlIndex must be a valid index into the controllers list. A controller without
            // the app leaves latch null, and Enter then reports Nonsupport.
            object app = controllers[axis.ControlIndex].GetApp(LATCHNAME);
            if (app != null)
            {
                latch = (Bravevia.MotionControl.Latch)app;
            }
            else
            {
                latch = null;
            }
            // Every slot is filled here, so later loops never meet a null LatchInfo.
            for (int i = 0; i < PORT_COUNT_MAX; i++)
            {
                LatchInfo[i] = new LatchInfo();
            }
            IsEntered = false;
            State = LatchState.Idle;
            ErrorCode = ErrorType.NoError;
            // Port and Type write to slot 0, so this clears the single-latch configuration.
            Port = string.Empty;
            Type = 0;
        }

        /// <summary>
        /// 锁存端口，兼容单锁存接口
        /// </summary>
        public string Port
        {
            get
            {
                return LatchInfo[0].Port;
            }
            set
            {
                LatchInfo[0].Port = value;
            }
        }

        /// <summary>
        /// 锁存类型，兼容单锁存接口
        /// </summary>
        public int Type
        {
            get
            {
                return (int)LatchInfo[0].Type;
            }
            set
            {
                LatchInfo[0].Type = (LatchType)value;
            }
        }

        /// <summary>
        /// 锁存错误码
        /// </summary>
        public ErrorType ErrorCode { get; private set; }

        /// <summary>
        /// 锁存状态机状态
        /// </summary>
        public LatchState State { get; private set; }

        /// <summary>
        /// 是否进入开始采集
        /// </summary>
        public bool IsEntered { get; private set; }

        /// <summary>
        /// 锁存进入
        /// </summary>
        public bool Enter
        {
            set
            {
                // The assigned value is ignored. Without a Latch app the call fails straight away
                // with Nonsupport.
                if (latch == null)
                {
                    State = LatchState.Failed;
                    ErrorCode = ErrorType.Nonsupport;
                    return;
                }

                // A second Enter while Running only records ReEnter and leaves the current latch
                // session unchanged.
                if (State == LatchState.Running)
                {
                    ErrorCode = ErrorType.ReEnter;
                    return;
                }

                try
                {
                    for (int i = 0; i < PORT_COUNT_MAX; i++)
                    {
                        // A slot takes part only when its port is non-empty and its Type is a
                        // defined LatchType value.
                        if (!string.IsNullOrEmpty(LatchInfo[i].Port) && Enum.IsDefined(typeof(LatchType), LatchInfo[i].Type))
                        {
                            // Only the text after the last dot is sent to the device and used as
                            // the map key. For example, "a.b.c" becomes "c".
                            string[] portSplit = LatchInfo[i].Port.Split(new char[] { '.' });
                            axisLatchInfos.Add(new AxisLatchInfo { LatchPort = portSplit[portSplit.Length - 1], Type = LatchInfo[i].Type });
                            // If two slots share the same final port name, Add throws. The catch
                            // below logs the error, and State does not become Running.
                            portToIndex.Add(portSplit[portSplit.Length - 1], i);
                        }
                    }

                    // One slot uses the single-port device call, and several slots use the array
                    // call. With no valid slot, no device call is made, yet the steps below still
                    // mark the latch Running.
                    if (axisLatchInfos.Count == 1)
                    {
                        latch.Enter(axis.TargetIndex, axisLatchInfos.First().LatchPort, axisLatchInfos.First().Type);
                    }
                    else if (axisLatchInfos.Count > 1)
                    {
                        latch.Enter(axis.TargetIndex, axisLatchInfos.ToArray());
                    }
                    // This pauses for 100 ms after the device call before reporting Running.
                    Thread.Sleep(100);
                    State = LatchState.Running;
                    IsEntered = true;
                    ErrorCode = ErrorType.NoError;
                }
                catch (Exception ex)
                {
                    // On failure, State, IsEntered and ErrorCode keep their earlier values, and
                    // only a log entry records the error.
                    _ = Log.Error(string.Format(LS("APP.LatchError", "{0}轴锁存错误:"), axis.Name) + ex.Message, "ControllerApp.Latch");
                }
            }
        }

        /// <summary>
        /// 退出锁存
        /// </summary>
        public bool Leave
        {
            set
            {
                if (latch == null)
                {
                    return;
                }
                try
                {
                    // The device Leave runs only when the state is not Idle. Calling Leave again
                    // afterwards does nothing on the device.
                    if (State !=  LatchState.Idle)
                    {
                        latch.Leave(axis.TargetIndex);
                        Thread.Sleep(100);
                        State = LatchState.Idle;
                        IsEntered = false;
                        ErrorCode = ErrorType.NoError;
                    }
                }
                catch (Exception ex)
                {
                    _ = Log.Inner(ex.Message, ex.StackTrace);
                    _ = Log.Warning(string.Format(LS("APP.LatchLeaveFailed", "锁存功能Leave失败！")));
                }
                finally
                {
                    // The port lists and map are always cleared here, even when no device call was
                    // made, so the next Enter rebuilds them from the slots.
                    axisLatchInfos.Clear();
                    portToIndex.Clear();
                }
            }
        }

        /// <summary>
        /// 抽取锁存数据
        /// </summary>
        public bool Pump
        {
            set
            {
                if (latch == null)
                {
                    return;
                }
                // Each pump first empties every slot's data, so after a pump the slots hold only
                // the positions from this read.
                if (value)
                {
                    foreach (LatchInfo info in LatchInfo)
                    {
                        info.Data.Clear();
                    }
                    GetData();
                }
            }
        }

        /// <summary>
        /// 是否存在锁存数据
        /// </summary>
        public bool HasData
        {
            get
            {
                // This returns true as soon as any of the 18 slots holds data.
                foreach (LatchInfo info in LatchInfo)
                {
                    if (info.HasData)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 锁存数据，兼容接口
        /// </summary>
        [NoCache]
        public List<LatchData> Data
        {
            // This returns slot 0's list itself, so a later Pump or Reset clears what a caller is
            // holding.
            get { return LatchInfo[0].Data; }
        }

        /// <summary>
        /// 重置锁存
        /// </summary>
        public void Reset()
        {
            // Reset clears the slot configuration as well as the data, so the ports must be set
            // again before the next Enter.
            foreach (LatchInfo info in LatchInfo)
            {
                info.Port = null;
                info.Type = 0;
                info.Data.Clear();
            }

            axisLatchInfos.Clear();
            portToIndex.Clear();

            // Running is only set after a non-null latch was found, so latch is usable here.
            // Unlike the Leave setter, an exception from the device propagates to the caller.
            if (State == LatchState.Running)
            {
                latch.Leave(axis.TargetIndex);
                Thread.Sleep(100);
            }

            IsEntered = false;
            State = LatchState.Idle;
            ErrorCode = ErrorType.NoError;
        }

        private void GetData()
        {
            try
            {
                if (axisLatchInfos.Count == 1)
                {
                    List<LatchPos> latchPos = new List<LatchPos>();
                    // The read overload must match how Enter was called. A single slot returns
                    // plain positions that carry no port name.
                    latch.ReadPos(axis.TargetIndex, out latchPos);

                    foreach (LatchPos pos in latchPos)
                    {
                        // 锁存反馈返回的编码器值有32位，与内部脉冲计数器一致。
                        // 内部脉冲计数器是64位脉冲计数，与反馈64 bit位置一致，需要根据反馈数据计算出64位脉冲数据。
                        // 计算方法如下：
                        // 记录采集时的反馈脉冲值为p1，为64位数据。
                        // 可以计算出p1对应的32位脉冲值，存储为pulse0。
                        // 读取到pulse锁存采集的返回数据后，通过(pulse - pulse0)得到相应的64位脉冲值，
                        // 再加上p1，即可得到64位采集脉冲值。
                        double value = Getpos(pos.Pos);
                        // With one slot, the map holds one entry, so every reading is filed under
                        // that slot and its port name.
                        int index = portToIndex.First().Value;
                        LatchInfo[index].Data.Add(new LatchData { Type = (int)pos.Type, Port = portToIndex.First().Key, Value = value });
                    }
                    return;
                }

                if (axisLatchInfos.Count > 1)
                {
                    List<LatchPosEx> latchPos = new List<LatchPosEx>();
                    latch.ReadPos(axis.TargetIndex, out latchPos);
                    foreach (LatchPosEx pos in latchPos)
                    {
                        // A multi-port reading can list several ports. The same converted position
                        // is stored once in each listed port's slot.
                        int ports = pos.LatchPort.Length;
                        double value = Getpos(pos.Pos);
                        for (int j = 0; j < ports; j++)
                        {
                            // Ports are looked up by the names the device returns. An unknown name
                            // throws, and the catch logs a warning while readings already added
                            // stay in place.
                            int index = portToIndex[pos.LatchPort[j]];
                            LatchInfo[index].Data.Add(new LatchData { Port = pos.LatchPort[j], Type = (int)pos.Type[j], Value = value });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _ = Log.Warning(ex.Message);
            }

        }

        private double Getpos(int latchpos)
        {
            double factor = axis.FeedBackPerPulse;
            long basefbpos = axis.FeedBackPulse;
            // This takes the low 32 bits of the current 64-bit feedback count as a signed int, the
            // same width as the latched value.
            int baseLatchpos = (int)(basefbpos & 0xFFFFFFFF);
            // For example, with feedback 0x100000010, the low part is 16. A latched value of 6
            // gives a difference of -10, so 0x100000006 is used before subtracting
            // BaseFeedbackPulse. This works only while the latch lies within 2^31 counts of the
            // current feedback.
            long temp = (basefbpos + (latchpos - baseLatchpos)) - axis.BaseFeedbackPulse;
            int direction = (int)axis.EncoderDirection;

            // The pulse count is signed by the encoder direction and scaled by feedback units per
            // pulse. The result is then passed through the axis's reverse compensation.
            double value = temp * direction * factor;
            value = axis.GetRevCompensate(value);
            return value;
        }

    }

    /// <summary>
    /// 锁存信息
    /// </summary>
    public class LatchInfo
    {
        /// <summary>
        /// 锁存端口
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// 锁存类型
        /// </summary>
        public LatchType Type { get; set; }

        /// <summary>
        /// 是否存在锁存数据
        /// </summary>
        public bool HasData
        {
            get
            {
                // This is true as soon as the slot's list holds at least one reading.
                return Data.Count > 0;
            }
        }

        /// <summary>
        /// 锁存数据
        /// </summary>
        public List<LatchData> Data { get; internal set; } = new List<LatchData>();
    }

    /// <summary>
    /// 锁存数据，兼容接口
    /// </summary>
    public class LatchData
    {
        /// <summary>
        /// 锁存类型
        /// </summary>
        public int Type { get; internal set; }

        /// <summary>
        /// 锁存端口
        /// </summary>
        public string Port { get; internal set; }

        /// <summary>
        /// 锁存数据
        /// </summary>
        public double Value { get; internal set; }
    }
}
