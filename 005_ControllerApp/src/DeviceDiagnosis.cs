/*
 * Configures the driver-level device diagnosis and publishes it. Launch reads a Lua config file
 * that sets the enable flag and the limits, and it stops early if diagnosis is disabled. Otherwise
 * it maps each axis to its controller and hardware port, turns the speed threshold into pulse
 * thresholds per port, sends the resulting Threshold to the driver, and registers the driver's
 * diagnosis FIFO in a collection shared across the application domain. Any exception on this path
 * is logged, clears the enable flag and makes Launch return false.
 */
using NLua;
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;
using System.IO;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.Framework;
using Bravevia.MotionControl;
namespace ControllerApp
{
    /// <summary>
    /// 运动控制卡、设备的诊断
    /// </summary>
    public class DeviceDiagnosis
    {
        #region const
        // 诊断系统配置文件
        public const string DIAG_CONFIG_FILE_NAME = "DiagnosisConfig.lua";

        // 时间
        public const int TIME_MAX = 1000000; // 单位：ms
        /// <summary>
        /// Together with TIME_MAX, this is the inclusive range that ReadDiagnosisConfig accepts for
        /// DEVICEINVL and DEVICECOST.
        /// </summary>
        public const int TIME_MIN = 0;

        // 速度
        public const double SPEED_MAX = 10; // 单位：mm/s
        /// <summary>
        /// The inclusive range accepted for JUMP; SPEED_MAX is also the default speed threshold.
        /// </summary>
        public const double SPEED_MIN = 0;
        
        //带宽统计时间
        public const uint BANDWIDTH_TIME_MIN = 0;   //单位：ms
        /// <summary>
        /// The inclusive range accepted for BANDWIDTH_STATISTICS_TIME.
        /// </summary>
        public const uint BANDWIDTH_TIME_MAX = 1000;    //单位：ms
        #endregion

        /// <summary>
        /// 轴脉当量
        /// </summary>
        double[] PulseEquivalents;

        /// <summary>
        /// 设备管理类
        /// </summary>
        private DeviceManager deviceManager;

        /// <summary>
        /// 诊断系统是否已启用
        /// </summary>
        private bool Enable { get; set; }

        /// <summary>
        /// 速度阈值
        /// </summary>
        private double SpeedThreshold { get; set; }

        /// <summary>
        /// 中断保活时间，单位：ms
        /// </summary>
        private int InterruptInterval { get; set; }

        /// <summary>
        /// 中断保活消耗的时间，单位：ms
        /// </summary>
        private int InterruptCost { get; set; }

        /// <summary>
        /// 总线带宽统计时间，单位：ms
        /// </summary>
        private uint BandwidthStatisticsTime{ get; set; }

        /// <summary>
        /// 配置阈值设置给驱动
        /// </summary>
        private Threshold Threshold { get; set; }

        //轴号映射 第一层为卡号 第二层为物理轴号
        private Dictionary<int, Dictionary<int, int>> AxisMap;

        static private DeviceDiagnosis instance;


        private DeviceDiagnosis()
        {
            // These defaults apply when the config omits a key: the speed threshold is SPEED_MAX,
            // interval and cost are 20 ms, and the bandwidth time keeps the uint default of 0.
            // Enable starts false, so a missing or incomplete config leaves diagnosis off.
            Threshold = new Threshold();
            AxisMap = new Dictionary<int, Dictionary<int, int>>();
            Enable = false;
            SpeedThreshold = SPEED_MAX;
            InterruptInterval = 20;
            InterruptCost = 20;
        }

