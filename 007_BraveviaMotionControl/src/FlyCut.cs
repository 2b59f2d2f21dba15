/*
 * Controller app for a fly-cut command set that writes 4-byte command packets and a 31-byte PWM
 * switch packet, and caches one data byte returned by the device. A SetData command moves Status
 * to Reading and clears hasGotData. Dispatch then stores the reply byte, sets hasGotData and
 * returns Status to Idle, after which Get hands out the cached byte. Set, PWMControllSwitch and
 * Get run their callbacks through the application SynchronizationContext with Send, so each
 * returns after its callback has finished.
 */
using System;
using System.Threading;

namespace Bravevia.MotionControl
{
    public class EXFlyCut : IControllerApp
    {

        public EXFlyCut(Controller owner)
        {
            this.owner = owner;
            this.AppName = "EXFlyCut";
            hasGotData = false;
            this.Status = DataStatus.Idle;
        }

        public string AppName
        {
            get;
            private set;
        }


        public DataStatus Status
        {
            get;
            private set;
        }


        public void Update()
        {
        }

        public bool Dispatch(byte[] package)
        {
            unsafe
            {
                fixed (byte* fixBuffer = package)
                {
                    // The type is taken from byte 2 when it is non-zero, otherwise from byte 1.
                    byte type1 = fixBuffer[1];
                    byte type2 = fixBuffer[2];
                    byte type = (type2 == 0x00 ? type1 : type2);
                    // Only replies whose resolved type is EX3210FlyCut and whose byte 1 is GetData
                    // are taken; byte 3 is the data value.
                    if (type == (byte)CommandType.EX3210FlyCut)
                    {
                        if (type1 == (byte)CommandID.GetData)
                        {
                            cacheDataNum = fixBuffer[3];
                            Status = DataStatus.Idle;
                            hasGotData = true;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 输出端口设置。
        /// </summary>
        /// <param name="commandID">命令编号</param>
        /// <param name="data">数据字节</param>
        /// <returns></returns>
        public bool Set(CommandID commandID, byte data)
        {
            OutputSetPara para = new OutputSetPara();
            para.Pnn = commandID;
            para.Data = data;
            para.Result = false;
            // Send blocks until SetCallback has filled para.Result, so the returned value reflects
            // this call's write or refusal.
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(SetCallback), para);
            return para.Result;
        }

        unsafe private void SetCallback(object obj)
        {
            OutputSetPara para = (OutputSetPara)obj;
            byte[] buffer = new byte[4];
            // While a SetData is outstanding (Reading), another SetData is refused without
            // sending; other command IDs are sent regardless of Status.
            if (para.Pnn == CommandID.SetData)
            {
                if (this.Status == DataStatus.Reading)
                {
                    para.Result = false;
                    return;
                }
                else
                {
                    this.Status = DataStatus.Reading;
                    hasGotData = false;
                }
            }
            // Packet: length 4 at byte 0, the command ID at byte 1, the EX3210FlyCut type at byte
            // 2 and the data byte at 3.
            fixed (byte* pInfo = buffer)
            {
                *pInfo = (byte)buffer.Length;
                *(pInfo + 1) = (byte)para.Pnn;
                *(pInfo + 2) = (byte)CommandType.EX3210FlyCut;
                *(pInfo + 3) = para.Data;
            }
            para.Result = owner.WriteAppInfo(buffer);
            // A failed SetData write resets Status to Idle, so the failed send does not leave
            // later SetData calls refused.
            if (!para.Result && para.Pnn == CommandID.SetData)
            {
                this.Status = DataStatus.Idle;
            }
        }

        /// <summary>
        /// PWM分时复用开关设置
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public bool PWMControllSwitch(EX30FlyCutControllSwitchConfig config)
        {
            ControllSwitchPara para = new ControllSwitchPara();
            para.Config = config;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(PWMControllSwitchCallback), para);
            return para.Result;
        }

        public unsafe void PWMControllSwitchCallback(object obj)
        {
            ControllSwitchPara para = (ControllSwitchPara)obj;
            // Fixed 31-byte packet: length, two-byte command, Switch, ByteID and Mask at 3–5, and
            // Data from byte 6. Unused tail bytes stay zero, and a null Data sends only the header
            // fields.
            byte[] buffer = new byte[0x1f];
            fixed (byte* pInfo = buffer)
            {
                *pInfo = (byte)buffer.Length;
                *((UInt16*)(pInfo + 1)) = (UInt16)CommandType.EX30PWMControllSwitch;
                *(pInfo + 3) = para.Config.Switch;
                *(pInfo + 4) = para.Config.ByteID;
                *(pInfo + 5) = para.Config.Mask;
                if (para.Config.Data != null)
                {
                    // Data longer than 25 bytes would write past the 31-byte buffer, so it is
                    // refused.
                    if (para.Config.Data.Length > buffer.Length - 6)
                    {
                        para.Result = false;
                        return;
                    }
                    for (int i = 0; i < para.Config.Data.Length; i++)
                    {
                        *(pInfo + 6 + i) = para.Config.Data[i];
                    }
                }             
            }
            para.Result = owner.WriteAppInfo(buffer);
        }

        /// <summary>
        /// Set by Dispatch on a reply and cleared when SetData is sent; Get succeeds only while it
        /// is true.
        /// </summary>
        private bool hasGotData;
        /// <summary>
        /// 读取输出结果。
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Get(out byte data)
        {
            OutputSetPara para = new OutputSetPara();
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(GetCallback), para);
            data = para.Data;
            return para.Result;
        }

        private void GetCallback(object obj)
        {
            OutputSetPara para = (OutputSetPara)obj;
            // The flag is not cleared on read, so repeated Get calls return the same cached byte
            // until the next SetData.
            if (hasGotData)
            {
                para.Data = cacheDataNum;
                para.Result = true;
                return;
            }
            else
            {
                para.Result = false;
            }
        }

        /// <summary>
        /// 缓存的数据。
        /// </summary>
        private byte cacheDataNum { get; set; }

        //对象
        private Controller owner;

        /// <summary>
        /// Read-only view of the cached byte; unlike Get it does not check whether a reply has
        /// arrived, so it may hold the previous value.
        /// </summary>
        public byte CacheDataNum
        {
            get
            {
                return cacheDataNum;
            }

            private set { }
        }
    }

    /// <summary>
    /// 输出设置参数类。
    /// </summary>
    class OutputSetPara
    {
        /// <summary>
        /// 命令号
        /// </summary>
        public CommandID Pnn
        {
            get;
            set;
        }
        /// <summary>
        /// 数据值
        /// </summary>
        public byte Data
        {
            get;
            set;
        }
        /// <summary>
        /// 结果值。
        /// </summary>
        public Boolean Result
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Carries the switch config into PWMControllSwitchCallback and its Result back.
    /// </summary>
    class ControllSwitchPara
    {
        /// <summary>
        /// PWM控制开关配置。
        /// </summary>
        public EX30FlyCutControllSwitchConfig Config
        {
            get;
            set;
        }
        /// <summary>
        /// 结果值。
        /// </summary> 
        public Boolean Result
        {
            get;
            set;
        }
    }
}
