/*
 * Holds one drive parameter's descriptive data (category, number, name, limits, unit, input style,
 * choice strings) together with its current and EEP values, for display through data binding. Each
 * settable property stores its field and then raises a change notification under its own name.
 * Range and COMBOText are computed on read. The four transfer methods hand this entry to a
 * ParameterCommunication object that the entry creates for itself, and return that object's
 * result. AttrIsValid reads single bits of the Attribute word.
 */
using System;

namespace ServoDriverRS232
{
    /// <summary>
    /// 参数条目实体类
    /// 对应于Lambda5驱动器中标准对象属性中定义的参数
    /// </summary>
    public class ParameterEntry : ModelBase
    {
        #region 私有成员

        private int assortment;
        private int no;
        private int min;
        private int max;
        private int value;
        private int eepValue;
        private int attribute;
        private int type;
        private ParameterInputType inputType;
        private double increaseValue;
        private int accuracy;
        private string[] inputs;

        #endregion

        private string parameterName = string.Empty;
        private string unit = string.Empty;
        private string message = string.Empty;

        /// <summary>
        /// Private auto-property holding the communication helper; each entry gets its own instance
        /// in the constructor, so the transfer methods below work on this entry alone.
        /// </summary>
        private ParameterCommunication m_ParaCom { get; set; }

        /// <summary>
        /// 初始化对象
        /// </summary>
        public ParameterEntry()
        {
            m_ParaCom = new ParameterCommunication();
        }

        #region 属性

        /// <summary>
        /// 参数分类 1~100
        /// </summary>
        public int Assortment
        {
            get { return assortment; }
            set
            {
                assortment = value;
                // The string passed here must match the property name exactly; a misspelled name
                // raises an event that bound views cannot match to a property, so they would not
                // refresh.
                OnPropertyChanged("Assortment");
            }
        }

        /// <summary>
        /// 参数编号
        /// </summary>
        public int No
        {
            get { return no; }
            set
            {
                no = value;
                OnPropertyChanged("No");
            }
        }

        /// <summary>
        /// 参数名称
        /// </summary>
        public string ParameterName
        {
            get { return parameterName; }
            set
            {
                parameterName = value;
                OnPropertyChanged("ParameterName");
            }
        }

        /// <summary>
        /// 参数最小值
        /// </summary>
        public int Min
        {
            get { return min; }
            set
            {
                min = value;
                OnPropertyChanged("Min");
            }
        }

        /// <summary>
        /// 参数最大值
        /// </summary>
        public int Max
        {
            get { return max; }
            set
            {
                max = value;
                OnPropertyChanged("Max");
            }
        }

        /// <summary>
        /// 参数范围
        /// </summary>
        public string Range
        {
            // Built from the backing fields on every read, e.g. Min -10 and Max 100 give "-10 ~
            // 100". None of the setters raises a notification named Range.
            get { return string.Format("{0} ~ {1}", min, max); }
        }

