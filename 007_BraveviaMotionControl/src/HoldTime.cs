/*
 * Configures per-axis hold times on the controller in two steps. Set validates the entries and has
 * SetCallback, run synchronously on the app thread, pack them into buffer and raise writeEnable.
 * Update then sends buffer with WriteAppInfo. Dispatch copies hold-time replies into resHoldConfig
 * while no write is pending.
 */
using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// 电动电磁阻尼下降时间功能配置
    /// </summary>
    public class HoldTime : IControllerApp
    {
        public struct HoldConfig
        {
            public byte Index;
            public int HoldTimeValue;
        }

        public string AppName { get; private set; }
        private bool result { get; set; }
        private byte[] buffer;
        private bool writeEnable;
        public HoldConfig[] resHoldConfig { get; private set; }
        private Controller owner;
        public HoldTime(Controller owner)
        {
            this.owner = owner;
            AppName = "HoldTime";
            writeEnable = false;
            // Room for a 3-byte header followed by 32 entries of 5 bytes each.
            buffer = new byte[164];// buffer[164]

        }

        /// <summary>
        /// Accepts axis indices up to and including NumofAxis and times from 0 to 2000. Any bad
        /// entry, or a write still pending, throws ArgumentException before anything is stored.
        /// </summary>
        public void Set(HoldConfig[] config)
        {

            for (int i = 0; i < config.Length; i++)
            {
                if (config[i].Index < 0 || config[i].Index > owner.NumofAxis)//轴信息配置错误
                {
                    throw new ArgumentException("轴索引配置错误。");

                }
                if (config[i].HoldTimeValue < 0 || config[i].HoldTimeValue > 2000)
                {
                    throw new ArgumentException("时间配置错误。");
                }
            }
            if (writeEnable)
            {
                throw new ArgumentException("正在配置中。");//tick配置中
            }

            resHoldConfig = new HoldConfig[config.Length];
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallback, config);

        }

        private unsafe void SetCallback(object obj)
        {
            var ihConfig = (HoldConfig[])obj;
            var count = ihConfig.Length;
            // Each entry is one index byte followed by a 4-byte int, so 2 entries give length byte
            // 13. On a little-endian machine the header bytes 0x32, 0x00 read as the UInt16 50
            // that Dispatch matches.
            buffer[0] = (byte)(3 + 5 * count);
            buffer[1] = 0x32;
            buffer[2] = 0x00;
            fixed (byte* pData = buffer)
            {
                for (int i = 0; i < count; i++)
                {
                    (pData + 3)[5 * i] = ihConfig[i].Index;
                    (*(int*)(pData + 3 + 1 + 5 * i)) = ihConfig[i].HoldTimeValue;
                }
            }
            writeEnable = true;
        }
        public void Update()
        {
            if (!writeEnable)
            {
                return;
            }
            // writeEnable stays set when the write fails, so the next Update sends the same buffer
            // again.
            if (!owner.WriteAppInfo(buffer))
            {
                return;
            }
            writeEnable = false;
        }

        public unsafe bool Dispatch(byte[] package)
        {
            if (package == null)
            {
                return false;
            }
            if (writeEnable)
            {
                return false;
            }
            fixed (byte* ptr = package)
            {
                if ((*(UInt16*)(ptr + 1)) == 50)
                {
                    // The length byte minus the 3-byte header, divided by 5, gives the entry
                    // count, so 13 gives 2. Any other non-null package also returns true when no
                    // write is pending.
                    int length = ((*ptr) - 1 - 2) / 5;
                    for (int i = 0; i < length; i++)
                    {
                        resHoldConfig[i].Index = (ptr + 3)[5 * i];
                        resHoldConfig[i].HoldTimeValue = (*(int*)(ptr + 3 + 1 + 5 * i));
                    }
                }
            }

            return true;
        }


    }
}
