/*
 * Adds to WaveForm a three-state Status enum, a helper that fills any ComboBox with an enum's
 * values, and the nested WaveSettingConfig class of persistent view settings. The helper pairs
 * each enum value's description text with the value converted to a byte, and binds those pairs as
 * the list's display and value. WaveSettingConfig holds panel sizes and expanded flags, import and
 * export folders, chart display options, sampling period bounds and defaults, and lists of
 * monitored items, custom expressions and a trigger condition. Chart options carry ChartSetting
 * attributes with English labels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Data;
using Bravevia.IMotion.Lib;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Runtime.CompilerServices;
using System.Drawing;
using DevComponents.DotNetBar.Charts;
using System.Net.Sockets;
using System.Drawing.Imaging;
using Application = System.Windows.Forms.Application;
namespace Bravevia.IMotion.UI
{
    public partial class WaveForm:BusinessForm, IReserveModeChanged, IReserveDisonnected
    {
        /// <summary>
        /// Values are set explicitly as 0, 1 and 2, so each state keeps its integer value even if
        /// the members are reordered.
        /// </summary>
        enum Status : int
        {
            Normal=0,
            Prepare=1,
            Picking=2,
        }


        
        /// <summary>
        /// linq查询包装枚举获取键值对
        /// <para>展示使用</para>
        /// </summary>
        internal static void LoadEnum<T>(ComboBox comboBox)
            where T : Enum
        {
            // Each member is projected to an anonymous object whose Text is its GetDescription
            // result and whose Value is the member converted to a byte. For example, a member with
            // underlying value 3 gives Value 3. A member whose value is outside 0 to 255 makes
            // Convert.ChangeType throw an OverflowException. ToList is required because
            // ComboBox.DataSource accepts only an IList or IListSource, not the lazy query that
            // Select returns.
            var d = Enum.GetValues(typeof(T)).Cast<T>().Select(p => new { Text = p.GetDescription(), Value = (byte)Convert.ChangeType(p, typeof(byte)) }).ToList();

            // DisplayMember and ValueMember name the anonymous type's Text and Value properties.
            // Renaming either property breaks the binding, and SelectedValue then returns the
            // boxed byte.
            comboBox.DataSource = d;
            comboBox.DisplayMember = "Text";
            comboBox.ValueMember = "Value";
        }
        

        /// <summary>
        /// 显示选项
        /// </summary>
        public class WaveSettingConfig : IWaveSetting
        {
            //配置选项宽度
            public int ConfigruationWidth { get; set; }
            //控制台高度
            public int ConsoleHeight { get; set; }
            //是否启用触发
            public bool EnableTrigger { get; set; }
            //导入目录
            public string ImportDir { get; set; }
            //导出目录
            public string ExportDir { get; set; }
            //是否展开配置
            public bool ConfigruationExpanded { get; set; } = true;
            //是否展开控制台
            public bool ConsoleExpanded { get; set; } = true;

            /// <summary>
            /// Keep and HighLengthPrompt have no ChartSetting attribute and default to true.
            /// </summary>
            public bool Keep { get; set; } = true;

            public bool HighLengthPrompt { get; set; } = true;

            //图表显示设置

            /// <summary>
            /// 背景颜色
            /// </summary>
            [ChartSetting("background color", ChartSettingAttribute.StringType.NotSet)]
            public Color BackColor { get; set; } = Color.White;

            /// <summary>
            /// PaletteGroup starts at NotSet, and the CustomPalette below holds its own colour
            /// list.
            /// </summary>
            [ChartSetting("color palette group", ChartSettingAttribute.StringType.NotSet)]
            public PaletteGroup PaletteGroup { get; set; } = PaletteGroup.NotSet;

            /// <summary>
            /// The initializer runs for each instance, so every WaveSettingConfig gets its own
            /// six-colour array. Editing one instance's palette in place leaves other instances
            /// unchanged.
            /// </summary>
            [ChartSetting("custom palette", ChartSettingAttribute.StringType.NotSet)]
            public Color[] CustomPalette { get; set; } = new Color[] { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Blue, Color.Purple };
            /// <summary>
            /// 垂直展示模式
            /// </summary>
            [ChartSetting("vertical axis display mode", ChartSettingAttribute.StringType.NotSet)]
            public VerticalMode VerticalMode { get; set; } = VerticalMode.Alone;

            /// <summary>
            /// 显示网格线
            /// </summary>
            [ChartSetting("show gridlines", ChartSettingAttribute.StringType.NotSet)]
            public bool ShowGridLine { get; set; } = false;
            /// <summary>
            /// 平滑程度
            /// </summary>
            public int Smooth { get; set; } = 0;
            /// <summary>
            /// 最大展示点数
            /// </summary>
            [ChartSetting("maximum display points", ChartSettingAttribute.StringType.NotSet)]
            public int MaxShowSum { get; set; } = 2000;
            /// <summary>
            /// 最大采集点数
            /// </summary>
            [ChartSetting("maximum collection points", ChartSettingAttribute.StringType.NotSet)]
            public int MaxPickSum { get; set; } = 500000;
            /// <summary>
            /// 超过最大采集点数后继续采集
            /// </summary>
            [ChartSetting("continue collecting after exceeding the maximum number of collection points", ChartSettingAttribute.StringType.NotSet)]
            public bool ContinueWhenOverCapacitySum { get; set; } = false;

            //最小采样周期
            public int MinNormalPeriod { get; set; } = 16;
            //最大采样周期
            public int MaxNormalPeriod { get; set; } = 255;
            //采样周期
            public int NormalPeriod { get; set; } = 16;
            /// <summary>
            /// 突发采样最小周期
            /// </summary>
            public int MinTriggerPeriod { get; set; } = 1;
            /// <summary>
            /// 突发采样最大周期
            /// </summary>
            public int MaxTriggerPeriod { get; set; } = 255;
            /// <summary>
            /// 突发采样周期
            /// </summary>
            public int TriggerPeriod { get; set; } = 1;

            /// <summary>
            /// 公共配置项<description 名称,address 地址,type 数据类型>
            /// </summary>
            public List<(string name, uint address, byte dataBits)> NormalItems { get; set; } = new List<(string name, uint address, byte dataBits)>();
            /// <summary>
            /// 自定义表达式
            /// </summary>
            public List<CustomWaveMonitorItem> CustomItems { get; set; } = new List<CustomWaveMonitorItem>();
            /// <summary>
            /// 触发采样条件
            /// </summary>
            public WaveTrigger TriggerCondition { get; set; } = new WaveTrigger();
        }
    }
}
