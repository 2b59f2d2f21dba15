/*
 * Holds load-monitoring settings and gives access to one InnerDiagnosisFactorMonitor per axis.
 * Several setters pass their value or command on to the MonitoringDiagnosisViewMode singleton. The
 * constructor assigns Load = true, so saved values are read back into this object as soon as it is
 * built. Initialize must run after Axes.Instance is ready, and only then does the indexer return
 * monitors. Start, Stop, Load and Save are write-only triggers that act only when set to true.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using System.Windows;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.Localization;
using static Bravevia.Phoenix.MotionControl.Core.Axes;
using Bravevia.Phoenix.Plc;

namespace Bravevia.Wood.UI.Controls
{
    public class MonitorinDiagnosisAddress : ISerializableObject, IDisposable
    {
        /// <summary>
        /// Empty until Initialize fills it with one monitor per axis; positions match axis indexes.
        /// </summary>
        List<InnerDiagnosisFactorMonitor> innerDiagnosisFactorMonitor;

        public string Name { get; set; } = "MonitorinDiagnosisAddress";
        public MonitorinDiagnosisAddress()
        {
            this.Name = "MonitorinDiagnosisAddress";
            // Setting this to true runs the Load setter, so persisted parameter values overwrite
            // the defaults during construction.
            this.Load = true;
            innerDiagnosisFactorMonitor = new List<InnerDiagnosisFactorMonitor>();
        }

        //不能在构造函数中执行调用，因为要等Axis实例初始化完才执行。
        public void Initialize()
        {
            for (int i = 0; i < Axes.Instance.Length; i++)
            {
                // Each call appends a new set of monitors without clearing the list first.
                innerDiagnosisFactorMonitor.Add(new InnerDiagnosisFactorMonitor(i));
            }
        }

        public InnerDiagnosisFactorMonitor this[int index]
        {
            get
            {
                // Returns null before Initialize has run; afterwards an index outside 0..Count-1
                // throws from the List indexer.
                if (innerDiagnosisFactorMonitor != null && innerDiagnosisFactorMonitor.Count > 0)
                {
                    return innerDiagnosisFactorMonitor[index];
                }
                else
                {
                    return null;
                }
            }
        }
      
        public bool IsOpenMonitorSucessed { get { return MonitoringDiagnosisViewMode.Instance.OpenMonitorSucessed; } }

        double tRQCalUnit = 1;
        [Param("Control")]
        [Attr("Name", "${LS:Mod.TRQCalUnit,负载监控计算单位}")]
        [Attr("Desc", "${LS:Mod.TRQCalUnit_Desc,负载监控的瞬时负载的计算单位，负载监控的瞬时负载输出值等于驱动器上传的负载监控的瞬时负载数值乘以负载监控计算单位。}")]
        [Attr("Tag", "Manufacturer")]
        public double TRQCalUnit { set
            {
                // Only 0.1 or 1 is accepted, compared by exact double equality; for example, 0.5
                // throws with a localized message listing both allowed values.
                double[] paramArray = { 0.1, 1 };
                if (!paramArray.Contains(value))
                    throw new Exception(string.Format(Localizer.LS("MonitorinDiagnosisAddress.ParamInputRangeTRQUnit", "验证失败: 输入值应是{0},{1}中的值"), paramArray[0], paramArray[1]));

                tRQCalUnit = value;
            } get { return tRQCalUnit; } }

        [Param("Control")]
        [Attr("Name", "${LS:Mod.MaxTRQ,最大负载率}")]
        [Attr("Desc", "${LS:Mod.MaxTRQ_Desc,最大负载率限制，根据实际伺服最大负载率设置。}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Unit", "%")]
        [Attr("Check", @"{LE = 0,GE = 1000}")]
        public int MaxTRQ { get; set; } = 300;

        double setLoadAlarm = 100;
        [Param("Control")]
        [Attr("Name", "${LS:Mod.SetLoadAlarm,设置负载报警}")]
        [Attr("Desc", "${LS:Mod.SetLoadAlarm_Desc,当单轴负载超过此值时报警。}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Unit", "%")]
        public double SetLoadAlarm
        {
            set
            {
                // Only values above the current MaxTRQ are rejected; with the default of 300, a
                // value of 350 throws, while 300 is stored.
                if ( value > MaxTRQ)
                    throw new Exception(string.Format(Localizer.LS("MonitorinDiagnosisAddress.ParamInputRangeTRQ", "验证失败: 输入值应在[{0},{1}]%之间"), 0, MaxTRQ));

                setLoadAlarm = value;
            }
            get
            {
                return setLoadAlarm;
            }
        }

        [Attr("Name", "${LS:Mod.AllowGetMonitorSlot,允许获取外置端口的值}")]
        [Attr("Desc", "${LS:Mod.AllowGetMonitorSlot_Desc,允许获取外置端口的值，当Nctune数据采集轴监视项3改为不为自定义监视项1且该轴需要获取外置端口值，则需要关掉该参数，该参数不会参数保存。}")]
        [Attr("Tag", "Manufacturer")]
        public bool AllowGetMonitorSlot { get; set; } = true;

        bool isOverloadAlarm = true;
        public bool IsOverloadAlarm { set { isOverloadAlarm = value; } get { return isOverloadAlarm; } }
        //启动负载监控采样
        public bool Start { set { if (value == false) { return; } MonitoringDiagnosisViewMode.Instance.Start(); } }
        //停止负载监控采样
        public bool Stop { set { if (value == false) { return; } MonitoringDiagnosisViewMode.Instance.Stop(); } }

        bool isShowMonitorSwitch = true;
        public bool IsShowMonitorSwitch
        {
            set
            {
                isShowMonitorSwitch = value;
                // Keeps the local field and the singleton in step so that the getter reflects what
                // was pushed.
                MonitoringDiagnosisViewMode.Instance.IsShowMonitorSwitch = value;
            }
            get { return isShowMonitorSwitch; }
        }
        bool isShowAlarmSwitch = false;
        public bool IsShowAlarmSwitch
        {
            set
            {
                isShowAlarmSwitch = value;
                MonitoringDiagnosisViewMode.Instance.IsShowAlarmSwitch = value;
            }
            get { return isShowAlarmSwitch; }
        }
        public void Dispose()
        {
            // Disposes the shared singleton, not any state held by this object.
            MonitoringDiagnosisViewMode.Instance.Dispose();
        }

        #region Persistence

        /// <summary>
        /// Gets this object's serialization context, reads the stored data through
        /// PresistenceService, and deserializes it into this object's properties.
        /// </summary>
        public bool Load { set { if (value == false) return; SerializationContext ctx = SerializationContext.GetContext(this); var ret = PresistenceService.Load(this); ctx.Deserialize(ret); } }

        /// <summary>
        /// Serializes the current property values through the context and writes them with
        /// PresistenceService.
        /// </summary>
        public bool Save { set { if (value == false) return; SerializationContext ctx = SerializationContext.GetContext(this); var ret = ctx.Serialize(); PresistenceService.Save(this, ret); } }

        #endregion
    }
}
