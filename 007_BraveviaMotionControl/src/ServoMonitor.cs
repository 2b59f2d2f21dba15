/*
 * Manages per-axis monitoring of controller data. SetOption stages options per slot and axis in
 * m_nMonOption while monitoring is off. In bus mode Start disables any running session, sends all
 * options with SendOption and enables monitoring with SendEnable; outside bus mode Start and Stop
 * only flip IsMonitoring. Dispatch records the controller's option error code and enable state,
 * and disables monitoring again if options failed. Public calls do their work on the app thread
 * through a synchronous Send, and GetLastData reads the latest values from monData.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    // 每个轴设定观察的对象
    public partial class ServoMonitor : IControllerApp
    {
        public uint FeedbackSN { get; private set; }
        public uint MonSN { get; private set; }
        public uint SendTotalSN { get; private set; }
        public bool IsMonitoring { get; private set; }

        ICollector  m_pCollector; // 数据收集

        /// <summary>
        /// True sends enable and option packets to the controller; false only toggles IsMonitoring
        /// locally.
        /// </summary>
        bool IsBusServo; //true: 总线监视模式

        // 因为总线驱动是异步的，监视配置需要动态启停监视功能。他们之间存在一个时间间隔，中间用来配置监视选项
        int MonitorOptionErrorCode;

        Controller owner;

        unsafe BLOCKRINGBUFFER* pMonitorUpFifo = null;

        #region Constants
        const int NUMOF_MON_OPTION = 2; // 监视选项的类型数量
        const int NUMOF_MON_TOTAL = 4; // 监视的总类型数量

        int cycleUs = 1000;

        #endregion


        // 监视选项，或传感器FIFO数据字节取反后按位与就是 ~SlotValueMask， 数据宽度是正数，选取补码中所有使用标志进行存储
        byte[][] m_nMonOption = new byte[NUMOF_MON_OPTION][];

        /// <summary>
        /// 最近一个周期的监视数据
        /// </summary>
        int[][] monData = new int[NUMOF_MON_TOTAL][];

        /// <summary>
        /// The arrays are sized for the axis count here, so every option starts unconfigured.
        /// </summary>
        internal unsafe ServoMonitor(Controller controller, BLOCKRINGBUFFER* pMonitorUpFifo)
        {
            owner = controller;
            this.pMonitorUpFifo = pMonitorUpFifo;

            UpdateAxisCount(owner.NumofAxis);

            FeedbackSN = uint.MaxValue;
            MonSN = uint.MaxValue;
            SendTotalSN = uint.MaxValue;
            IsMonitoring = false;

            AppName = "ServoMonitor";
        }

        // 增加轴后的初始化函数
        void UpdateAxisCount(int axisCount)
        {
            for (int j = 0; j < NUMOF_MON_TOTAL; j++)
            {
                monData[j] = new int[axisCount];
            }

            for (int i = 0; i < NUMOF_MON_OPTION; ++i)
            {
                m_nMonOption[i] = new byte[axisCount];

                for (int j = 0; j < axisCount; ++j)
                {
                    m_nMonOption[i][j] = 0xFF;                //最高位为1表示该通道未配置监视,仅在未开启状态下设置，开启后不可再更改！
                }
            }
        }

        /// <summary>
        /// Pack = 1 removes padding, so the struct is exactly 7 bytes, laid out byte for byte in
        /// field order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        unsafe struct BUSSERVO_INIT_PKG
        {
            internal byte cmd;
            internal byte len;
            internal fixed byte pnn[2];
            internal fixed byte cycle[2];
            internal byte crc;
        }

        #region IControllerApp 实现

        public unsafe bool Dispatch(byte[] package)
        {
            fixed (byte* p = package)
            {
                var pnu = *(UInt16*)(p + 1);

                // 0x3003 is the id SendOption writes as bytes 0x03, 0x30 on a little-endian
                // machine. The int after the header is kept as the option error code.
                if (pnu == 0x3003)
                {
                    MonitorOptionErrorCode = *(int*)(p + 3);
                    return true;
                }
                else if (pnu == 0x3004)
                {
                    // 0x3004 answers SendEnable, and in bus mode this is where IsMonitoring
                    // changes. An enable report after an option error sends a disable packet at
                    // once.
                    var enable = (*(byte*)(p + 3) != 0);
                    this.IsMonitoring = enable;

                    // 配置监视项过程中出现错误，禁用监视功能
                    if (IsMonitoring && MonitorOptionErrorCode != 0)
                    {
                        this.SendEnable(false);
                    }

                    return true;
                }
            }
            return false;
        }

        public string AppName { get; private set; }

        #endregion

        #region 停止监视
        /// <summary>
        /// 关闭监视功能
        /// </summary>
        /// <returns>操作成功返回true,失败返回false</returns>
        public bool Stop()
        {
            MonParam para = new MonParam();
            para.StepException = null;

            // 使用回叫函数确保在UI线程调用
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(StopCallBack, para);

            return para.Result;
        }

        private void StopCallBack(object obj)
        {
            MonParam para = obj as MonParam;

            // In bus mode IsMonitoring is not cleared here. It follows the 0x3004 report the
            // controller sends back through Dispatch.
            if (IsBusServo)
            {
                para.Result = this.SendEnable(false);
            }
            else
            {
                this.IsMonitoring = false;
                para.Result = true;
            }
        }


        private bool SendEnable(bool enable)
        {
            byte[] pkg = new byte[4];

            // Bytes 1 and 2 form the id 0x3004 that Dispatch matches for the controller's answer.
            pkg[0] = 4;         // 数据长度
            pkg[1] = 0x04;
            pkg[2] = 0x30;
            pkg[3] = (byte)(enable ? 1 : 0);

            return this.owner.WriteAppInfo(pkg);
        }

        #endregion

        #region 设置监视

        /// <summary>
        /// 设置监视项
        /// </summary>
        /// <param name="axis">逻辑轴</param>
        /// <param name="slot">监视配置槽
        ///<para>MONITOR_SLOT1 辅助编码器位置,</para>
        ///<para>MONITOR_SLOT2 力传感器或AD采集,</para>
        ///<para>其他保留扩展类型使用</para>
        /// </param>
        /// <param name="option">监视对象，由ServoMonitor.FPGA_MON_DEFINED指定
        ///<para>FPGA_MON_EX_ENCODER      辅助编码器计数值,</para>
        ///<para>FPGA_MON_CMD_STATE       这个字节值见《伺服驱动器说明书》的“总线伺服状态寄存器“定义,</para>
        ///<para>FPGA_MON_DISTURB         扰动值,</para>
        ///<para>FPGA_MON_LASTPUSE_POS    上一个停顿位置,</para>
        ///<para>FPGA_MON_NIOT_GATHER     电子齿轮比后的NIOT值,</para>
        ///<para>FPGA_MON_SAMPLE_SIGNAL   AD采集的信号1的值,</para>
        ///<para>FPGA_MON_SAMPLE_SIGNAL_1 AD采集的信号2的值,</para>
        ///<para>FPGA_MON_TIME_STAMP      时间戳,</para>
        ///<para>FPGA_MON_NUVARIABLE      规划器输出加到NIOT之前的值</para>
        /// </param>
        public void SetOption(int axis, MONITOR_SLOT slot, byte option)
        {
            // Axis must be in 0..NumofAxis-1 and slot at least 2. Slot 2 stores into row 0 of
            // m_nMonOption and slot 3 into row 1.
            if (axis < 0 || axis >= owner.NumofAxis)
            {
                throw new ArgumentException("数据采集配置错误：轴 = " + axis);
            }

            if (!Enum.IsDefined(typeof(MONITOR_SLOT), slot) || (int)slot < 2)
            {
                throw new ArgumentException("数据采集配置错误：功能监视项 = " + slot);
            }

            MonParam para = new MonParam();
            para.Axis = axis;
            para.Slot = slot;
            para.Option = option;
            para.StepException = null;

            // 使用回叫函数确保在UI线程调用
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetOptionCallBack, para);

            // The callback fills StepException, and it is rethrown here on the caller's thread.
            if (para.StepException != null)
                throw para.StepException;
        }

        private void SetOptionCallBack(object obj)
        {
            MonParam monParam = obj as MonParam;

            // Options change only while monitoring is off; otherwise the staged values stay as
            // they were.
            if (IsMonitoring)
            {
                monParam.StepException = new ApplicationException("正在监视，禁止设置监视项");
                return;
            }

            this.m_nMonOption[(int)monParam.Slot - 2][monParam.Axis] = monParam.Option;
        }

        private bool SendOption()
        {
            // The layout is 3 header bytes, then the option of every axis for row 0, then for row
            // 1. With 4 axes the packet is 11 bytes and row 1, axis 2 sits at index 9.
            byte[] pkg = new byte[3 + 2 * owner.NumofAxis];

            pkg[0] = (byte)(3 + 2 * owner.NumofAxis);// 数据长度
            pkg[1] = 0x03;
            pkg[2] = 0x30;

            for (int optionType = 0; optionType < NUMOF_MON_OPTION; optionType++)
            {
                for (int i = 0; i < owner.NumofAxis; i++)
                {
                    pkg[3 + i + optionType * owner.NumofAxis] = m_nMonOption[optionType][i];
                }
            }

            // Cleared before sending, so a code from an earlier session cannot disable the new
            // one. The controller's 0x3003 reply sets it again.
            MonitorOptionErrorCode = 0;
            return this.owner.WriteAppInfo(pkg);
        }


        #endregion

        #region 开始监视

        /// <summary>
        /// 开始监视
        /// </summary>
        /// <param name="collector">收集器</param>
        /// <returns>操作成功返回true,失败返回false</returns>
        public bool Start(ICollector collector)
        {
            MonParam para = new MonParam();
            para.collector = collector;

            // 使用回叫函数确保在UI线程调用
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(StartCallBack, para);

            return para.Result;
        }

        private void StartCallBack(object obj)
        {
            MonParam para = obj as MonParam;

            if (IsBusServo)
            {
                // A running monitor is disabled first, without checking the result, before options
                // are sent and monitoring is enabled. A failed option write returns false without
                // enabling.
                if (IsMonitoring)
                {
                    this.SendEnable(false);
                }

                if (!this.SendOption())
                {
                    para.Result = false;
                    return;
                }

                para.Result = this.SendEnable(true);
                if (para.Result)
                {
                    m_pCollector = para.collector;
                }
            }
            else
            {
                // Outside bus mode no packets go out, and starting only changes local state.
                this.IsMonitoring = true;
                m_pCollector = para.collector;
                para.Result = true;
            }

        }


        #endregion

        public int GetLastData(int axis, MONITOR_SLOT slot)
        {
            if (axis < 0 || axis >= owner.NumofAxis)
            {
                throw new ArgumentException("数据采集配置错误：轴 = " + axis);
            }

            // slot is used directly as the row of monData, without the offset of 2 that SetOption
            // applies.
            if (!Enum.IsDefined(typeof(MONITOR_SLOT), slot))
            {
                throw new ArgumentException("数据采集配置错误：类型 = " + slot);
            }

            return monData[(int)slot][axis];
        }
    };

    /// <summary>
    /// Carries arguments into a callback run through Send, and carries its Result or StepException
    /// back out.
    /// </summary>
    class MonParam
    {
        public int Axis { get; set; }

        public bool Result { get; set; }

        public MONITOR_SLOT Slot { get; set; }

        public byte Option { get; set; }

        public ICollector collector { get; set; }

        public ApplicationException StepException { get; set; }
        public ArgumentException ArgException { get; set; }
    }
}
