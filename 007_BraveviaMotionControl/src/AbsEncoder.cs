/*
 * Reads absolute-encoder data (status, turn count and in-turn position) for a chosen set of axes
 * through a state machine. Set switches off the servo enable of each masked axis and starts
 * watching its hardware port. Update, driven by elapsed time, waits for the servos to drop, sends
 * a request packet and gives up if no reply comes. Dispatch stores the reply and releases the
 * servo line. Public calls run their callbacks on the application thread with
 * SynchronizationContext.Send, which blocks until done, and results come back in an
 * AbsEncoderParemeters object; callers poll GetReadAbsState and then read each axis with Get.
 */
using System;
using System.Threading;

namespace Bravevia.MotionControl
{
    public class AbsEncoder : IControllerApp   //有一个绝对值编码器的属性   用来存放圈数以及轴位置和状态
    {
        #region 配置
        /// <summary>
        /// Size of the outgoing request: one length byte followed by a two-byte selector written at
        /// offset 1.
        /// </summary>
        private const Int32 PACKAGE_TUNNEL_LENGTH = 3; //包长度+通道+(null数据)
        /// <summary>
        /// Replies carry their per-axis records from this offset. Each record is 7 bytes: a status
        /// byte, a UInt16 turn count at +1 and a UInt32 position at +3.
        /// </summary>
        private const Int32 DATA_OFFSET = 3;
        #endregion

        //存放各轴返回的Abs数据（圈数+当前脉冲数+轴状态），外界可以通过Get(axisIndex)获得信息
        private AbsData[] AxisAbsDatas;

        /// <summary>
        /// Records, per axis, whether the servo-on hardware port must still be checked; Dispatch
        /// clears EnableMonitor once data for that axis arrives.
        /// </summary>
        struct PortMonitor
        {
            public Boolean EnableMonitor;
            public BitPort Port;
        }
        PortMonitor[] SVPortMonitor;

        private string appName;
        private Controller owner;
        private Int32 axisMask;

        //Abs数据包发送以及接收的时间
        private uint startTime;
        //Abs 数据包发送超时
        private Boolean timeOut;

        /// <summary>
        /// True when the ABS_SET check found a monitored servo port still high; GetReadAbsState
        /// then reports READ_ABS_INVALID instead of success.
        /// </summary>
        private Boolean svOFF;
        //SV_ON 延时
        private const int DELAY_OF_SV_ON = 500;
        //SV_OFF 延时 确保伺服断电 300 足够
        private const int DELAY_OF_SV_OFF = 300;
        //Abs数据包接收等待时间。
        private const int DELAY_OF_WARTING = 3000;

        /// <summary>
        /// ABS_INVALID is the state before any Set. SetCallback accepts it like ABS_NONE, while Get
        /// and GetReadAbsState treat it as busy because it is not ABS_NONE.
        /// </summary>
        private enum ABS_STATE
        {
            ABS_INVALID,
            ABS_NONE,
            ABS_SV_OFF,
            ABS_SET,
            ABS_GET,
            ABS_SV_EXTERNAL_CONTROLL,
        }

        private ABS_STATE step;

        /// <summary>
        /// Tick counts are kept as uint so nowTime - startTime stays correct across wraparound:
        /// with startTime 0xFFFFFF00 and nowTime 0x100 the difference is 0x200, i.e. 512 ms.
        /// </summary>
        static uint GetTickCount()
        {
            return (uint)Environment.TickCount;
        }


        //构造函数
        public AbsEncoder(Controller controller)        
        {
            owner = controller;
            appName = "AbsEncoder";
            AxisAbsDatas = new AbsData[controller.NumofAxis];
            SVPortMonitor = new PortMonitor[controller.NumofAxis];
            startTime = 0;
            step = ABS_STATE.ABS_INVALID;
            timeOut = false;
        }