        /// <summary>
        /// 参数实际值
        /// </summary>
        public virtual int Value
        {
            // Value and EepValue are virtual, so a derived entry can replace how they are read and
            // stored; the base versions still raise their notifications.
            get { return value; }
            set
            {
                // The field has the same name as the setter's implicit parameter, so the this.
                // prefix is required; without it the parameter would be assigned to itself and the
                // stored value would never change.
                this.value = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// EEP中的参数值
        /// </summary>
        public virtual int EepValue
        {
            get { return eepValue; }
            set
            {
                eepValue = value;
                OnPropertyChanged("EepValue");
            }
        }

        /// <summary>
        /// 参数属性
        /// </summary>
        public int Attribute
        {
            get { return attribute; }
            set
            {
                attribute = value;
                OnPropertyChanged("Attribute");
            }
        }

        /// <summary>
        /// 参数类型
        /// </summary>
        public int Type
        {
            get { return type; }
            set
            {
                type = value;
                OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// 参数输入类型
        /// </summary>
        public ParameterInputType InputType
        {
            get { return inputType; }
            set
            {
                inputType = value;
                OnPropertyChanged("InputType");
            }
        }

        /// <summary>
        /// 参数增量
        /// </summary>
        public double IncreaseValue
        {
            get { return increaseValue; }
            set
            {
                increaseValue = value;
                OnPropertyChanged("IncreaseValue");
            }
        }

        /// <summary>
        /// 参数精度
        /// </summary>
        public int Accuracy
        {
            get { return accuracy; }
            set
            {
                accuracy = value;
                OnPropertyChanged("Accuracy");
            }
        }

        /// <summary>
        /// 参数单位
        /// </summary>
        public string Unit
        {
            get { return unit; }
            set
            {
                unit = value;
                OnPropertyChanged("Unit");
            }
        }

        /// <summary>
        /// 参数COMBO选择字符串数组
        /// </summary>
        public string[] Inputs
        {
            get { return inputs; }
            set
            {
                inputs = value;
                OnPropertyChanged("Inputs");
            }
        }

        /// <summary>
        /// COMBO文本
        /// </summary>
        public string COMBOText
        {
            get
            {
                string text = string.Empty;
                // With no choice strings the text is empty rather than a null reference.
                if (inputs == null) { return string.Empty; }
                // Items are joined with no separator, e.g. {"Off", "On"} gives "OffOn".
                foreach (string item in inputs)
                {
                    text += item;
                }
                return text;
            }
            // Assignments are accepted and discarded, so a binding that writes back does not
            // throw, and the text always comes from Inputs.
            set { }
        }

        /// <summary>
        /// 参数说明
        /// </summary>
        public string Message
        {
            get { return message; }
            set
            {
                message = value;
                OnPropertyChanged("Message");
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 接收驱动器的参数值
        /// </summary>
        public bool ReceiveValue()
        {
            // The entry passes itself to the helper, and the helper's boolean result is returned
            // unchanged; ReceiveEepValue, SendValue and Receive below follow the same pattern.
            return m_ParaCom.ReceiveValue(this);
        }

        /// <summary>
        /// 接收驱动器的EEP参数值
        /// </summary>
        public bool ReceiveEepValue()
        {
            return m_ParaCom.ReceiveEepValue(this);
        }

        /// <summary>
        /// 设置驱动器的参数值
        /// </summary>
        public bool SendValue()
        {
            return m_ParaCom.SendValue(this);
        }

        /// <summary>
        /// 接收驱动器的参数
        /// </summary>
        public bool Receive()
        {
            return m_ParaCom.Receive(this);
        }

        /// <summary>
        /// 参数属性是否有效
        /// </summary>
        /// <param name="bit">属性对应的位</param>
        /// <returns></returns>
        public bool AttrIsValid(ParameterAttrBit bit)
        {
            // The enum value is used as a shift count, not as a mask: Reboot (0x04) tests 1 << 4 =
            // 0x10, GainInhibit (0x01) tests 0x02, and Readonly (0x08) tests 0x100. So an
            // Attribute of 0x10 makes only Reboot report true.
            if ((this.Attribute & (1 << (int)bit)) != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 参数属性
        /// </summary>
        public enum ParameterAttrBit
        {
            /// <summary>
            /// AT校正禁止对象
            /// </summary>
            GainInhibit = 0x01,

            /// <summary>
            /// 再起动对象
            /// </summary>
            Reboot = 0x04,

            /// <summary>
            /// 特殊对象
            /// </summary>
            SpecialUser = 0x05,

            /// <summary>
            /// 显示禁止
            /// </summary>
            DisplayDisable = 0x06,

            /// <summary>
            /// 未使用
            /// </summary>
            Unused = 0x07,
            /// <summary>
            /// 只读
            /// </summary>
            Readonly = 0x08
        }
        #endregion
    }
}
