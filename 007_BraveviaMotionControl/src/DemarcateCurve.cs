/*
 * Controller app that sends calibration-curve packets and tracks two enable flags.
 * DemarcateCurveSet and both Set overloads pack their arguments into a parameter object and run a
 * packet-building callback through the application SynchronizationContext with Send. Send blocks
 * until the callback has stored its WriteAppInfo result, so that result can be returned. Outgoing
 * packets share one frame: byte 0 holds the total length and bytes 1–2 the command or type bytes.
 * The enables array changes only when Dispatch receives a reply; the Enables indexer reads it and
 * sends enable commands without touching it.
 */
using System;using System.Runtime.InteropServices;
using System.Threading;

namespace Bravevia.MotionControl
{

    public class DemarcateCurve : IControllerApp
    {
        private const int MAX_FOLLOW_COUNT = 2;
        private Controller owner;

        /// <summary>
        /// Enable flags for the two channels as last reported by the device; index 0 is also what
        /// the Enable property returns.
        /// </summary>
        readonly bool[] enables = new bool[MAX_FOLLOW_COUNT];
        public DemarcateCurve(Controller owner)
        {
            this.owner = owner;
            this.AppName = "DemarcateCurve";
            // The indexer is backed by GetIsEnable and SetIsEnable, so reading Enables[i] is local
            // and writing it sends a packet.
            Enables = new ArrayData<bool>(MAX_FOLLOW_COUNT, GetIsEnable, SetIsEnable);
        }

        public string AppName
        {
            get;
            private set;
        }


        public void Update()
        {
        }

        public ArrayData<bool> Enables
        {
            get;
            set;
        }

        public bool Dispatch(byte[] package)
        {

            unsafe
            {
                fixed (byte* fixBuffer = package)
                {
                    // The type comes from byte 2 when that byte is non-zero, else from byte 1. A
                    // reply with byte 2 = 0x02 and byte 1 = 1 or 3 updates channel 0 or 1, the
                    // same byte-1 values UpdateIsEnable sends for index 0 and 1.
                    byte type1 = fixBuffer[1];
                    byte type2 = fixBuffer[2];
                    byte type = (type2 == 0x00 ? type1 : type2);
                    if (type == 0x02)
                    {
                        if (type1 == 1)
                        {
                            enables[0] = fixBuffer[3] > 0;
                        }
                        else if (type1 == 3)
                        {
                            enables[1] = fixBuffer[3] > 0;
                        }
                        else
                        {
                            // Returns false for other byte-1 values even though the type matched.
                            return false;
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
        
        public bool DemarcateCurveSet(DemarcateCurveConfig config)
        {
            DemarcateCurvePara para = new DemarcateCurvePara();
            para.Config = config;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(DemarcateCurveSetCallback), para);
            return para.Result;
        }

        unsafe void DemarcateCurveSetCallback(object obj)
        {
            DemarcateCurvePara config = (DemarcateCurvePara)obj;
            // Layout: length at 0, command at 1–2, ID at 3–6, StepValue at 7–8, Count at 9, then
            // the Cap bytes from 10; for example a 4-byte Cap makes a 14-byte packet whose first
            // byte is 14.
            byte[] buffer = new byte[config.Config.Cap.Length + 10];
            fixed (byte* pInfo = buffer)
            {
                *pInfo = (byte)buffer.Length;
                *((UInt16*)(pInfo + 1)) = (UInt16)CommandType.DemarcateCurveSet;
                *((UInt32*)(pInfo + 3)) = config.Config.ID;
                *((UInt16*)(pInfo + 7)) = config.Config.StepValue;
                *(pInfo + 9) = config.Config.Count;
                for (int i = 0; i < config.Config.Cap.Length; i++)
                {
                    *(pInfo + 10 + i) = config.Config.Cap[i];
                }
            }
            config.Result = owner.WriteAppInfo(buffer);
        }

        public bool Set(byte[] config)
        {
            // An empty config is refused; the callback would otherwise send a header-only 3-byte
            // packet.
            if (config.Length == 0)
            {
                throw new ArgumentException("标定曲线失败，config长度小于0！");
            }
            DemarcateCurveSetPara para = new DemarcateCurveSetPara();
            para.SetConfig = config;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(SetCallback), para);
            return para.Result;
        }

        unsafe void SetCallback(object obj)
        {
            DemarcateCurveSetPara para = (DemarcateCurveSetPara)obj;
            // Three header bytes precede the raw config, so a 5-byte config gives an 8-byte packet
            // with 8 in byte 0.
            byte[] buffer = new byte[para.SetConfig.Length + 3];
            buffer[0] = (byte)buffer.Length;
            fixed (byte* pInfo = buffer)
            {
                *((UInt16*)(pInfo + 1)) = (UInt16)CommandType.DemarcateCurveSet;
                for (int i = 0; i < para.SetConfig.Length; i++)
                {
                    *(pInfo + 3 + i) = para.SetConfig[i];
                }
            }
            para.Result = owner.WriteAppInfo(buffer);
        }

        public bool Set(byte[] config, byte index)
        {
            if (config.Length == 0)
            {
                throw new ArgumentException("标定曲线失败，config长度小于0！");
            }
            DemarcateCurveSetPara para = new DemarcateCurveSetPara();
            para.SetConfig = config;
            para.Result = false;
            para.Index = index;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(SetsCallback), para);
            return para.Result;
        }

        unsafe void SetsCallback(object obj)
        {
            DemarcateCurveSetPara para = (DemarcateCurveSetPara)obj;
            // Here bytes 1 and 2 are written separately: byte 1 = 2 × Index + 2 and byte 2 = 0x02,
            // so index 0 gives 2 and index 1 gives 4.
            byte[] buffer = new byte[para.SetConfig.Length + 3];
            buffer[0] = (byte)buffer.Length;
            fixed (byte* pInfo = buffer)
            {
                *(pInfo + 1) = (byte)(2 * para.Index + 2);
                *(pInfo + 2) = (byte)0x02;
                for (int i = 0; i < para.SetConfig.Length; i++)
                {
                    *(pInfo + 3 + i) = para.SetConfig[i];
                }
            }
            para.Result = owner.WriteAppInfo(buffer);
        }

        public bool Enable
        {
            get
            {
                return enables[0];
            }

            set
            {
                // The setter sends the command but leaves enables untouched, so the getter keeps
                // its old value until Dispatch records a reply.
                DemarcateCurveSetPara para = new DemarcateCurveSetPara();
                para.Enable = value;
                owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(UpdateEnable), para);
            }
        }

        unsafe void UpdateEnable(object obj)
        {
            DemarcateCurveSetPara para = (DemarcateCurveSetPara)obj;
            // Four bytes: length, a two-byte DemarcateCurveEnable command, then 1 or 0 for the
            // flag.
            byte[] info = new byte[4];
            info[0] = (byte)info.Length;
            fixed (byte* pInfo = info)
            {
                *((UInt16*)(pInfo + 1)) = (UInt16)CommandType.DemarcateCurveEnable;
                *(pInfo + 3) = (para.Enable ? (byte)1 : (byte)0);
            }
            para.Result = owner.WriteAppInfo(info);
        }

        bool GetIsEnable(byte index)
        {
            // No bounds check here; ArrayData has already limited index to below MAX_FOLLOW_COUNT.
            return enables[index];
        }

        bool SetIsEnable(byte index, bool value)
        {
            // A write equal to the last reported value sends nothing and returns false; otherwise
            // true is returned once the callback has run, so the return tells whether a packet was
            // attempted, not whether WriteAppInfo succeeded.
            if (value == enables[index])
            {
                return false;
            }
            DemarcateCurveSetPara para = new DemarcateCurveSetPara();
            para.Enable = value;
            para.Index = index;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(UpdateIsEnable), para);
            return true;
        }