        /// <summary>
        /// Lists the flags, the timings and each controller's per-port pulse thresholds. It reads
        /// Threshold.PulseThreshold, so IntializeDeviceConfigOject must have run first.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("IsEnable = " + Threshold.IsEnable);
            sb.AppendLine("InterruptInterval = " + Threshold.InterruptInterval);
            sb.AppendLine("InterruptCost = " + Threshold.InterruptCost);
            for (int i = 0; i < Threshold.PulseThreshold.Length; i++)
            {
                sb.Append(string.Format("Controller[{0}] = [", i));
                foreach (int item in Threshold.PulseThreshold[i])
                {
                    sb.Append(item.ToString() + ",");
                }
                sb.AppendLine("]");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取诊断系统实例
        /// </summary>
        static public DeviceDiagnosis Instance
        {
            get
            {
                // The instance is created on first access, without a lock.
                if (instance == null)
                {
                    instance = new DeviceDiagnosis();
                }
                return instance;
            }
        }

        /// <summary>
        /// 启动诊断系统
        /// </summary>
        /// <param name="manager">设备管理类</param>
        public bool Launch(DeviceManager manager)
        {
            try
            {
                deviceManager = manager;
                // The config is read first because it decides Enable; when diagnosis is disabled,
                // nothing is sent to the driver and Launch returns false.
                ReadDiagnosisConfig();
                if (!Enable)
                {
                    return false;
                }
                ReadAxisConfig();
                IntializeDeviceConfigOject();
                // If the driver rejects the thresholds, Launch returns false, Enable stays set and
                // nothing is registered.
                if (!deviceManager.Device.DriverDiagnosis.Configure(Threshold))
                {
                    return false;
                }
                RegisterToDiagnosisSystem();
                return true;
            }
            catch (Exception ex)
            {
                // This also catches the exceptions that the config readers rethrow after they
                // clear Enable.
                deviceManager = null;
                Enable = false;
                Log.Inner("[ControllerApp]: 启动诊断系统失败\r\n" + ex.Message);
                return false;
            }
        }

        private void RegisterToDiagnosisSystem()
        {
            // The collection is shared through AppDomain data under the key SystemDiagnosis, and
            // the first component that needs it creates and stores it.
            ObservableCollection<DiagnosticsInfo> Diagnosis = AppDomain.CurrentDomain.GetData("SystemDiagnosis") as ObservableCollection<DiagnosticsInfo>;
            if (Diagnosis == null)
            {
                Diagnosis = new ObservableCollection<DiagnosticsInfo>();
                AppDomain.CurrentDomain.SetData("SystemDiagnosis", Diagnosis);
            }
            //Key重复时添加失败
            foreach(DiagnosticsInfo info in Diagnosis)
            {
                // If an entry named Device already exists, registration is skipped with a log
                // message, so a second Launch adds no duplicate.
                if(info.Name == "Device")
                {
                    Log.Inner("[ControllerApp]: SystemDiagnosis中已存在名为Device的NoteBook，不可写入同名的NoteBook");
                    return;
                }
            }
            IntPtr DiagPrt = deviceManager.Device.DriverDiagnosis.DiagnosisFifo;
            // A zero FIFO pointer from the driver means nothing is registered, and no message is
            // logged.
            if (DiagPrt != IntPtr.Zero)
            {
                Diagnosis.Add(new DiagnosticsInfo { Name = "Device", NoteBook = DiagPrt });
            }
        }

        private void IntializeDeviceConfigOject()
        {
            Controller[] ctrls = deviceManager.AxesCtrls.ToArray();

            // 初始化脉冲阈值
            Threshold.PulseThreshold = new int[ctrls.Length][];
            for (int i = 0; i < ctrls.Length; i++)
            {
                // Every port starts at -1, so a port with no mapped axis keeps -1 in the data the
                // driver receives.
                Threshold.PulseThreshold[i] = new int[ctrls[i].NumofAxis];
                for (int j = 0; j < ctrls[i].NumofAxis; j++)
                {
                    Threshold.PulseThreshold[i][j] = -1;
                }
            }
            Threshold.IsEnable = Enable;
            // The config values are in milliseconds and the driver takes microseconds; for
            // example, 20 ms becomes 20000.
            Threshold.InterruptInterval = InterruptInterval * 1000; // 单位：ms -> us
            Threshold.InterruptCost = InterruptCost * 1000; // 单位：ms -> us
            Threshold.BandwidthStatisticsTime = BandwidthStatisticsTime;

            int ctrIndex = 0;
            int axIndex = 0;
            int diagIndex = 0;
            foreach (KeyValuePair<int, Dictionary<int, int>> kv in AxisMap)
            {
                ctrIndex = kv.Key;
                foreach (KeyValuePair<int, int> kv2 in kv.Value)
                {
                    axIndex = kv2.Value;
                    diagIndex = kv2.Key; // diagIndex为总线控制器CU的硬件端口号
                    // Divides the speed threshold by the axis's pulse equivalent. Example: 10 with
                    // a pulse equivalent of 0.001 gives 10000; in CommMode 0 it becomes 1280000.
                    double pulseThreshold = SpeedThreshold / PulseEquivalents[axIndex];
                    if (MotionControlCore.Axes[axIndex].CommMode == 0)
                    {
                        pulseThreshold *= 128;
                    }
                    // A zero pulse equivalent gives infinity. This check keeps the value in int
                    // range before the cast, and Launch catches the exception.
                    if (double.IsInfinity(pulseThreshold) || pulseThreshold >= int.MaxValue)
                    {
                        throw new ArgumentException("[ControllerApp]:诊断系统速度阈值过大，诊断系统已关闭");
                    }
                    // Truncates the value and adds one, so 10000.4 becomes 10001. If a controller
                    // index or port lies outside the arrays, IndexOutOfRangeException is thrown
                    // and Launch catches it.
                    Threshold.PulseThreshold[ctrIndex][diagIndex] = (int)(pulseThreshold + 1);
                }
            }
        }

        /// <summary>
        /// 读取轴相关的配置
        /// </summary>
        private void ReadAxisConfig()
        {
            try
            {
                // 计算轴脉当量
                PulseEquivalents = new double[MotionControlCore.Axes.Length];
                // Filled in motion-core axis order; IntializeDeviceConfigOject reaches these
                // values through the axis indices stored in AxisMap.
                CalculatePulseEquivalent(PulseEquivalents);

                // 读取映射
                int ctrIndex = 0;
                int diagIndex = 0;
                for (int axIndex = 0; axIndex < MotionControlCore.Axes.Length; axIndex++)
                {
                    ctrIndex = MotionControlCore.Axes[axIndex].ControlIndex; // ctrIndex是所在控制器号
                    diagIndex = MotionControlCore.Axes[axIndex].TargetIndex; // diagIndex是控制器内硬件端口号
                    // 初始化AxisMap
                    if (!AxisMap.ContainsKey(ctrIndex))
                    {
                        AxisMap.Add(ctrIndex, new Dictionary<int, int>());
                    }
                    // If two axes share a controller and a port, the axis with the later index
                    // replaces the earlier one.
                    if (!AxisMap[ctrIndex].ContainsKey(diagIndex))
                    {
                        AxisMap[ctrIndex].Add(diagIndex, axIndex);
                    }
                    else
                    {
                        AxisMap[ctrIndex][diagIndex] = axIndex;
                    }
                }

            }
            catch (Exception ex)
            {
                Enable = false;
                // Any failure disables diagnosis and is rethrown with the original message
                // appended.
                throw new Exception("[ControllerApp]读取轴配置时发生错误，诊断系统已关闭\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 轴脉当量计算
        /// </summary>
        private void CalculatePulseEquivalent(double[] pulseEquivalents)
        {
            if (MotionControlCore.Axes.Length != PulseEquivalents.Length)
            {
                throw new Exception("轴数量不匹配");
            }

            for (int i = 0; i < pulseEquivalents.Length; i++)
            {
                Axis axis = MotionControlCore.Axes[i];
                // In CommMode 0 the configured per-pulse value is used as is. Otherwise the
                // distance per encoder count is pitch × reducer denominator × gear numerator /
                // gear denominator / reducer numerator / 2^EncodeDigit. Example: pitch 10, all
                // ratios 1 and a 17-bit encoder give 10/131072, about 0.0000763.
                if (axis.CommMode == 0)
                {
                    pulseEquivalents[i] = axis.PerPulse;
                }
                else
                {
                    pulseEquivalents[i] = axis.ThreadPitch * axis.ReducerRatioDen * axis.GearRatioNum / axis.GearRatioDen / axis.ReducerRatioNum / (1 << axis.EncodeDigit);
                }
            }
        }

        /// <summary>
        /// 读取诊断系统的配置
        /// </summary>
        private void ReadDiagnosisConfig()
        {
            LuaTable configTable = null;
            try
            {
                LuaNet.NLua nlua = new LuaNet.NLua();
                // A missing file, a missing Config table or a missing ENABLE key each return
                // quietly with Enable unchanged, so diagnosis stays off.
                if (!File.Exists(DIAG_CONFIG_FILE_NAME))
                {
                    return;
                }
                nlua.DoFile(DIAG_CONFIG_FILE_NAME);
                configTable = nlua["Config"] as LuaTable;
                if (configTable == null)
                {
                    return;
                }
                if (configTable["ENABLE"] == null)
                {
                    configTable.Dispose();
                    return;
                }
                // bool.Parse accepts True or False in any letter case; any other text throws
                // FormatException, which the catch below handles.
                Enable = bool.Parse(configTable["ENABLE"].ToString());
                if (configTable["JUMP"] != null)
                {
                    SpeedThreshold = double.Parse(configTable["JUMP"].ToString());
                    // The bounds are inclusive; for example, JUMP = 12 throws and disables
                    // diagnosis.
                    if (SpeedThreshold < SPEED_MIN || SpeedThreshold > SPEED_MAX)
                    {
                        throw new Exception(string.Format("JUMP超出范围:[{0},{1}]", SPEED_MIN, SPEED_MAX));
                    }
                }
                if (configTable["DEVICEINVL"] != null)
                {
                    InterruptInterval = int.Parse(configTable["DEVICEINVL"].ToString());
                    if (InterruptInterval < TIME_MIN || InterruptInterval > TIME_MAX)
                    {
                        throw new Exception(string.Format("DEVICIEINVL超出范围:[{0},{1}]", TIME_MIN, TIME_MAX));
                    }
                }

                if (configTable["DEVICECOST"] != null)
                {
                    InterruptCost = int.Parse(configTable["DEVICECOST"].ToString());
                    if (InterruptCost < TIME_MIN || InterruptCost > TIME_MAX)
                    {
                        throw new Exception(string.Format("DEVICECOST超出范围:[{0},{1}]", TIME_MIN, TIME_MAX));
                    }
                }

                if (configTable["BANDWIDTH_STATISTICS_TIME"] != null)
                {
                    BandwidthStatisticsTime = uint.Parse(configTable["BANDWIDTH_STATISTICS_TIME"].ToString());
                    if(BandwidthStatisticsTime < BANDWIDTH_TIME_MIN || BandwidthStatisticsTime > BANDWIDTH_TIME_MAX)
                    {
                        throw new Exception(string.Format("BANDWIDTH_STATISTICS_TIME超出范围：[{0}, {1}]",
                            BANDWIDTH_TIME_MIN, BANDWIDTH_TIME_MAX));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse or range error disables diagnosis and is rethrown as an IOException
                // that carries the detail; Launch catches it.
                Enable = false;
                throw new IOException("[ControllerAPP]非法配置文件，诊断系统已关闭\r\n" + ex.Message);
            }
            finally
            {
                // Disposes the Lua table on every exit path.
                configTable?.Dispose();
            }

        }

    }
}
