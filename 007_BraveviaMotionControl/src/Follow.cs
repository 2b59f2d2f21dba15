/*
 * Controller app for follow control that sends parameter packets and runs a request/reply exchange
 * for the zero-encoder enable of up to two channels. ZeroEncoderSet and GetZeroEncoderEnable use
 * the single State and channel 0; the V2 pair uses States and a channel index. A set marks the
 * channel Reading and clears its reply flag, and Dispatch later stores the reply byte and sets the
 * flag. The get fails until then, and on success returns the channel to Idle. The setters and
 * getters run their callbacks through the application SynchronizationContext with Send and return
 * the Result those callbacks stored.
 */
using System;
using System.Threading;

namespace Bravevia.MotionControl
{
    public class Follow : IControllerApp
    {
        /// <summary>
        /// Channel count; bounds the index in the V2 methods and in Dispatch.
        /// </summary>
        private const int MAX_FOLLOW_COUNT = 2;
        public byte[] GetConfig;
        private Controller owner;
        /// <summary>
        /// Highest index SingleParaSet accepts; the check is inclusive, so 0 to 39 pass.
        /// </summary>
        private const int c_nTotalPara = 39;
        public Follow(Controller owner)
        {
            this.owner = owner;
            this.AppName = "Follow";
            this.State = ReadZeroEncoderState.Idle;
            // The per-channel state and reply arrays are sized 2, matching MAX_FOLLOW_COUNT.
            this.States = new ReadZeroEncoderState[2];
            isZeroEncoderEnables = new bool[2];
            zeroEnables = new byte[2];
        }

        public string AppName
        {
            get;
            private set;
        }

        public ReadZeroEncoderState State
        {
            get;
            private set;
        }

        public ReadZeroEncoderState[] States
        {
            get;
            private set;
        }

        public void Update()
        {
        }

        /// <summary>
        /// 只读属性，判断零件编码器是否默认启动。
        /// </summary>
        private bool[] isZeroEncoderEnables { get; set; }
        /// <summary>
        /// 零件编码器的启动状态。
        /// </summary>
        private byte[] zeroEnables { get; set; }

