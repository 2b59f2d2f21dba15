/*
 * Holds one tunable parameter with a horizontal and a vertical value, and converts between the
 * stored value and what the grid shows or accepts. Getters format double values to three decimals,
 * or convert them through UnitService when the unit needs it and the SLU unit system is active.
 * Setters skip edits that match the current value within 1e-9. Otherwise GetInputValue rounds or
 * converts the input, and DoCheck/CheckValue validate it against the range parsed at construction;
 * a failed check throws with a localized message. A stored change clears Owner.IsFinished, and a
 * language change re-raises Name and Description.
 */
using System;
using System.Linq;
using System.Text;
using Bravevia.Phoenix.MotionControl.QEC;

namespace NcTune.QEC
{
    public class QECDataEntity: GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Stored values before any display conversion; after an edit a double entry may hold a
        /// double or a string, so all readers go through ToString and parsing.
        /// </summary>
        internal object VerticalValue;
        internal object HorizontalValue;

        public string DescriptionKey { get; set; }

        public string Name
        {
            get
            {
                // Concatenates the localized direction text and the localized name text, in that
                // order.
                return ICSharpCode.Core.ResourceService.GetString(directKey) + ICSharpCode.Core.ResourceService.GetString(nameKey);
            }
        }

        public string Description { get { return ICSharpCode.Core.ResourceService.GetString(DescriptionKey); } }

        public object VerticalDisplayValue
        {
            get
            {
                return GetDisplayValue(VerticalValue, false);
            }
        }

        public object VerticalDisplayInputValue
        {
            get
            {
                return GetDisplayValue(VerticalValue, true);
            }
            set
            {
                // In SLU mode the compared value is the converted input-form string, so typing
                // back the value already shown counts as no change and leaves Owner.IsFinished as
                // it was.
                if (Math.Abs(double.Parse(GetCompareValue(VerticalValue).ToString()) - double.Parse(value.ToString())) < 1e-9)
                    return;
                // GetInputValue throws when validation fails, so on bad input the stored value and
                // Owner.IsFinished stay unchanged.
                VerticalValue = GetInputValue(value);
                // Owner is dereferenced here, so entities edited through these setters need an
                // owner passed to the constructor.
                Owner.IsFinished = false;
            }
        }

        public object HorizontalDisplayValue
        {
            get
            {
                return GetDisplayValue(HorizontalValue, false);
            }
        }

        public object HorizontalDisplayInputValue
        {
            get
            {
                return GetDisplayValue(HorizontalValue, true);
            }
            set
            {
                if (Math.Abs(double.Parse(GetCompareValue(HorizontalValue).ToString()) - double.Parse(value.ToString())) < 1e-9)
                    return;
                HorizontalValue = GetInputValue(value);
                Owner.IsFinished = false;
            }
        }

        public string Unit
        {
            get
            {
                // The displayed unit is derived from actualUnit at each read, so it follows the
                // current unit system.
                return Bravevia.Phoenix.Framework.UnitService.MetricToSLU_Unit(actualUnit);
            }
        }

        /// <summary>
        /// actualUnit is the stored unit used for conversion and in range messages; minValue and
        /// maxValue are set only by ParseRange.
        /// </summary>
        private string actualUnit;
        private double maxValue;
        private double minValue;
        private CheckType checkType;
        private string rangeString;
        private Type valueType;
        private string nameKey;
        private string directKey;
        /// <summary>
        /// 拥有者
        /// </summary>
        internal InnerQECDebugViewModel Owner;

