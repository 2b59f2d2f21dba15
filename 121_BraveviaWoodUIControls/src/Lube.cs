/*
 * Keeps one shared lubrication controller that holds lube parameters, maps the pressure, level and
 * output ports, and adds up machine run time and per-axis travel to trigger distance-based
 * lubrication. Axes queued with AddLubeAxis must be added before Initialize. Initialize reads a
 * Lua table, checks each value, fits the queued axes' start and end points to the axis limits, and
 * builds AxesDict. It then loads the persisted settings once. Launch takes a snapshot of positions
 * and time and attaches CountDistance and CountTime to the major timer; Terminate detaches them.
 * Turning On off clears the totals and restores the configured lube type.
 */
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Plc;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Controls;
using LuaNet;
using Bravevia.Phoenix.Localization;
using Distribute;
using System.Windows.Threading;
using System.IO;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// Only one instance can exist because the constructor is private; it is reached through
    /// Instance and persisted through ISerializableObject.
    /// </summary>
    public class Lube : IDisposable, ISerializableObject
    {
        # region Static
        /// <summary>
        /// The instance is created the first time Instance is read, and later reads return that
        /// same object.
        /// </summary>
        private static Lube instance = null;
        public static Lube Instance
        {
            get
            {
                if (instance == null)
                    instance = new Lube();
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// Keys run from 0 to LubeAxesNum-1 as Initialize assigns them; they are not axis numbers,
        /// which are kept in each LubeAxis.Index.
        /// </summary>
        private Dictionary<int, LubeAxis> axesDict = new Dictionary<int, LubeAxis>();
        public Dictionary<int, LubeAxis> AxesDict
        {
            get { return axesDict; }
            internal set { axesDict = value; }
        }
        //润滑轴信息
        private List<LubeAxis> lubeAxisList = new List<LubeAxis>();
        //多轴润滑所选择轴
        public int[] AxesIndexes;
        //自动润滑所用的轴个数
        public int LubeAxesNum { get; set; }
        /// <summary>
        /// CountDistance sets this flag to true when an axis reaches the distance interval. The
        /// only place in this class that sets it to false is the constructor.
        /// </summary>
        public bool IsAutoLubeOn_DistanceInterval { get; set; }

        private double lubeDurationTime = 10.0;
        /// <summary>
        /// 润滑时间
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.LubeDurationTime, 自动润滑持续时间}")]
        [Attr("Desc", "${LS:Param.DescLubeDurationTime, 自动润滑持续时间。}")]
        [Attr("Unit", "s")]
        [Attr("Tag", "Operator,Manufacturer,FS")]
        [Attr("Format", "%f3")]
        public double LubeDurationTime
        {
            set
            {
                // Before Initialization sets isInitialized, the value is stored without the
                // cross-check. After that it must lie in (PressDetectDelayTime, 1000]; with the
                // delay at 5, a value of 5 is rejected and Check_L_GE reports the range (5,1000]
                // by throwing.
                if ((value <= this.PressDetectDelayTime || value > 1000) && isInitialized)
                {
                    var l = Math.Round(pressDetectDelayTime, 3);
                    var g = 1000.0;
                    Check_L_GE(value, l, g);
                }
                else
                {
                    lubeDurationTime = value;
                }
            }
            get { return lubeDurationTime; }
        }
        public double pressDetectDelayTime = 5.0;
        /// <summary>
        /// 润滑油压检测延时时间
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.PressDetectDelayTime, 润滑油压检测时间}")]
        [Attr("Desc", "${LS:Param.DescPressDetectDelayTime, 润滑开启后，间隔设定的时间后执行一次油压检测}")]
        [Attr("Unit", "s")]
        [Attr("Tag", "Operator,Manufacturer,FS")]
        [Attr("Format", "%f3")]
        public double PressDetectDelayTime
        {
            set
            {
                // Once initialized, the delay must lie in the open range (0, LubeDurationTime);
                // with a duration of 10, both 10 and 0 are rejected and reported as (0,10).
                if ((value >= this.LubeDurationTime || value <= 0) && isInitialized)
                {
                    var l = 0;
                    var g = Math.Round(LubeDurationTime, 3);
                    Check_L_G(value, l, g);
                }
                else
                {
                    pressDetectDelayTime = value;
                }
            }
            get { return pressDetectDelayTime; }
        }
        /// <summary>
        /// 自动润滑时间间隔
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.AutoTimeInterval, 自动润滑时间间隔}")]
        [Attr("Desc", "${LS:Param.DescAutoTimeInterval, 系统累计运行时间达到设定的时间间隔后自动开始润滑}")]
        [Attr("Unit", "h")]
        [Attr("Tag", "Operator,Manufacturer,FS")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{L = 0.0, GE = 10000.0}")]
        public double AutoTimeInterval { get; set; }
        /// <summary>
        /// 自动润滑距离间隔
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.AutoDistanceInterval, 自动润滑距离间隔}")]
        [Attr("Desc", "${LS:Param.DescAutoDistanceInterval, 任意一个润滑轴累计运动距离达到设定的距离间隔后自动开始润滑}")]
        [Attr("Unit", "m")]
        [Attr("Tag", "Operator,Manufacturer,FS")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{L = 0.0, GE = 1000000.0}")]
        public double AutoDistanceInterval { get; set; }
        /// <summary>
        /// 手动润滑次数
        /// </summary>
        [Param("Control")]
        [Attr("Desc", "${LS:Param.DescManualLubeCount, 手动润滑次数}")]
        [Attr("Check", "{ LE = 1, GE = 10}")]
        public int ManualLubeCount { get; set; }
        public int ExecutedManualLubeCount { get; set; }
        /// <summary>
        /// 手动润滑速度
        /// </summary>
        [Param("Control")]
        [Attr("Desc", "${LS:Param.DescManualFeedSpeed, 手动润滑速度}")]
        [Attr("Unit", "mm/min")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{ LE = 1, GE = 10000}")]
        public double ManualFeedSpeed { get; set; }
        /// <summary>
        /// Set to false in the constructor and not read anywhere else in this class.
        /// </summary>
        public bool ManualAutoLube { get; set; }
        [Param("Control")]
        public bool ManualOn { get; set; }
        /// <summary>
        /// 润滑方式（0：手动润滑；1：按离面板工作时间硬件启动，2：按机床移动距离硬件启动；3：控制软件启动）
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Param.AutoLubeType, 润滑类型}")]
        [Attr("Desc", "${LS:Param.DescAutoLubeType, 润滑类型。0: 不开启自动润滑；1: 自动润滑(时间)；2: 自动润滑(距离)；3：自动润滑(软件启动)。}")]
        [Attr("Tag", "Operator,Manufacturer,FS")]
        [Attr("Check", "{0, 1, 2, 3}")]
        public int AutoLubeType { get; set; }
        /// <summary>
        /// Holds the configured lube type. Save and Initialize write it, and
        /// RestoreParameterSettings copies it back into AutoLubeType.
        /// </summary>
        [Param("Control")]
        public int AutoLubeTypeSettings { get; set; }
        /// <summary>
        /// 润机床开机运行总时间
        /// </summary>
        [Dyn]
        public double RunningTotalTime { get; set; }
        [Param("Control")]
        [Attr("Name", "${LS:Param.EnablePressDetect, 启用润滑油压检测}")]
        [Attr("Desc", "${LS:Param.DescEnablePressDetect, 是否启用润滑油压检测。是: 启用；否: 禁用。}")]
        [Attr("Tag", "Operator,Manufacturer,FS")]
        public bool EnablePressDetect { get; set; }

        /// <summary>
        /// 润滑油压检测检测
        /// </summary>
        [Attr("Port", "In")]
        [Attr("Desc", "${LS:Param.DescPressDetectOn, 润滑油压低}")]
        public bool PressDetectOn
        {
            get
            {
                // There is no backing field; every read and write goes straight through the input
                // port mapping.
                return PressDetectOn_PortMapping.GetValue();
            }
            set
            {
                PressDetectOn_PortMapping.SetValue(value);
            }
        }
        public InPortMapping<bool> PressDetectOn_PortMapping { get; private set; } = new InPortMapping<bool>(false);

        /// <summary>
        /// 润滑油油位检测
        /// </summary>
        [Attr("Port", "In")]
        [Attr("Desc", "${LS:Param.DescLevelDetectOn, 润滑油位低}")]
        public bool LevelDetectOn
        {
            get
            {
                return LevelDetectOn_PortMapping.GetValue();
            }
            set
            {
                LevelDetectOn_PortMapping.SetValue(value);
            }
        }
        public InPortMapping<bool> LevelDetectOn_PortMapping { get; private set; } = new InPortMapping<bool>(false);

        //上次计时的时刻（Ticks）
        public long PreCountTime { set; get; }

        /// <summary>
        /// 润滑
        /// </summary>
        [Attr("Port", "Out")]
        [Attr("Desc", "${LS:Param.DescOn, 润滑端口}")]
        public bool On
        {
            get { return On_PortMapping.GetValue(); }
            set
            {
                // Works only on a real change. When switching off, the run totals are cleared and
                // the configured type is restored before the port is written.
                if (On != value)
                {
                    if (value == false)
                    {
                        ClearRunData();
                        RestoreParameterSettings();
                    }
                    On_PortMapping.SetValue(value);
                }
            }
        }
        public OutPortMapping<bool> On_PortMapping { get; private set; } = new OutPortMapping<bool>(false);

        /// <summary>
        /// 需要润滑的轴
        /// </summary>
        public LubeAxis this[int index]
        {
            // A missing key throws KeyNotFoundException from the dictionary. The setter ignores
            // null, and because it uses Add, assigning an existing key throws, so axes can be
            // filled only once.
            get { return AxesDict[index]; }
            set
            {
                if (value != null)
                {
                    AxesDict.Add(index, value);
                }
            }
        }
        #region Ini配置后才运行
        /// <summary>
        /// Becomes true after the first Initialization. From then on the setters check values
        /// against each other, and Load is not repeated.
        /// </summary>
        private bool isInitialized;
        #endregion
        public bool Load
        {
            set
            {
                // Whatever value is assigned is ignored; any assignment deserializes the persisted
                // values into this instance.
                SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
            }
        }
        public bool Save
        {
            set
            {
                // The current AutoLubeType is copied into AutoLubeTypeSettings first, so the
                // persisted settings and any later restore use the type in effect at save time.
                AutoLubeTypeSettings = AutoLubeType;
                SerializationContext context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }

        public string Name { get; set; }
        /// <summary>
        /// Sets the defaults while isInitialized is false, so the LubeDurationTime setter stores 10
        /// without checking it. Name is set before registration because it is the key passed to the
        /// dynamic registry.
        /// </summary>
        private Lube()
        {
            AutoLubeType = (int)LubeType.None;
            RunningTotalTime = 0;
            AutoTimeInterval = 10;
            AutoDistanceInterval = 1000;
            LubeDurationTime = 10;
            ManualLubeCount = 1;
            ExecutedManualLubeCount = 0;
            ManualFeedSpeed = 1000;
            ManualOn = false;
            ManualAutoLube = false;
            IsAutoLubeOn_DistanceInterval = false;
            Name = "Lube";
            PreCountTime = 0;
            DataManager.DynManager.RegisteDynInstance(this.Name, this);
        }
        public void Initialization()
        {
            // The persisted values are loaded only on the first call. Setting the flag afterwards
            // turns on the range checks in the parameter setters.
            if (!isInitialized)
            {
                //以基本参数都没有加载过标记为准
                Load = true;
                isInitialized = true;
            }
        }
        /// <summary>
        /// Accepts values in the half-open range (minValue, maxValue] and throws with a localized
        /// message naming that range otherwise.
        /// </summary>
        private void Check_L_GE(double p, double minValue, double maxValue)
        {
            if (!(p > minValue && p <= maxValue))
            {
                throw new Exception(string.Format(Localizer.LS("WoodUI.Controls.ValidationFailureTemp1", "验证失败：输入值应在({0},{1}]之间"), minValue, maxValue));
            }
        }
        /// <summary>
        /// Same as Check_L_GE but with an open upper bound: p must be strictly between minValue and
        /// maxValue.
        /// </summary>
        private void Check_L_G(double p, double minValue, double maxValue)
        {
            if (!(p > minValue && p < maxValue))
            {
                throw new Exception(string.Format(Localizer.LS("WoodUI.Controls.PValidationFailureTemp2", "验证失败：输入值应在({0},{1})之间"), minValue, maxValue));
            }
        }
        /// <summary>
        /// Throws on a null or empty path. Keys that no case matches are ignored. On a first call
        /// the values are assigned while isInitialized is still false, so duration and delay are
        /// not checked against each other; the Load at the end can then overwrite them with
        /// persisted values.
        /// </summary>
        public void Initialize(LuaNet.NLua lua, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("Lube:Invalid Path!");
            }
            var keyValues = lua.GetTableItemsByPath(path);
            foreach (var key in keyValues)
            {
                switch (key.Key.ToString())
                {
                    case "ManualFeedSpeed":
                        double manualFeedSpeed = Convert.ToDouble(key.Value);
                        if (manualFeedSpeed <= 0)
                        {
                            throw new ArgumentException("Lube: Invalide Value of ManualFeedSpeed!");
                        }
                        ManualFeedSpeed = manualFeedSpeed;
                        break;
                    // Only 0 to 3 are accepted. The value is written to both the live type and the
                    // configured type, so a later restore returns to it.
                    case "AutoLubeType":
                        int autoLubeType = Convert.ToInt32(key.Value);
                        if (autoLubeType < 0 || autoLubeType > 3)
                        {
                            throw new ArgumentException("Lube: Invalide Value of LubeType!");
                        }
                        AutoLubeType = autoLubeType;
                        AutoLubeTypeSettings = autoLubeType;
                        break;
                    case "AutoTimeInterval":
                        double autoTimeInterval = Convert.ToDouble(key.Value);
                        if (autoTimeInterval <= 0)
                        {
                            throw new ArgumentException("Lube: Invalide Value of AutoTimeInterval!");
                        }
                        AutoTimeInterval = autoTimeInterval;
                        break;
                    case "AutoDistanceInterval":
                        double autoDistanceInterval = Convert.ToDouble(key.Value);
                        if (autoDistanceInterval <= 0)
                        {
                            throw new ArgumentException("Lube: Invalide Value of AutoDistanceInterval!");
                        }
                        AutoDistanceInterval = autoDistanceInterval;
                        break;
                    case "LubeDurationTime":
                        double lubeDurationTimes = Convert.ToDouble(key.Value);
                        if (lubeDurationTimes <= 0)
                        {
                            throw new ArgumentException("Lube: Invalide Value of LubeDurationTimes!");
                        }
                        LubeDurationTime = lubeDurationTimes;
                        break;
                    case "ManualLubeCount":
                        int manualLubeCount = Convert.ToInt32(key.Value);
                        if (manualLubeCount < 0)
                        {
                            throw new ArgumentException("Lube: Invalide Value of ManualLubeCount!");
                        }
                        ManualLubeCount = manualLubeCount;
                        break;
                    case "PressDetectDelayTime":
                        double pressDetectDelayTime = Convert.ToDouble(key.Value);
                        if (pressDetectDelayTime < 0)
                        {
                            throw new ArgumentException("Lube: Invalide Value of PressDetectDelayTime!");
                        }
                        PressDetectDelayTime = pressDetectDelayTime;
                        break;
                    case "EnablePressDetect":
                        // Boolean.Parse accepts only true or false text, ignoring case, and throws
                        // a FormatException on anything else.
                        bool enablePressDetect = Boolean.Parse(key.Value.ToString());
                        EnablePressDetect = enablePressDetect;
                        break;
                }
            }
            // Start and end points are checked against the axis limits on the queued list before
            // they are copied into the dictionary.
            IsAxesLimit(lubeAxisList);
            LubeAxesNum = lubeAxisList.Count;
            // Each queued axis becomes key i, with its name taken from the global axis table at
            // its absolute index.
            for (int i = 0; i < LubeAxesNum; i++)
            {
                int idx = lubeAxisList[i].Index;
                string axisName = (string)Bravevia.Phoenix.Framework.Phoenix.G.Axes[idx].Name;
                this[i] = new LubeAxis(axisName);
                this[i].Index = idx;
                this[i].StartPoint = lubeAxisList[i].StartPoint;
                this[i].EndPoint = lubeAxisList[i].EndPoint;
                this[i].IsNeedLube = lubeAxisList[i].IsNeedLube;
            }
            // Called last so that the one-time load and the switch to checked setters come after
            // the Lua values are in place.
            Initialization();
        }
        public void AddLubeAxis(int idx)
        {
            // The queued axis is given zero for both start and end. IsAxesLimit treats equal start
            // and end as invalid, so Initialize widens it to the axis's full travel range.
            LubeAxis axis = new LubeAxis("TempLube");
            axis.Index = idx;
            axis.StartPoint = 0;
            axis.EndPoint = 0;
            axis.IsNeedLube = true;
            lubeAxisList.Add(axis);
        }
        /// <summary>
        /// The idx is a dictionary key, not an axis number. An unknown key is silently ignored. The
        /// pair of assignments through this[idx] reach the same LubeAxis object.
        /// </summary>
        internal void UpdateAxis(int idx, double start, double end)
        {
            LubeAxis axis;
            if (AxesDict.TryGetValue(idx, out axis))
            {
                axis.StartPoint = start;
                axis.EndPoint = end;
                this[idx].StartPoint = axis.StartPoint;
                this[idx].EndPoint = axis.EndPoint;
            }
        }
        /// <summary>
        /// 计算轴累计距离
        /// </summary>
        private void CountDistance(object o, EventArgs e)
        {
            // Runs on each major timer tick after Launch. For every axis that needs lube, it adds
            // the absolute change in position since the last tick: for example, a move from 10 to
            // 25 and back to 15 adds 15 and then 10, giving 25. Distance keeps adding up in every
            // machine state.
            int state = (int)Bravevia.Phoenix.Framework.Phoenix.G.Ch0.State;
            int i = 0;
            //记录符合润滑条件的轴
            for (int idx = 0; idx < this.LubeAxesNum; idx++)
            {
                if (this[idx].IsNeedLube)
                {
                    //需要润滑的绝对坐标轴序号
                    int axol = this[idx].Index;
                    double p = Bravevia.Phoenix.Framework.Phoenix.G.Axes[axol].Position;
                    double cal = Math.Abs(p - this[idx].PreCoordinate);
                    AxesDict[idx].RunDistances = AxesDict[idx].RunDistances + cal;
                    this[idx].PreCoordinate = p;
                    // RunDistances is divided by 1000 before the comparison. With the default
                    // interval of 1000, an axis triggers once its RunDistances reaches 1,000,000.
                    if (((this[idx].RunDistances / 1000)).CompareTo(AutoDistanceInterval) >= 0)
                    {
                        i++;
                    }
                }
            }
            // Lubrication is requested only when at least one axis has reached the interval, the
            // machine is not homing and the type is distance-based.
            if ((state != (int)MachineState.Homing) && i > 0 && (this.AutoLubeType == (int)LubeType.AutoLubeByDistance))
            {
                //上升沿脉冲启动润滑
                IsAutoLubeOn_DistanceInterval = true;
            }
        }
        /// <summary>
        /// 计算时间
        /// </summary>
        private void CountTime(object o, EventArgs e)
        {
            // Time is added only while the channel is in the Run state, as elapsed milliseconds.
            // For example, 20,000,000 ticks add 2000.
            if ((int)Bravevia.Phoenix.Framework.Phoenix.G.Ch0.State == (int)MachineState.Run)
            {
                long now = DateTime.Now.Ticks;
                long delta = now - PreCountTime;
                RunningTotalTime += new TimeSpan(delta).TotalMilliseconds;
                PreCountTime = now;
            }
            else
            {
                // Moving the reference time forward outside Run keeps idle time out of the next
                // Run tick.
                PreCountTime = DateTime.Now.Ticks;
            }
        }
        /// <summary>
        /// 清除累计时间和距离
        /// </summary>
        public void ClearRunData()
        {
            // Only axes marked as needing lube are reset. PreCoordinate is left as it is, so the
            // next tick counts only movement made from then on.
            RunningTotalTime = 0;
            for (int idx = 0; idx < this.LubeAxesNum; idx++)
            {
                if (this[idx].IsNeedLube)
                {
                    this[idx].RunDistances = 0;
                }
            }
        }
        /// <summary>
        /// 软件润滑关闭后，恢复配置文件中的润滑参数设置
        /// </summary>
        public void RestoreParameterSettings()
        {
            // Puts back the type saved in AutoLubeTypeSettings, undoing any change made to
            // AutoLubeType while lubrication was running.
            int type = this.AutoLubeTypeSettings;
            if (type != this.AutoLubeType)
            {
                this.AutoLubeType = type;
            }
        }
        /// <summary>
        /// 判断润滑轴起止点是否超限位
        /// </summary>
        private void IsAxesLimit(List<LubeAxis> axesInfo)
        {
            // Any start or end point outside [LowerLimit, UpperLimit], or a start equal to the
            // end, replaces both with the full limits. For example, with limits of -100 and 500, a
            // start and end of 0 and 0 become -100 and 500.
            for (int idx = 0; idx < axesInfo.Count; idx++)
            {
                int axol = axesInfo[idx].Index;
                if (axesInfo[idx].StartPoint < Bravevia.Phoenix.Framework.Phoenix.G.Axes[axol].LowerLimit
                    || axesInfo[idx].StartPoint > Bravevia.Phoenix.Framework.Phoenix.G.Axes[axol].UpperLimit
                    || axesInfo[idx].EndPoint < Bravevia.Phoenix.Framework.Phoenix.G.Axes[axol].LowerLimit
                    || axesInfo[idx].EndPoint > Bravevia.Phoenix.Framework.Phoenix.G.Axes[axol].UpperLimit
                    || axesInfo[idx].StartPoint == axesInfo[idx].EndPoint)
                {
                    axesInfo[idx].StartPoint = Bravevia.Phoenix.Framework.Phoenix.G.Axes[axol].LowerLimit;
                    axesInfo[idx].EndPoint = Bravevia.Phoenix.Framework.Phoenix.G.Axes[axol].UpperLimit;
                }
            }
        }
        /// <summary>
        /// 软件启动自动润滑
        /// </summary>
        public void Launch()
        {
            // Positions and time are seeded first. Otherwise the first tick would count the whole
            // current position as travel and, with PreCountTime still 0, all the time since
            // DateTime ticks began.
            for (int idx = 0; idx < this.LubeAxesNum; idx++)
            {
                if (this[idx].IsNeedLube)
                {
                    //需要润滑的绝对坐标轴序号
                    int axol = this[idx].Index;
                    this[idx].PreCoordinate = Bravevia.Phoenix.Framework.Phoenix.G.Axes[axol].Position;
                }
            }
            PreCountTime = DateTime.Now.Ticks;
            // Each call adds one more subscription, so calling Launch twice without Terminate in
            // between makes every tick count distance and time twice.
            Runtime.Instance.Application.MajorTimer.Tick += CountDistance;
            Runtime.Instance.Application.MajorTimer.Tick += CountTime;
        }
        /// <summary>
        /// 软件关闭自动润滑
        /// </summary>
        public void Terminate()
        {
            // Removes one subscription of each handler; the totals collected so far are kept.
            Runtime.Instance.Application.MajorTimer.Tick -= CountDistance;
            Runtime.Instance.Application.MajorTimer.Tick -= CountTime;
        }
        public void Dispose()
        {
            // It only suppresses finalization. The timer handlers stay attached until Terminate is
            // called.
            GC.SuppressFinalize(this);
        }
    }
}