        public bool Dispatch(byte[] package)
        {
            unsafe
            {
                fixed (byte* fixBuffer = package)
                {
                    byte type1 = fixBuffer[1];
                    byte type2 = fixBuffer[2];
                    // The type comes from byte 2 when it is non-zero, else from byte 1.
                    byte type = (type2 == 0x00 ? type1 : type2);
                    if (type == (byte)CommandType.Follow)
                    {
                        // The length byte tells the reply form: 4 bytes carry only the enable
                        // value at byte 3, for channel 0; 5 bytes also carry a channel at byte 4,
                        // which must be below MAX_FOLLOW_COUNT.
                        if (*fixBuffer == 4)
                        {
                            zeroEnables[0] = fixBuffer[3];
                            isZeroEncoderEnables[0] = true;
                        }else if (*fixBuffer == 5 && package.Length > 4 && fixBuffer[4] < MAX_FOLLOW_COUNT)
                        {
                            zeroEnables[fixBuffer[4]] = fixBuffer[3];
                            isZeroEncoderEnables[fixBuffer[4]] = true;
                        }
                        // Any packet of the Follow type is claimed, even one that matched neither
                        // form and changed nothing.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        public struct ZeroEncoderConfig
        {
            public byte Enable { get; set; }
            public UInt32 ZeroEncoder { get; set; }
        }

        public bool ZeroEncoderSet(byte enable, UInt32 zeroEncoder)
        {
            FollowPara para = new FollowPara();
            para.Result = false;
            para.Enable = enable;
            para.ZeroEncoder = zeroEncoder;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(ZeroEncoderSetCallback), para);
            return para.Result;
        }

        unsafe void ZeroEncoderSetCallback(object obj)
        {
            FollowPara para = (FollowPara)obj;
            // Only one zero-encoder request may be outstanding on the single State; a second call
            // before a reply has been read is refused without sending.
            if (this.State == ReadZeroEncoderState.Reading)
            {
                para.Result = false;
                return;
            }
            // Layout: length 8, Follow command at 1–2, enable at 3, zero-encoder value as UInt32
            // at 4–7.
            byte[] info = new byte[8];
            info[0] = (byte)info.Length;
            fixed(byte* pInfo = info)
            {
                *((UInt16*)(pInfo+1)) = (UInt16)CommandType.Follow;
                *(pInfo + 3) = para.Enable;
                *((UInt32*)(pInfo+4)) = para.ZeroEncoder;
            }
            para.Result = owner.WriteAppInfo(info);
            // A failed write leaves State unchanged, so a new attempt is allowed at once.
            if (!para.Result)
            {
                return;
            }
            // The state becomes Reading once the write succeeds. The next call is then refused
            // until GetZeroEncoderEnable reads a reply.
            State = ReadZeroEncoderState.Reading;
            // Clearing the channel-0 flag makes GetZeroEncoderEnable fail until Dispatch stores a
            // fresh reply, instead of returning an older one.
            isZeroEncoderEnables[0] = false;
        }

        public bool GetZeroEncoderEnable(out byte enable)
        {
            FollowPara para = new FollowPara();
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(GetZeroEnCoderEnableCallback), para);
            enable = para.Enable;
            return para.Result;
        }

        private void GetZeroEnCoderEnableCallback(object obj)
        {
            FollowPara config = (FollowPara)obj;
            // Channel 0's flag is shared with GetZeroEncoderEnableV2 for index 0, since both the
            // 4-byte reply and a 5-byte reply for channel 0 set it.
            if (!isZeroEncoderEnables[0])
            {
                config.Result = false;
                return;
            }
            // The flag stays set after reading, so repeat calls keep returning the same enable
            // byte until the next set clears it.
            config.Result = isZeroEncoderEnables[0];
            config.Enable = zeroEnables[0];
            State = ReadZeroEncoderState.Idle;
        }

        public bool ParaSetV2(byte[] config)
        {
            if (config.Length == 0)
            {
                throw new ArgumentException("参数设置失败，config长度小于0！");
            }
            FollowPara para = new FollowPara();
            para.Config = config;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(ParaSetV2Callback), para);
            return para.Result;
        }

        unsafe void ParaSetV2Callback(object obj)
        {
            FollowPara para = (FollowPara)obj;
            // Raw config behind a three-byte header with the sub_FollowParaSet command; an 8-byte
            // config gives an 11-byte packet.
            byte[] info = new byte[para.Config.Length + 3];
            info[0] = (byte)info.Length;
            fixed (byte* pInfo = info)
            {
                *((UInt16*)(pInfo + 1)) = (UInt16)CommandType.sub_FollowParaSet;
                for (int i = 0; i < para.Config.Length; i++)
                {
                    *(pInfo + 3+i) = para.Config[i];
                }
            }
            para.Result = owner.WriteAppInfo(info);
        }

        public bool AllParasSet(byte[] config)
        {
            if (config.Length == 0)
            {
                throw new ArgumentException("参数设置失败，config长度小于0！");
            }
            FollowPara para = new FollowPara();
            para.Config = config;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(AllParasSetCallback), para);
            return para.Result;
        }

        unsafe void AllParasSetCallback(object obj)
        {
            FollowPara para = (FollowPara)obj;
            // Same framing as ParaSetV2 but with the Follow_v1 command, which ParaSet also uses
            // for its fixed 13-field form.
            byte[] info = new byte[para.Config.Length + 3];
            info[0] = (byte)info.Length;
            fixed (byte* pInfo = info)
            {
                *((UInt16*)(pInfo + 1)) = (UInt16)CommandType.Follow_v1;
                for (int i = 0; i < para.Config.Length; i++)
                {
                    *(pInfo + 3 + i) = para.Config[i];
                }
            }
            para.Result = owner.WriteAppInfo(info);
        }