        /// <summary>
        /// Advances the state machine by elapsed time. ABS_SV_OFF moves to ABS_SET after 300 ms,
        /// ABS_GET gives up after 3000 ms and ABS_SV_EXTERNAL_CONTROLL returns to ABS_NONE after
        /// 500 ms. The normal exit from ABS_GET happens in Dispatch, not here.
        /// </summary>
        public unsafe void Update()
        {
            uint nowTime = GetTickCount();
            switch (step)
            {
                case ABS_STATE.ABS_NONE:
                    {
                        break;
                    }
                case ABS_STATE.ABS_SV_OFF:
                    {
                        /* 等待伺服的断电过程 断电完成之后发送Abs数据包 */
                        if (nowTime - startTime > DELAY_OF_SV_OFF)
                        {
                            step = ABS_STATE.ABS_SET;
                        }
                        break;
                    }
                case ABS_STATE.ABS_GET:
                    {
                        // No reply arrived within the wait. timeOut makes GetReadAbsState report
                        // READ_ABS_TIMEOUT until the next Set clears it.
                        if (nowTime - startTime > DELAY_OF_WARTING)//超时 
                        {
                            step = ABS_STATE.ABS_NONE;
                            timeOut = true;
                        }
                        
                        break;
                    }

                case ABS_STATE.ABS_SV_EXTERNAL_CONTROLL:
                    {
                        if (nowTime - startTime > DELAY_OF_SV_ON)
                        {
                            step = ABS_STATE.ABS_NONE;
                        }
                        break;
                    }
                // Sends the read request once the servo-off delay has passed, or aborts if a servo
                // is still on.
                case ABS_STATE.ABS_SET:
                    {
                        byte[] buffer;
                        int axisIndex = 0;
                        int count = 0;
                        //检测是否所有需要复归的轴的伺服都关闭
                        for (int i = 0; i < owner.NumofAxis; i++)
                        {
                            // Any monitored port still high aborts the read for all axes, and the
                            // request is not sent.
                            if ((SVPortMonitor[i].EnableMonitor) && SVPortMonitor[i].Port.GetHardwareValue())
                            {
                                //检测到需要复归的轴的伺服还未断开，认为伺服未断开
                                svOFF = true;
                                //伺服未断开的情况下，检测任务认为Abs动作失败。
                                step = ABS_STATE.ABS_NONE;   
                                return;
                            }

                            // Only bits below NumofAxis are examined. That covers the whole mask
                            // because Set rejects masks above (1 << NumofAxis) - 1.
                            if (((axisMask >> i) & 0x01) == 1)
                            {
                                axisIndex = i;
                                ++count;
                            }
                        }

                        //伺服成功断开
                        svOFF = false;


                        // Selector: exactly one axis gives 0x1000 | index, and any other count
                        // asks for all axes with 0x10. Mask 0b0100 gives 0x1002; mask 0b0101 gives
                        // 0x0010.
                        UInt16 para = (count == 1 ? (UInt16)(0x1000 | axisIndex) : (UInt16)0x10);

                        //构建Abs数据包
                        buffer = new byte[PACKAGE_TUNNEL_LENGTH];//数据包长度
                        // The selector is stored through a pointer, so it is in the machine's
                        // native byte order.
                        fixed (byte* p1 = buffer)
                        {
                            *p1 = PACKAGE_TUNNEL_LENGTH;
                            *((UInt16*)(p1 + 1)) = para;

                        }
                        //向控制器发送数据包
                        if (!owner.WriteAppInfo(buffer))
                        {
                            // A failed write leaves the state at ABS_SET, so the next Update
                            // re-checks the ports and tries again.
                            break;
                        }
                        step = ABS_STATE.ABS_GET;
                        startTime = GetTickCount();
                        break;

                    }
            }
        }

        /// <summary>
        /// Sets the emulation state of the port named Axis&lt;n&gt;_On_Obj. EMULATE_OFF holds the
        /// servo off and EMULATE_NULL releases the port.
        /// </summary>
        private void SetSV(int axisIndex, Controller.EMULATE_STATE emulate)
        {
            owner.SetPortEmulate("Axis" + axisIndex.ToString() + "_On_Obj", emulate);
        }

