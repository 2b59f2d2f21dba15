/*
 * Controller app that only sends configuration packets: a fixed 25-byte fly-cut config, a 17-byte
 * connection config and a raw byte array wrapped in a 3-byte header. Each public method hands a
 * parameter object to its callback through the application SynchronizationContext with Send. It
 * then returns the WriteAppInfo result the callback stored. Dispatch claims no incoming packet.
 */
using System;
using System.Threading;
namespace Bravevia.MotionControl
{
    public class LDFlyCut : IControllerApp
    {
        public LDFlyCut(Controller owner)
        {
            this.owner = owner;
            this.AppName = "LDFlyCut";
        }

        private Controller owner;

        public string AppName
        {
            get;
            private set;
        }

        public void Update()
        {

        }

        public  bool Dispatch(byte[] package)
        {
            // Always returns false, so no incoming package is handled here.
            return false;
        }

        public bool Config(LDFlyCutSetConfig config)
        {
            FlyCutSetConfigPara para = new FlyCutSetConfigPara();
            para.Config = config;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(FlyCutConfigCallback), para);
            return para.Result;
        }

        private unsafe void FlyCutConfigCallback(object obj)
        {
            FlyCutSetConfigPara para = (FlyCutSetConfigPara)obj;
            // Layout: length, two-byte command at 1–2, EnCmd at 3, X feed and X PGFDR as UInt32 at
            // 4 and 8, Y feed and Y PGFDR at 12 and 16, Forward as UInt16 at 20, axis indices at
            // 22–23 and Mode at 24.
            byte[] buffer = new byte[25];
            fixed(byte* pInfo = buffer)
            {
                *pInfo = (byte)buffer.Length;
                *((UInt16*)(pInfo+1)) = (byte)CommandType.LD3210FlyCut;
                *(pInfo + 3) = para.Config.EnCmd;
                *((UInt32*)(pInfo + 4)) = (UInt32)para.Config.XAxisFeed;
                *((UInt32*)(pInfo + 8)) = (UInt32)para.Config.XAxisPGFDR;
                *((UInt32*)(pInfo + 12)) = (UInt32)para.Config.YAxisFeed;
                *((UInt32*)(pInfo + 16)) = (UInt32)para.Config.YAxisPGFDR;
                *((UInt16*)(pInfo +20)) = para.Config.Forward;
                *(pInfo + 22) = para.Config.AxisIndex0;
                *(pInfo + 23) = para.Config.AxisIndex1;
                *(pInfo + 24) = para.Config.Mode;
            }
            para.Result = owner.WriteAppInfo(buffer);
        }


        public bool ConfigV3(NanoMicroConnectionConfig config)
        {
            NanoMicroConnectionConfigPara para = new NanoMicroConnectionConfigPara();
            para.Config = config;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(NanoMicroConnectionConfigCallback), para);
            return para.Result;
        }

        private unsafe void NanoMicroConnectionConfigCallback(object obj)
        {
            NanoMicroConnectionConfigPara para = (NanoMicroConnectionConfigPara)obj;
            // Layout: length, command at 1–2, two UInt32 PGFDR values at 3 and 7, AdvanceTime as
            // UInt16 at 11, axis indices at 13–14, the Setwrite method code at 15 and Channel at
            // 16.
            byte[] buffer = new byte[17];
            fixed (byte* pInfo = buffer)
            {
                *pInfo = (byte)buffer.Length;
                *((UInt16*)(pInfo + 1)) = (byte)CommandType.GT56XX_NanoMicroConnectionConfig;
                *((UInt32*)(pInfo + 3)) = para.Config.Axis0PGFDR;
                *((UInt32*)(pInfo + 7)) = para.Config.Axis1PGFDR;
                *((UInt16*)(pInfo + 11)) = para.Config.AdvanceTime;
                *(pInfo + 13) = para.Config.AxisIndex0;
                *(pInfo + 14) = para.Config.AxisIndex1;
                *(pInfo + 15) = (byte)AppMethod.Setwrite;
                *(pInfo + 16) = para.Config.Channel;
            }
            para.Result = owner.WriteAppInfo(buffer);
        }

        public bool ConfigV2(byte[] config)
        {
            // At most 200 bytes keeps the packet length (config plus 3 header bytes, up to 203)
            // within the single length byte; an empty array passes and sends a header-only packet.
            if (config == null||config.Length>200)
            {
                throw new ArgumentException("数据包长度错误");
            }
            FlyCutSetConfigParaV2 para = new FlyCutSetConfigParaV2();
            para.Config =config;
            para.Result = false;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(new SendOrPostCallback(FlyCutConfigCallbackV2), para);
            return para.Result;
        }

        private unsafe void FlyCutConfigCallbackV2(object obj)
        {
            FlyCutSetConfigParaV2 para = (FlyCutSetConfigParaV2)obj;
            // Three header bytes precede the config; for example 10 config bytes give a 13-byte
            // packet with 13 in byte 0 and the data at 3–12.
            byte[] buffer = new byte[para.Config.Length + 3];
            buffer[0] = (byte)buffer.Length;
            fixed (byte* pInfo = buffer)
            {
                *((UInt16*)(pInfo+1)) = (byte)CommandType.GT56XX_FlyCutExecute;
                for (int i = 0; i < para.Config.Length; i++)
                {
                    *(pInfo + 3 + i) = para.Config[i];
                }
            }
            para.Result = owner.WriteAppInfo(buffer);
        }
    }

    /// <summary>
    /// Carries the fixed config into FlyCutConfigCallback and its Result back to Config.
    /// </summary>
    class FlyCutSetConfigPara
    {
        /// <summary>
        /// 配置。
        /// </summary>
        public LDFlyCutSetConfig Config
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

    /// <summary>
    /// Same role for ConfigV2, holding the raw byte array.
    /// </summary>
    class FlyCutSetConfigParaV2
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
    }
}