        #region 数据校验方法
        /// <summary>
        /// Tests an already-parsed value against the configured rule; each failure path fills
        /// message from a resource format with the bounds and unit.
        /// </summary>
        private bool CheckValue(object value, out string message)
        {
            message = string.Empty;
            if (checkType == CheckType.Check_Enum)
            {
                // Enum checks compare strings exactly, so with range "0,1,2" the value 1 passes
                // but 3 fails, and so would "1.0".
                if (rangeString.Split(',').Contains(value.ToString()))
                    return true;
                else
                {
                    message = string.Format(ICSharpCode.Core.ResourceService.GetString("NcTune.QEC.EnumInvalidValue"), rangeString);
                    return false;
                }
            }
            else
            {
                double targetValue = double.Parse(value.ToString());
                switch (checkType)
                {
                    case CheckType.Check_L_G:
                        // With range "0,10": Check_L_G rejects 0 and 10, Check_L_GE accepts 10,
                        // Check_LE_G accepts 0, and Check_LE_GE accepts both.
                        if (targetValue > minValue && targetValue < maxValue)
                            return true;
                        else
                        {
                            var format = ICSharpCode.Core.ResourceService.GetString("NcTune.QEC.LGInvalidValue");
                            message = Bravevia.Phoenix.Framework.UnitService.MetricToSLU_Msg(string.Format(format, minValue, maxValue, actualUnit));
                            return false;
                        }
                    case CheckType.Check_L_GE:
                        if (targetValue > minValue && targetValue <= maxValue)
                            return true;
                        else
                        {
                            var format = ICSharpCode.Core.ResourceService.GetString("NcTune.QEC.LGEInvalidValue");
                            message = Bravevia.Phoenix.Framework.UnitService.MetricToSLU_Msg(string.Format(format, minValue, maxValue, actualUnit));
                            return false;
                        }
                    case CheckType.Check_LE_G:
                        if (targetValue >= minValue && targetValue < maxValue)
                            return true;
                        else
                        {
                            var format = ICSharpCode.Core.ResourceService.GetString("NcTune.QEC.LEGInvalidValue");
                            message = Bravevia.Phoenix.Framework.UnitService.MetricToSLU_Msg(string.Format(format, minValue, maxValue, actualUnit));
                            return false;
                        }
                    case CheckType.Check_LE_GE:
                        if (targetValue >= minValue && targetValue <= maxValue)
                            return true;
                        else
                        {
                            var format = ICSharpCode.Core.ResourceService.GetString("NcTune.QEC.LEGEInvalidValue");
                            message = Bravevia.Phoenix.Framework.UnitService.MetricToSLU_Msg(string.Format(format, minValue, maxValue, actualUnit));
                            return false;
                        }
                    default:
                        // Reached for any check type other than the four range kinds and
                        // Check_Enum.
                        message = "数据校验失败！校验类型配置错误。";
                        return false;
                }
            }
        }

        /// <summary>
        /// Entry point for validation: NULL check type always passes, and an empty range string
        /// always fails.
        /// </summary>
        private bool DoCheck(object value, out string message)
        {
            try
            {
                message = string.Empty;
                if (checkType == CheckType.NULL)
                    return true;

                if (string.IsNullOrWhiteSpace(rangeString))
                {
                    message = string.Format("数据校验字符串为空！请检查。");
                    return false;
                }

                // Int entries must parse as int, so "2.5" throws here and the catch reports the
                // type error.
                if (valueType == typeof(int))
                {
                    var tempValue = int.Parse(value.ToString());
                    return CheckValue(tempValue, out message);
                }
                else if (valueType == typeof(double) || valueType == typeof(float))
                {
                    var tempValue = double.Parse(value.ToString());
                    return CheckValue(tempValue, out message);
                }
                else
                {
                    return CheckValue(value, out message);
                }
            }
            catch
            {
                message = ICSharpCode.Core.ResourceService.GetString("NcTune.QEC.TypeError");
                return false;
            }
        }

        /// <summary>
        /// Splits the range into min and max for range checks only; enum ranges are kept as a list.
        /// With "0,100", minValue is 0 and maxValue is 100. With fewer than two parts, both bounds
        /// stay 0.
        /// </summary>
        private void ParseRange()
        {
            if (string.IsNullOrWhiteSpace(rangeString) || checkType == CheckType.NULL || checkType == CheckType.Check_Enum)
                return;
            string[] temp = rangeString.Split(',');
            if (temp.Length >= 2)
            {
                minValue = double.Parse(temp[0]);
                maxValue = double.Parse(temp[1]);
            }
        }
        #endregion