        /// <summary>
        /// Valid masks are nonzero with no bit at or above NumofAxis; for 4 axes that is 1..15.
        /// Exceptions recorded on the application thread come back in StepException and are
        /// rethrown here.
        /// </summary>
        public void Set(Int32 axisMask)
        {
            if (axisMask <= 0 || axisMask > ((1 << owner.NumofAxis) - 1))
            {
                throw new ArgumentException("锁存axisMask设置错误！"); //参数错误
            }
            AbsEncoderParemeters para = new AbsEncoderParemeters();
            para.StepException = null;
            para.AxisMask = axisMask;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(SetCallback), para);
            if (para.StepException != null)
            {
                throw para.StepException;
            }
        }


        private void SetCallback(Object obj)
        {
            AbsEncoderParemeters para = (AbsEncoderParemeters)obj;

            //状态必须为ABS_NONE
            if (step != ABS_STATE.ABS_NONE && step != ABS_STATE.ABS_INVALID)
            {
                para.StepException = new ApplicationException("Abs_Set失败，当前状态正忙！");
                return;
            }

            //将纯粹的AxisMask付给siteclass 再将SV置零
            axisMask = para.AxisMask;

            try
            {
                //关闭伺服使能
                for (int i = 0; i < 32; i++) 
                {
                    if (((axisMask >> i) & 0x01) == 1)
                    {
                        SetSV(i, Controller.EMULATE_STATE.EMULATE_OFF);
                        // Watches the hardware port Axis<n>_On so ABS_SET can confirm the servo
                        // really dropped.
                        SVPortMonitor[i].Port = owner.GetBitPort("Axis" + i.ToString() + "_On");
                        SVPortMonitor[i].EnableMonitor = true;
                    }
                }
            }
            catch (Exception exp)
            {
                para.StepException = new ApplicationException("关闭伺服使能失败," + exp.Message);
            }
            
            
            // Starting a read clears an earlier timeout and restarts the clock for the 300 ms
            // servo-off wait.
            timeOut = false;
            step = ABS_STATE.ABS_SV_OFF;
            startTime = GetTickCount();
        }

