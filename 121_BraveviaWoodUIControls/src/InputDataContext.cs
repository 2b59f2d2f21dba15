/*
 * Holds one bindable input value with its unit and effect-time label, and converts numbers between
 * stored and shown form through UnitService. Setting Unit keeps the given unit in actualUnit. When
 * the unit system is imperial and UnitService.NeedToSLU accepts the unit, the mapped unit goes
 * into Unit and NeedConvert is set. DisplayValue and InputDisplayValue pass numeric values through
 * MetricToSLU with actualUnit, and SetValue passes numeric input back through MetricFromSLU before
 * storing it. Unit should be set before values are shown or entered, since actualUnit starts
 * empty.
 */
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// 数据绑定上下文父类
    /// </summary>
    public abstract class InputDataContext
    {

        /// <summary>
        /// 是否需要转换
        /// </summary>
        public bool NeedConvert { get; protected set; } = false;

        /// <summary>
        /// 单位
        /// </summary>
        public virtual string Unit {
            get
            {
                return unit;
            }
            set
            {

                // Null or blank values leave both unit and actualUnit unchanged, so an earlier
                // unit stays in force.
                if (string.IsNullOrWhiteSpace(value))
                {
                    return;
                }
                // actualUnit keeps the unit as given for the conversion calls, while unit may hold
                // the mapped one for display.
                actualUnit = value;
                if (UnitService.UnitSystem == UnitType.Imperial)
                {
                    if (UnitService.NeedToSLU(value))
                    {
                        NeedConvert = true;
                        value = UnitService.MetricToSLU_Unit(value);
                    }
                }
                unit = value;
            }
        }
        public virtual string Name { get; set; }
        public virtual string Desc { get; set; }
        //数值路径 如：/1/3
        public virtual string Path { get; set; }

        private string unit = string.Empty;
        /// <summary>
        /// 数据
        /// </summary>
        public virtual object Value { get; set; }

        private System.Type valuType = null;
        /// <summary>
        /// 当前数据的数据类型
        /// </summary>
        public virtual System.Type ValueType
        {
            get
            {
                // The type is taken from the first non-null Value read and then cached; while
                // Value is null it is recomputed on each read.
                if (valuType == null)
                {
                    valuType = this.Value == null ? null : this.Value.GetType();
                }
                return valuType;
            }
        }
        /// <summary>
        /// 显示值
        /// </summary>
        public virtual Object DisplayValue {
            get
            {

                double v;
                // Any value whose text parses as a double, including a numeric string, is
                // converted; other values and null are returned as they are.
                if (double.TryParse(Value?.ToString(), out v))
                {
                    return UnitService.MetricToSLU(v, actualUnit);
                }
                else
                    return Value;
            }
        }

        /// <summary>
        /// 输入框的显示值
        /// </summary>
        public virtual Object InputDisplayValue
        {
            get
            {

                double v;
                if (double.TryParse(Value?.ToString(), out v))
                {
                    return UnitService.MetricToSLU(v, actualUnit);
                }
                else
                    return Value;
            }
        }

        /// <summary>
        /// 生效方式显示
        /// </summary>
        public virtual string EffectTime
        {
            get
            {
                // Each known EffectTimes member maps to its own localized label, and any other
                // value gets the Now label.
                if (effecttime == EffectTimes.Now)
                {
                    return Localizer.LS("UI.Controls.Xaml_NowEffectTime", "立即生效");
                }
                else if (effecttime == EffectTimes.Reloaded)
                {
                    return Localizer.LS("UI.Controls.Xaml_ReloadEffectTime", "装载文件生效");
                }
                else if (effecttime == EffectTimes.Restart)
                {
                    return Localizer.LS("UI.Controls.Xaml_RestartEffectTime", "重启生效");
                }
                else if (effecttime == EffectTimes.RestartPower)
                {
                    return Localizer.LS("UI.Controls.Xaml_RestartPowerEffectTime", "断电重启后生效");
                }
                else
                    return Localizer.LS("UI.Controls.Xaml_NowEffectTime", "立即生效");
            }
            set
            {
                EffectTimes t;
                // Enum.TryParse accepts member names or numeric text; when parsing fails,
                // effecttime keeps its previous value.
                if (Enum.TryParse( value,out t))
                {
                    effecttime = t;
                }
                
            }
        }

        /// <summary>
        /// 具体子类需要重写
        /// </summary>
        /// <param name="inputValue">输入的新数据</param>
        /// <param name="errorMsg">转化错误的话，放在这里</param>
        /// <returns></returns>
        public virtual bool SetValue(object inputValue, ref string errorMsg)
        {
            // Null input is rejected with a localized message and leaves Value unchanged.
            if (inputValue == null)
            {
                errorMsg = Phoenix.Localization.Localizer.LS("UI.Controls.NullIsError", "不可以为空值！");
                return false;
            }
            double v;
            // Numeric text is converted back with actualUnit; non-numeric input is stored
            // unchanged and still returns true.
            if (double.TryParse(inputValue.ToString(), out v))
            {
                inputValue = UnitService.MetricFromSLU(v, actualUnit);
            }
         
            Value = inputValue;
            return true;
        }

        protected string actualUnit = string.Empty;

        /// <summary>
        /// Defaults to Now, which EffectTime reports until a valid name is assigned.
        /// </summary>
        internal EffectTimes effecttime = EffectTimes.Now;
    }


   
}
