/*
 * Holds one parameter edited in an input dialog: its name, description, path, stored value, unit
 * and effect time, plus the conversion between the stored value and what the dialog shows. The
 * Unit setter keeps the given unit in actualUnit. When UnitService.UnitSystem is 1 and the unit
 * needs conversion, it stores the converted unit name and sets NeedConvert. DisplayValue and
 * InputDisplayValue pass a numeric Value through MetricToSLU with actualUnit, and SetValue
 * reverses this with MetricFromSLU. Every conversion therefore depends on Unit having been set
 * with the unit that Value is stored in.
 */
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 参数输入对话框的数据模型，用于传递输入责生成对话框需要绑定的数据
    /// </summary>
    public abstract class InputDataContext
    {
        /// <summary>
        /// 指示输入数值是否进行了转换
        /// </summary>
        public bool NeedConvert { get; protected set; }

        /// <summary>
        /// The unit exactly as passed to Unit, before any renaming; all value conversions use this,
        /// while Unit returns the possibly converted name.
        /// </summary>
        protected string actualUnit = string.Empty;
        private string unit = string.Empty;
        /// <summary>
        /// 参数生效范围，立即生效、装载文件生效、重启生效、断电重启后生效
        /// </summary>
        internal EffectTimes effecttime;
        /// <summary>
        /// 单位
        /// </summary>
        public virtual string Unit
        {
            get { return unit; }
            set
            {
                // Null or blank units are ignored, so the previous unit, actualUnit and
                // NeedConvert all stay as they were.
                if (string.IsNullOrWhiteSpace(value))
                    return;
                actualUnit = value;
                // This setter only ever sets NeedConvert to true; assigning a unit that needs no
                // conversion afterwards does not clear it.
                if (UnitService.UnitSystem == 1 && UnitService.NeedToSLU(value))
                {
                    //单位需要转换
                    NeedConvert = true;
                    value = UnitService.MetricToSLU_Unit(value);
                }
                unit = value;
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// 说明
        /// </summary>

        public virtual string Desc { get; set; }

        /// <summary>
        /// 路径
        /// </summary>
        public virtual string Path { get; set; }

        /// <summary>
        /// 真实值，建议存储在系统内部的国际制单位下的真实值
        /// </summary>
        public virtual object Value { get; set; }

        /// <summary>
        /// Cache for ValueType, filled on first read.
        /// </summary>
        private Type valuType;
        /// <summary>
        /// 值类型
        /// </summary>
        public virtual Type ValueType
        {
            get
            {
                // The type is taken from the first non-null Value seen and then kept, so assigning
                // a Value of another type later does not change ValueType; while Value is null it
                // returns null and tries again on the next read.
                if (valuType == null)
                    valuType = Value == null
                                   ? null
                                   : Value.GetType();
                return valuType;
            }
        }

        /// <summary>
        /// 显示值，将Value转换成适应当前单位体系的数值
        /// </summary>
        public virtual object DisplayValue
        {
            get
            {
                double actualValue;
                // Non-numeric values, such as text or bools, and a null Value pass through
                // unconverted.
                if (double.TryParse(Value?.ToString(), out actualValue))
                {
                    // Any Value whose text parses as a double is converted, including numeric
                    // strings: a Value of "5" becomes 5.0 and is passed to MetricToSLU with
                    // actualUnit.
                    return Framework.UnitService.MetricToSLU(actualValue, actualUnit);
                }
                return Value;
            }
        }

        /// <summary>
        /// 输入显示的数值
        /// </summary>
        public virtual object InputDisplayValue
        {
            get
            {
                double actualValue;
                // Computed the same way as DisplayValue; a subclass can override either one
                // separately.
                if (double.TryParse(Value?.ToString(), out actualValue))
                {
                    return Framework.UnitService.MetricToSLU(actualValue, actualUnit);
                }
                return Value;
            }
        }

        /// <summary>
        /// 生效范围
        /// </summary>
        public virtual string EffectTime
        {
            get
            {
                // Any other effecttime value falls through to the same "now" text as
                // EffectTimes.Now.
                if (effecttime == EffectTimes.Now)
                    return Localizer.LS("UI.Controls.Xaml_NowEffectTime", "立即生效");
                else if (effecttime == EffectTimes.Reloaded)
                    return Localizer.LS("UI.Controls.Xaml_ReloadEffectTime", "装载文件生效");
                else if (effecttime == EffectTimes.Restart)
                    return Localizer.LS("UI.Controls.Xaml_RestartEffectTime", "重启生效");
                else if (effecttime == EffectTimes.RestartPower)
                    return Localizer.LS("UI.Controls.Xaml_RestartPowerEffectTime", "断电重启后生效");
                return Localizer.LS("UI.Controls.Xaml_NowEffectTime", "立即生效");
            }
            set
            {
                EffectTimes actualEffectTimes;
                // Expects an EffectTimes member name such as "Restart", or a numeric string, not
                // the localized text the getter returns; text that does not parse leaves
                // effecttime unchanged.
                if (Enum.TryParse(value, out actualEffectTimes))
                    effecttime = actualEffectTimes;
            }
        }

        /// <summary>
        /// 设置数值，由这个界面赋值给内部数值，会根据具体情况做单位转换，是为DisplayValue
        /// </summary>
        public virtual bool SetValue(object inputValue, ref string errorMsg)
        {
            // Null is rejected with a localized message, and Value keeps its old content.
            if (inputValue == null)
            {
                errorMsg = Localizer.LS("UI.Controls.NullIsError", "不可以为空值！");
                return false;
            }
            double actualValue;
            // Numeric input is treated as a display-unit number and converted back to the internal
            // unit. For example, "12.5" parses to 12.5, and MetricFromSLU(12.5, actualUnit) is
            // stored. Non-numeric input is stored as given, and any non-null input returns true.
            if (double.TryParse(inputValue.ToString(), out actualValue))
            {
                inputValue = Framework.UnitService.MetricFromSLU(actualValue, actualUnit);
            }
            this.Value = inputValue;
            return true;
        }
    }
}