        public bool SingleParaSet(byte index,Int16 data)
        {
            if (index < 0||index>c_nTotalPara)
            {
                throw new ArgumentException("单个参数设置失败，config长度小于0！");
            }
            FollowPara para = new FollowPara();
            para.Index = index;
            para.Para = data;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(SingleParaSetCallback), para);
            return para.Result;
        }

        unsafe void SingleParaSetCallback(object obj)
        {
            FollowPara para = (FollowPara)obj;
            // The command word is 0x100 OR the index, so index 5 gives 0x105; the Int16 value
            // follows at bytes 3–4 of a 5-byte packet.
            UInt16 commandType = (UInt16)(0x100 | para.Index);
            byte[] info = new byte[5];
            info[0] = (byte)info.Length;
            fixed (byte* pInfo = info)
            {
                *((UInt16*)(pInfo + 1)) = commandType;
                *((Int16*)(pInfo+1+2)) = para.Para;
            }
            para.Result = owner.WriteAppInfo(info);
        }

        /// <summary>
        /// 随动配置参数。
        /// </summary>
        public struct FollowParaSet
        {
            /// <summary>
            /// Field order matters: ParaSetCallback writes these 13 values in this order at offsets
            /// 3, 5, …, 27.
            /// </summary>
            public UInt16 Kp;
            public UInt16 Ki;
            public UInt16 Kd;
            public UInt16 FilterPara;
            public UInt16 Direction;
            public UInt16 InRange;
            public UInt16 OutRange;
            public UInt16 FollowSpeed;
            public UInt16 Acceleration;
            public UInt16 StopStatus;
            public UInt16 BoardCapacit;
            public UInt16 HeightVariation;
            public UInt16 PulsePerM;
        }

        public enum ReadZeroEncoderState
        {
            Idle = 0,
            Reading = 1,
        }