        /// <summary>
        /// Returns READ_ABS_TIMEOUT first if the last request timed out. It returns
        /// READ_ABS_READING while the state is anything but ABS_NONE, and otherwise success or
        /// invalid depending on svOFF.
        /// </summary>
        public READ_ABS_STATE GetReadAbsState()
        {
            AbsEncoderParemeters para = new AbsEncoderParemeters();
            para.State = READ_ABS_STATE.READ_ABS_INVALID;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(GetReadAbsStateCallback), para);
            return para.State;
        }

        private void GetReadAbsStateCallback(Object state)
        {
            AbsEncoderParemeters para = (AbsEncoderParemeters)state;

            //超时确认。
            if (timeOut)
            {
                para.State = READ_ABS_STATE.READ_ABS_TIMEOUT;
                return;
            }

            if (step == ABS_STATE.ABS_NONE)
            {                
                if (svOFF)
                {
                    para.State = READ_ABS_STATE.READ_ABS_INVALID;
                    return;
                }
                else
                {
                    para.State = READ_ABS_STATE.READ_ABS_SUCCEED;
                    return;
                }
            }
            else
            {
                para.State = READ_ABS_STATE.READ_ABS_READING;
                return;
            }
        }

        /// <summary>
        /// Returns false and leaves data at its default while a read is in progress. In ABS_NONE it
        /// returns true with whatever was last stored for the axis, including after a timeout or an
        /// abort.
        /// </summary>
        public Boolean Get(int axisIndex, out AbsData data)
        {
            AbsEncoderParemeters para = new AbsEncoderParemeters();
            para.AxisIndex = axisIndex;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(GetCallback), para);
            data = para.Data;
            return para.Result;
        }

        private void GetCallback(Object state)
        {
            AbsEncoderParemeters para = (AbsEncoderParemeters)state;

            if (step != ABS_STATE.ABS_NONE)
            {
                para.Result = false;
            }
            else
            {
                para.Data = AxisAbsDatas[para.AxisIndex];
                para.Result = true;
            }
        }

        /// <summary>
        /// Accepts a reply only while waiting in ABS_GET. The UInt16 at offset 1 selects the form:
        /// exactly 0x10 is a full reply for NumofAxis axes, and a high byte of 0x10 is a
        /// single-axis reply whose low byte is the axis index.
        /// </summary>
        public unsafe Boolean Dispatch(Byte[] package)
        {
            if (step != ABS_STATE.ABS_GET)
            {
                return false;
            }

            if (package == null || package.Length < DATA_OFFSET)
            {
                return false;
            }

            fixed (byte* p = package)
            {
                UInt16 type = *((UInt16*)(p + 1));
                Byte type1 = (Byte)((type & 0xFF00) >> 8);
                Byte type2 = (Byte)(type & 0x00FF);

                if (type == 0x10)
                {
                    int count = owner.NumofAxis;
                    // A full reply needs 3 + 7 * NumofAxis bytes; 4 axes need 31.
                    if (count > AxisAbsDatas.Length || package.Length < DATA_OFFSET + count * 7)
                    {
                        return false;
                    }
                    for (int i = 0; i < count; ++i)
                    {

                        // Record i starts at 3 + i * 7: status, then the turn count at +1, then
                        // the position at +3.
                        AxisAbsDatas[i].Status = *((Byte*)(p + 3 + i * 7));
                        AxisAbsDatas[i].CycleNum = *((UInt16*)(p + 3 + 1 + i * 7));
                        AxisAbsDatas[i].NonCycle = *((UInt32*)(p + 3 + 3 + i * 7));
                        //关闭对伺服Port的检测。
                        SVPortMonitor[i].EnableMonitor = false;
                        //设置伺服外部控制。
                        SetSV(i, Controller.EMULATE_STATE.EMULATE_NULL);   //伺服电路板上电
                    }
                    // The servo line is now released, and the 500 ms wait in
                    // ABS_SV_EXTERNAL_CONTROLL must pass before Get and GetReadAbsState see
                    // ABS_NONE.
                    step = ABS_STATE.ABS_SV_EXTERNAL_CONTROLL;
                    startTime = GetTickCount();
                    return true;
                }
                else if (type1 == 0x10)
                {
                    // type2 is the axis index from the reply. It must fit both arrays, and the
                    // packet must hold one 7-byte record.
                    if (type2 >= AxisAbsDatas.Length || type2 >= SVPortMonitor.Length || package.Length < DATA_OFFSET + 7)
                    {
                        return false;
                    }
                    AxisAbsDatas[type2].Status = *((Byte*)(p + 3));
                    AxisAbsDatas[type2].CycleNum = *((UInt16*)(p + 3 + 1));
                    AxisAbsDatas[type2].NonCycle = *((UInt32*)(p + 3 + 3));
                    //关闭对伺服Port的检测。
                    SVPortMonitor[type2].EnableMonitor = false;
                    SetSV(type2, Controller.EMULATE_STATE.EMULATE_NULL);
                    step = ABS_STATE.ABS_SV_EXTERNAL_CONTROLL;
                    startTime = GetTickCount();
                    return true;
                }
                else  
                {
                    return false;                   
                }    
            }
            
        }

        public string AppName
        {
            get { return appName; }
        }
    }

    class AbsEncoderParemeters
    {
        public READ_ABS_STATE State { get; set; }
        public Boolean Result { get; set; }
        public Int32 AxisMask { get; set; }
        public Int32 AxisIndex { get; set; }
        public AbsData Data { get; set; }
        public ApplicationException StepException { get; set; }
    }
}
