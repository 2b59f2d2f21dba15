/*
 * Sends PWM configuration, on-light mode and PWM output connection packets to the controller
 * through WriteAppInfo. Each packet is built in a callback that Send runs synchronously on the app
 * thread. Small parameter classes carry the input in and Result out across that call. Dispatch
 * picks up the on-light mode the controller reports back.
 */
using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// 激光控制器PWM设置
    /// </summary>
    public class PWM : IControllerApp
    {
        private Controller owner;

        public PWM(Controller owner)
        {
            this.owner = owner;
            AppName = "PWM";
        }
        /// <summary>
        /// PWM配置
        /// </summary>
        /// <param name="config"></param>
        public bool Set(PWMConfig config)
        {
            PWMPara para = new PWMPara();
            para.Config = config;
            para.Result = true;
            // Send returns only after SetCallback has run, so para.Result already holds the
            // outcome of the write when it is read.
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallback, para);
            return para.Result;
        }

        private unsafe void SetCallback(object obj)
        {
            PWMPara para = obj as PWMPara;

            byte[] pkg = new byte[8];

            fixed (byte* pData = pkg)
            {
                // Eight bytes: total length, a two-byte packet id, Enable, then DutyCycle and
                // Frequency as 16-bit values in machine byte order.
                pData[0] = 0x08;
                pData[1] = 0x16;
                pData[2] = 0x00;
                pData[3] = para.Config.Enable;
                *(ushort*)(pData + 4) = para.Config.DutyCycle;
                *(ushort*)(pData + 4 + 2) = para.Config.Frequency;
            }

            if (!owner.WriteAppInfo(pkg))
            {
                para.Result = false;
            }
        }

        /// <summary>
        /// 配置光源OnLight信号模式
        /// </summary>
        /// <param name="onLightMode"></param>
        public bool SetOnLightMode(int onLightMode)
        {
            PWMOnLightMode para = new PWMOnLightMode();
            para.OnLightMode = onLightMode;
            para.Result = true;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetOnLightModeCallback, para);
            return para.Result;
        }

        private unsafe void SetOnLightModeCallback(object obj)
        {
            PWMOnLightMode para = obj as PWMOnLightMode;

            byte[] pkg = new byte[4];

            fixed (byte* pData = pkg)
            {
                // On a little-endian machine bytes 1 and 2 read as the UInt16 0x0801, the same id
                // Dispatch matches when the mode comes back. Only the low byte of OnLightMode is
                // sent.
                pData[0] = 4;
                pData[1] = 1;
                pData[2] = 8;
                // Result starts true and is cleared below if the write fails.
                pData[3] = (byte)para.OnLightMode;
            }

            if (!owner.WriteAppInfo(pkg))
            {
                para.Result = false;
            }
        }

        /// <summary>
        /// PWM输出连接配置
        /// </summary>
        /// <param name="config"></param>
        public bool PwmEnable(PWMEnable config)
        {
            PWMEnablePara para = new PWMEnablePara();
            para.Config = config;
            // Unlike Set and SetOnLightMode, Result starts false. It becomes true only when
            // WriteAppInfo succeeds.
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(PwmEnableCallback, para);
            return para.Result;
        }

        public unsafe void PwmEnableCallback(object obj)
        {
            PWMEnablePara para = obj as PWMEnablePara;

            byte[] pkg = new byte[31];

            fixed (byte* pData = pkg)
            {
                // Fixed 31-byte layout: length 31, id 8 as a 16-bit value, Switch, ByteID, Mask,
                // then up to 25 Data bytes. Unused trailing bytes stay zero.
                pData[0] = (byte)pkg.Length;
                *(short*)(pData + 1) = 8;
                pData[3] = para.Config.Switch;
                pData[4] = para.Config.ByteID;
                pData[5] = para.Config.Mask;

                if (para.Config.Data != null)
                {
                    // Data longer than 25 bytes returns false without sending anything.
                    if (para.Config.Data.Length > pkg.Length - 6)
                    {
                        para.Result = false;
                        return;
                    }
                    for (int i = 0; i < para.Config.Data.Length; i++)
                    {
                        (pData + 6)[i] = para.Config.Data[i];
                    }
                }
            }

            para.Result = owner.WriteAppInfo(pkg);
        }

        public void Update()
        {
        }

        public unsafe bool Dispatch(byte[] package)
        {
            fixed (byte* pData = package)
            {
                var IONum = *(UInt16*)(pData + 1);
                // Any other id returns false and leaves OnLightMode unchanged.
                if (IONum == 0x0801)
                {
                    OnLightMode = pData[3];
                    return true;
                }               
                return false;
            }
        }

        public string AppName { get; private set; }

        /// <summary>
        /// 光源输出模式 1：正脉冲 2：负电平 3：负脉冲
        /// </summary>
        public int OnLightMode { get; private set; }
    }

    class PWMEnablePara
    {
        public PWMEnable Config { get; set; }

        public bool Result { get; set; }
    }

    class PWMPara
    {
        public PWMConfig Config { get; set; }

        public bool Result { get; set; }
    }

    class PWMOnLightMode
    {
        public int OnLightMode { get; set; }

        public bool Result { get; set; }
    }
}