        #region 显示值处理方法
        /// <summary>
        /// Returns the stored value in the unit the user edits in, for the no-change comparison.
        /// </summary>
        private object GetCompareValue(object value)
        {
            if (Bravevia.Phoenix.Framework.UnitService.NeedToSLU(actualUnit) && Bravevia.Phoenix.Framework.UnitService.UnitSystem ==  Bravevia.Phoenix.MotionControl.Channel.UnitType.SLU)
                return GetDisplayValue(value, true);
            return value;
        }
        private object GetDisplayValue(object value, bool isInput)
        {
            // Only double entries are formatted; ints, strings and unparsable text are returned as
            // they are.
            if (valueType == typeof(double))
            {
                double data;
                if (double.TryParse(value.ToString(), out data))
                {
                    if (Bravevia.Phoenix.Framework.UnitService.NeedToSLU(actualUnit) && Bravevia.Phoenix.Framework.UnitService.UnitSystem ==  Bravevia.Phoenix.MotionControl.Channel.UnitType.SLU)
                    {
                        if (isInput)
                        {
                            // Input form keeps full precision so edits round-trip; the read-only
                            // form below is cut to four decimals.
                            double temp = Bravevia.Phoenix.Framework.UnitService.MetricToSLU(data, actualUnit);
                            return temp.ToString();
                        }
                        else
                        {
                            double temp = Bravevia.Phoenix.Framework.UnitService.MetricToSLU(data, actualUnit);
                            return temp.ToString("F4");
                        }
                    }
                    else
                    {
                        // Without conversion the value shows three decimals, e.g. 1.23456 becomes
                        // "1.235".
                        return data.ToString("F3");
                    }
                }
                else
                    return value;
            }
            else
                return value;
        }
        /// <summary>
        /// Turns user input into the stored form, validates it, and throws on failure.
        /// </summary>
        private object GetInputValue(object value)
        {
            var result = value;
            double rtn;
            if (valueType == typeof(double) && double.TryParse(result.ToString(), out rtn))
            {
                // Rounds half away from zero to three decimals, e.g. 0.0625 becomes 0.063.
                result = Math.Round(rtn, 3, MidpointRounding.AwayFromZero);
                if (Bravevia.Phoenix.Framework.UnitService.NeedToSLU(actualUnit) && Bravevia.Phoenix.Framework.UnitService.UnitSystem ==  Bravevia.Phoenix.MotionControl.Channel.UnitType.SLU)
                {
                    // In SLU mode the result is replaced by the parsed input converted back with
                    // MetricFromSLU, and is stored as a string.
                    result = Bravevia.Phoenix.Framework.UnitService.MetricFromSLU(rtn, actualUnit).ToString();
                }
            }
            string message;
            if (!DoCheck(result, out message))
            {
                throw new Exception(message);
            }
            return result;
        }

        #endregion

        internal QECDataEntity(string direction, string name,string description, object horizontalValue, object verticalValue, string unit,
            Type type, CheckType checkType = CheckType.NULL, string range = "", InnerQECDebugViewModel owner = null )
        {
            Owner = owner;
            this.DescriptionKey = description;
            this.HorizontalValue = horizontalValue;
            this.VerticalValue = verticalValue;
            actualUnit = unit;
            this.checkType = checkType;
            rangeString = range;
            valueType = type;
            // Must follow the assignment of rangeString and checkType, which ParseRange reads.
            ParseRange();
            this.directKey = direction;
            this.nameKey = name;
            // Static event subscription keeps this entity reachable for as long as the resource
            // service is.
            ICSharpCode.SharpDevelop.SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;
        }

        private void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            // Name and Description are computed from resources at each read, so a change
            // notification is enough to refresh them.
            this.RaisePropertyChanged(() => Name);
            this.RaisePropertyChanged(() => Description);
        }
    }
}
