/*
 * Wraps a controller's PWM app, so callers switch PWM output on or off by setting the Open or
 * Close property to true. Initialization must run first to bind the controller and look up the
 * app. Both setters send the same config built from DutyCycle and Frequency, differing only in the
 * Enable value, and log a warning instead of throwing when the driver refuses.
 */
using EtherCAT = Bravevia.MotionControl;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace ControllerApp
{
    /// <summary>
    /// PWM
    /// </summary>
    public class PWM
    {
        /// <summary>
        /// PWM应用名字
        /// </summary>
        private const string PWM_NAME = "PWM";

        /// <summary>
        /// 控制器类
        /// </summary>
        private EtherCAT.Controller controller = null;

        /// <summary>
        /// PWM类
        /// </summary>
        private EtherCAT.PWM pwm = null;

        /// <summary>
        /// PWM配置
        /// </summary>
        EtherCAT.PWMConfig config;

        /// <summary>
        /// The config object is reused and overwritten by every Open and Close.
        /// </summary>
        public PWM()
        {
            config = new EtherCAT.PWMConfig();
        }

        public void Initialization(EtherCAT.Controller ctrl)
        {
            controller = ctrl;
            // Leaves pwm null when the controller has no PWM app, which turns Open and Close into
            // no-ops.
            object app = controller.GetApp(PWM_NAME);
            if (app != null)
            {
                pwm = (EtherCAT.PWM)app;
            }
        }

        /// <summary>
        /// 占空比
        /// </summary>
        public ushort DutyCycle { get; set; }

        /// <summary>
        /// 频率
        /// </summary>
        public ushort Frequency { get; set; }
        
        /// <summary>
        /// 打开PWM
        /// </summary>
        public bool Open
        {
            // Always reads false; only writing true does anything.
            get { return false; }
            set
            {
                //空操作
                if (!value || pwm == null)
                    return;
                try
                {
                    config.Enable = 7;
                    // Scales a 0 to 100 duty cycle onto 0 to 65535, e.g. 50 gives 32767.5, which
                    // is truncated to 32767.
                    config.DutyCycle = (ushort)(DutyCycle * 655.35);
                    config.Frequency = Frequency;
                    if (!pwm.Set(config))
                        throw new System.Exception(Localizer.LS("APP.PWMOpenError", "打开PWM失败！"));
                }
                catch (System.Exception ex)
                {
                    // A refused Set and any driver exception both end up here as a warning, so the
                    // caller gets no error.
                    Log.Warning(ex.Message);
                }
            }
        }
        
        /// <summary>
        /// 关闭PWM
        /// </summary>
        public bool Close
        {
            get { return false; }
            set
            {
                //空操作
                if (!value || pwm == null)
                    return;
                try
                {
                    config.Enable = 0;
                    // Duty cycle and frequency are sent again along with the disable request.
                    config.DutyCycle = (ushort)(DutyCycle * 655.35);
                    config.Frequency = Frequency;
                    if (!pwm.Set(config))
                        throw new System.Exception(Localizer.LS("APP.PWMCloseError", "关闭PWM失败！"));
                }
                catch (System.Exception ex)
                {
                    Log.Warning(ex.Message);
                }
            }
        }
    }
}
