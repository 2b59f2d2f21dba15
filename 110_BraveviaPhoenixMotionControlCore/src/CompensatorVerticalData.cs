/*
 * Builds perpendicularity compensation entries and keeps the controller's copy in step with them.
 * Initialize creates Count parameters named Vertical0 onward and sends the Lua table once through
 * MCC.ReadSetting. Only after that does it subscribe to each parameter's ValueChanged, so any
 * later edit resends the whole table. OnAdjusted lets MCC's calibration refresh the raw position
 * of the parameter based on each adjusted axis.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 低配GCode3D垂直度补偿参数集合类
    /// </summary>
    public class CompensatorVerticalData : SerializableObjectBase, IDisposable
    {
        /// <summary>
        /// 垂直度补偿参数集
        /// </summary>
        [SerializableCollectionAttribute]
        public List<VerticalCompParam> Params { get; }

        /// <summary>
        /// 垂直度数量
        /// </summary>
        public int Count { get; set; } = 1;

        /// <summary>
        /// 是否在各轴设置为IsHome=true时发出警告
        /// </summary>
        public bool RemindOnIsHomeChanged { get; set; } = true;

        /// <summary>        
        /// 构造方法
        /// </summary>
        public CompensatorVerticalData(string name) : base(name)
        {
            Params = new List<VerticalCompParam>();
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        public bool Initialize()
        {
            // Count must be set before this runs, since it fixes how many parameters exist and how
            // many entries GetLuaString reads.
            for (int i = 0; i < Count; i++)
            {
                Params.Add(new VerticalCompParam("Vertical" + i.ToString(), this, RemindOnIsHomeChanged));
            }
            
            Load = true;

            ReadSetting();

            for (int i = 0; i < Count; i++)
            {
                Params[i].ValueChanged += OnParamValueChanged;
            }

            return true;
        }

        /// <summary>
        /// 响应MCC里的机械校准补偿方法
        /// </summary>
        public void OnAdjusted(List<int> axes)
        {
            for (int i = 0; i < axes.Count; i++)
            {
                // Only a parameter whose BaseIndex matches is updated; an axis used only as a
                // bevel axis is ignored.
                VerticalCompParam param = GetParamByAxisIndex(axes[i]);
                if (param != null)
                    param.UpdateRawPosition();
            }
        }

        private VerticalCompParam GetParamByAxisIndex(int index)
        {
            // Returns the first parameter with that base axis, or null when none uses it.
            foreach (VerticalCompParam param in Params)
            {
                if (param.BaseIndex == index)
                    return param;
            }
            return null;
        }


        private void OnParamValueChanged(object sender, EventArgs e)
        {
            ReadSetting();
        }

        private bool ReadSetting()
        {
            MCC mcc = MCC.Instance;

            string setString = GetLuaString();
            return mcc.ReadSetting(setString);
        }

        /// <summary>
        /// 转换为Lua脚本
        /// </summary>
        private string GetLuaString()
        {
            StringBuilder setString = new StringBuilder("Mcc = {");

            // On V6 the entries are wrapped in a VerticalParams sub-table, closed by the matching
            // brace further down.
            if (VersionInfo.IsV6)
                setString.AppendLine("VerticalParams = {");

            // Count is always the configured total, even when some entries are left out below, so
            // the indices sent can have gaps.
            setString.AppendLine($"Count = {Count};");

            List<int> usedAxes = new List<int>();

            for (int i = 0; i < Count; i++)
            {
                // An entry is sent only if it is enabled, has a non-zero angle and uses two
                // distinct axes, neither claimed by an earlier entry. For example, entry 0 on axes
                // 0 and 1 causes entry 1 on axes 1 and 2 to be skipped.
                if (Params[i].BevelIndex != Params[i].BaseIndex && Params[i].Enable && Params[i].ErrorAngle != 0 && !usedAxes.Contains(Params[i].BaseIndex) && !usedAxes.Contains(Params[i].BevelIndex))
                {
                    usedAxes.Add(Params[i].BaseIndex);
                    usedAxes.Add(Params[i].BevelIndex);

                    setString.AppendLine($"[{i}] = {{");
                    {
                        setString.AppendLine($"ErrorAngle = {Params[i].ErrorAngle};");
                        setString.AppendLine($"BevelAxis = {Params[i].BevelIndex};");
                        setString.AppendLine($"BaseAxis = {Params[i].BaseIndex};");
                    }
                    setString.AppendLine("};");
                }
            }

            if (VersionInfo.IsV6)
                setString.AppendLine("};");

            setString.AppendLine("};");
            return setString.ToString();
        }


        public void Dispose()
        {
            foreach (VerticalCompParam param in Params)
            {
                param.Dispose();
            }
        }
    }
}
