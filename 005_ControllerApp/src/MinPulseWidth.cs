/*
 * Exposes each controller's minimum pulse width through a lazily created singleton that holds one
 * InnerMinPulseWidth per controller given to Initialization, in the same order. Each inner object
 * looks up the controller's app once; when the app is missing, Enabled is false, reads return -1
 * and writes only log a warning.
 */
using Bravevia.MotionControl;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace ControllerApp
{
    /// <summary>
    /// 功能：DSP控制器最小脉冲宽度设置
    /// 说明：
    /// 1：此功能Kernel版本固件支持
    /// 2：需DSP控制器下使用
    /// </summary>
    public class MinPulseWidth
    {
        private InnerMinPulseWidth[] inners;
        private static MinPulseWidth instance;

        /// <summary>
        /// 用于在程序初始化的时候获取所有的DSP控制器，统一起来便于方便上层访问
        /// </summary>
        /// <param name="controllers">DSP控制器的集合数组</param>
        public void Initialization(Controller[] controllers)
        {
            // A null array throws here; each call replaces the earlier wrappers, and the indexer
            // fails before the first call.
            inners = new InnerMinPulseWidth[controllers.Length];

            for (int i = 0; i < inners.Length; i++)
            {
                inners[i] = new InnerMinPulseWidth(controllers[i]);
            }
        }

        /// <summary>
        /// 用于提供访问最小脉冲宽度的
        /// </summary>
        public static MinPulseWidth Instance
        {
            get {
                if (instance == null) { instance = new MinPulseWidth(); };
                return instance;
            }
        }

        /// <summary>
        /// 获取最小脉冲宽度的
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public InnerMinPulseWidth this[int index]
        {
            get { return inners[index]; }
        }
    }

    /// <summary>
    /// 控制器的最小脉冲宽度设置的内部类定义
    /// </summary>
    public class InnerMinPulseWidth
    {
        /// <summary>
        /// 用于判断控制器版本是否支持该功能的KEY值
        /// </summary>
        private const string MIN_PULSE_WIDTH_NAME = "MinPulseWidth";
        /// <summary>
        /// FraWork的MinPulseWidth对象
        /// </summary>
        private Bravevia.MotionControl.MinPulseWidth minPulseWidth;

        /// <summary>
        /// 用于判断某个控制器下的最小脉冲宽度的设置功能
        /// </summary>
        /// <param name="controller">某个DSP控制器</param>
        public InnerMinPulseWidth(Controller controller)
        {
            object app = controller.GetApp(MIN_PULSE_WIDTH_NAME);
            if (app != null)
            {
                // The app is cast to the library type, whose ReturnValue supplies the getter.
                minPulseWidth = (Bravevia.MotionControl.MinPulseWidth)app;
            }
        }

        /// <summary>
        /// 用于统一判断某个DSP控制器下的最小脉冲宽度的设置功能的有效性
        /// </summary>
        public bool Enabled
        {
            get { return minPulseWidth != null; }
        }

        /// <summary>
        /// 用于对于控制器下的脉冲宽度读和设置
        /// </summary>
        public int MinPulseWidth
        {
            get {
                // -1 lies outside the settable range, so it marks an unsupported controller rather
                // than a real width.
                if (!Enabled) { return -1; }
                return minPulseWidth.ReturnValue;
            }
            set {
                if (!Enabled) {Log.Warning(Localizer.LS("APP.MinPulseWidthSupportless", "控制器不支持最小脉冲宽度设置功能！"), null); return; }
                // The accepted range is the ushort range, so the cast below cannot wrap; a value
                // of 70000, for example, is rejected with a warning and nothing is sent.
                if (value < 0 || value > 65535)
                {
                    Log.Warning(string.Format(Localizer.LS(
                        "APP.MinPulseWidthOutOfRange", "控制器最小脉冲宽度设置值应在[{0},{1}]之间。"),
                        ushort.MinValue, ushort.MaxValue), null); return;
                }

                MinPulseWidthConfig config = new MinPulseWidthConfig() { MinPulseWidth = (ushort)value };
                // Set's result only chooses which log message is written; the property gives the
                // caller no failure signal.
                if (minPulseWidth.Set(config))
                {
                    Log.Inner(Localizer.LS("APP.SetMinPulseWidthSucceed", "最小脉冲宽度设置成功。"), null);
                }
                else { Log.Warning(Localizer.LS("APP.SetMinPulseWidthFaild", "最小脉冲宽度设置失败！"), null); }
            }
        }
    }
}