        unsafe void UpdateIsEnable(object obj)
        {
            DemarcateCurveSetPara para = (DemarcateCurveSetPara)obj;
            // byte 1 = 2 × Index + 1 (1 for index 0, 3 for index 1) and byte 2 = 0x02, the pair
            // Dispatch reads back into enables.
            byte[] info = new byte[4];
            info[0] = (byte)info.Length;
            fixed (byte* pInfo = info)
            {
                *(pInfo + 1) = (byte)(2 * para.Index + 1);
                *(pInfo + 2) = (byte)0x02;
                *(pInfo + 3) = (para.Enable ? (byte)1 : (byte)0);
            }
            para.Result = owner.WriteAppInfo(info);
        }


    }

    /// <summary>
    /// Carries the config into DemarcateCurveSetCallback and its Result back to DemarcateCurveSet.
    /// </summary>
    public class DemarcateCurvePara
    {
        /// <summary>
        /// 设置的参数。
        /// </summary>
        public DemarcateCurveConfig Config
        {
            get;
            set;
        }

        /// <summary>
        /// 标定曲线使能。
        /// </summary>
        public bool Enable
        {
            get;
            set;
        }

        /// <summary>
        /// 返回结果。
        /// </summary>
        public bool Result
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Shared carrier for the byte-array Set overloads and the enable updates; each caller fills
    /// only the fields its callback reads.
    /// </summary>
    class DemarcateCurveSetPara
    {
        /// <summary>
        /// 设置的参数。
        /// </summary>
        public byte[] SetConfig
        {
            get;
            set;
        }

        /// <summary>
        /// 标定曲线使能。
        /// </summary>
        public bool Enable
        {
            get;
            set;
        }

        /// <summary>
        /// 索引。分时轴号。
        /// </summary>
        public byte Index
        {
            get;
            set;
        }

        /// <summary>
        /// 返回结果。
        /// </summary>
        public bool Result
        {
            get;
            set;
        }
    }
}