        /// <summary>
        /// 写入参数。
        /// </summary>
        /// <param name="config"></param>
        public bool ParaSet(FollowParaSet config)
        {
            FollowParaSetPara para = new FollowParaSetPara();
            para.Config = config;
            // Result starts true and the callback only lowers it on a failed write, so true is
            // returned whenever WriteAppInfo succeeded.
            para.Result = true;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(ParaSetCallback), para);
            return para.Result;
        }

        unsafe void ParaSetCallback(object obj)
        {
            FollowParaSetPara para = (FollowParaSetPara)obj;
            // 29 bytes: the length byte plus 14 UInt16 words, one for the command and 13 for the
            // fields; PulsePerM lands at 27–28.
            byte[] buffer = new byte[1+14*2];
            fixed (byte* pInfo = buffer)
            {
                *pInfo = (byte)(buffer.Length);
                *((UInt16*)(pInfo + 1)) = (UInt16)CommandType.Follow_v1;
                *((UInt16*)(pInfo + 1+2)) = para.Config.Kp;
                *((UInt16*)(pInfo + 1 + 2 * 2)) = para.Config.Ki;
                *((UInt16*)(pInfo + 1 + 2 * 3)) = para.Config.Kd;
                *((UInt16*)(pInfo + 1 + 2 * 4)) = para.Config.FilterPara;
                *((UInt16*)(pInfo + 1 + 2 * 5)) = para.Config.Direction;
                *((UInt16*)(pInfo + 1 + 2 * 6)) = para.Config.InRange;
                *((UInt16*)(pInfo + 1 + 2 * 7)) = para.Config.OutRange;
                *((UInt16*)(pInfo + 1 + 2 * 8)) = para.Config.FollowSpeed;
                *((UInt16*)(pInfo + 1 + 2 * 9)) = para.Config.Acceleration;
                *((UInt16*)(pInfo + 1 + 2 * 10)) = para.Config.StopStatus;
                *((UInt16*)(pInfo + 1 + 2 * 11)) = para.Config.BoardCapacit;
                *((UInt16*)(pInfo + 1 + 2 * 12)) = para.Config.HeightVariation;
                *((UInt16*)(pInfo + 1 + 2 * 13)) = para.Config.PulsePerM;
            }
            if (!owner.WriteAppInfo(buffer))
            {
                para.Result = false;
            }
        }

        public bool ZeroEncoderSetV2(byte enable, UInt32 zeroEncoder,byte index = 0)
        {
            // The channel must be 0 or 1; other values throw before any packet is built.
            if(index <0||index>=MAX_FOLLOW_COUNT)
            {
                throw new ArgumentException("通道索引错误。");
            }
            FollowPara para = new FollowPara();
            para.Index = index;
            para.Result = false;
            para.Enable = enable;
            para.ZeroEncoder = zeroEncoder;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(ZeroEncoderSetCallbackV2), para);
            return para.Result;
        }

        unsafe void ZeroEncoderSetCallbackV2(object obj)
        {
            FollowPara para = (FollowPara)obj;
            // Same guard as the single-channel version but per channel, so channel 1 can be set
            // while channel 0 waits.
            if (this.States[para.Index] == ReadZeroEncoderState.Reading)
            {
                para.Result = false;
                return;
            }
            // Nine bytes: the 8-byte layout of ZeroEncoderSetCallback plus the channel index at
            // byte 8.
            byte[] info = new byte[9];
            info[0] = (byte)info.Length;
            fixed (byte* pInfo = info)
            {
                *((UInt16*)(pInfo + 1)) = (UInt16)CommandType.Follow;
                *(pInfo + 3) = para.Enable;
                *((UInt32*)(pInfo + 4)) = para.ZeroEncoder;
                *(pInfo + 8) = para.Index;
            }
            para.Result = owner.WriteAppInfo(info);
            if (!para.Result)
            {
                return;
            }
            // Marks this channel busy and drops its old reply flag, so GetZeroEncoderEnableV2
            // waits for a new reply.
            States[para.Index] = ReadZeroEncoderState.Reading;
            isZeroEncoderEnables[para.Index] = false;
        }

        public bool GetZeroEncoderEnableV2(out byte enable,byte index)
        {
            if (index < 0 || index >= MAX_FOLLOW_COUNT)
            {
                throw new ArgumentException("通道索引错误。");
            }
            FollowPara para = new FollowPara();
            para.Index = index;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(GetZeroEnCoderEnableCallbackV2), para);
            enable = para.Enable;
            return para.Result;
        }

        private void GetZeroEnCoderEnableCallbackV2(object obj)
        {
            FollowPara config = (FollowPara)obj;
            // Returns false until Dispatch has stored a reply for this channel.
            if (!isZeroEncoderEnables[config.Index])
            {
                config.Result = false;
                return;
            }
            config.Result = isZeroEncoderEnables[config.Index];
            config.Enable = zeroEnables[config.Index];
            // Only a successful read clears Reading; without such a get after a successful set,
            // further sets on this channel stay refused.
            States[config.Index] = ReadZeroEncoderState.Idle;
        }



        /// <summary>
        /// Shared carrier for most Follow calls; each caller fills only the fields its callback
        /// reads, such as Index and Para for SingleParaSet.
        /// </summary>
        class FollowPara
        {
            /// <summary>
            /// 配置。
            /// </summary>
            public byte[] Config
            {
                get;
                set;
            }
            /// <summary>
            /// 返回值。
            /// </summary>
            public Boolean Result
            {
                get;
                set;
            }

            /// <summary>
            /// 多随动通道
            /// </summary>
            public byte Index
            {
                get;
                set;
            }

            /// <summary>
            /// 单个参数的0。
            /// </summary>
            public Int16 Para
            {
                get;
                set;
            }

            public byte Enable
            {
                get;
                set;
            }
            public UInt32 ZeroEncoder
            {
                get;
                set;
            }

        }

        /// <summary>
        /// Carries the 13-field struct into ParaSetCallback and its Result back.
        /// </summary>
        class FollowParaSetPara
        {
            /// <summary>
            /// 配置。
            /// </summary>
            public FollowParaSet Config
            {
                get;
                set;
            }
            /// <summary>
            /// 返回值。
            /// </summary>
            public Boolean Result
            {
                get;
                set;
            }
        }
    }
}
