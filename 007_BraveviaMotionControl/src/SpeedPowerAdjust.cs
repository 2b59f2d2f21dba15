/*
 * Exposes the owner's speed/power adjustment settings. Enable keeps a local flag and forwards it
 * to SetSpaEnable. The address and map properties have setters only: each builds a nested
 * brace-delimited setting string and passes it to owner.ReadSetting. Input that fails its check
 * (zero or negative addresses, null or empty map strings) sends nothing.
 */
namespace Bravevia.MotionControl
{
    /// <summary>
    /// 功率频率可调类。
    /// </summary>
    public class SpeedPowerAdjust
    {
        private readonly RTMCC owner;
        private bool enable;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="mcc">RTMCC 实例。</param>
        internal SpeedPowerAdjust(RTMCC mcc)
        {
            this.owner = mcc;
        }

        /// <summary>
        /// 使能。
        /// </summary>
        public bool Enable
        {
            get
            {
                return this.enable;
            }

            set
            {
                this.enable = value;
                this.owner.SetSpaEnable(this.enable);
            }
        }

        /// <summary>
        /// 转速寄存器地址设置。
        /// </summary>
        public int FrequencyAddr
        {
            set
            {
                // A zero or negative address produces no setting string.
                if (value > 0)
                {
                    // Doubled braces are literal braces in string.Format, so a value of 500 yields
                    // "Mcc={SPA={FrequencyAddr=500}}".
                    this.owner.ReadSetting(string.Format("Mcc={{SPA={{FrequencyAddr={0}}}}}", value));
                }
            }
        }

        /// <summary>
        /// 功率寄存器地址设置。
        /// </summary>
        public int DutyCycleAddr
        {
            set
            {
                if (value > 0)
                {
                    this.owner.ReadSetting(string.Format("Mcc={{SPA={{DutyCycleAddr={0}}}}}", value));
                }
            }
        }

        /// <summary>
        /// 转速映射F值参数。
        /// </summary>
        public string FFMapParams
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // The value is inserted as given inside one more pair of braces, so "1,2"
                    // yields "Mcc={SPA={FFMapParams={1,2}}}".
                    string s = "Mcc={SPA={FFMapParams={" + value + "}}}";
                    this.owner.ReadSetting(s);
                }
            }
        }

        /// <summary>
        /// 功率映射P值参数。
        /// </summary>
        public string FPMapParams
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    string s = "Mcc={SPA={FPMapParams={" + value + "}}}";
                    this.owner.ReadSetting(s);
                }
            }
        }

        /// <summary>
        /// A raw pointer, so callers need an unsafe context; only code in this assembly can assign
        /// it.
        /// </summary>
        public unsafe RingBufferEx* UpFifo { get; internal set; }
    }
}
