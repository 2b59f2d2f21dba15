/*
 * Validates an edited cell of the IModModel taken from Data, choosing the check by Field. Name and
 * Value go to the model's own check methods, which fill the message. DataType is always accepted,
 * but its message collects the model's stored name and value errors so they can be shown in that
 * column. Any other Field is accepted with no message.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace ModEditor.AddIn
{
    /// <summary>
    /// 正在编辑的<see cref="IModModel"/>属性值是否有效
    /// </summary>
    public class ModDataValidationRule : ValidationRule
    {
        /// <summary>
        /// 数据源文件绑定参数。
        /// </summary>
        public ValidationParams ViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// 绑定参数。参数名称的Path属性对应<see cref="IModModel"/>的属性名称
        /// </summary>
        public ValidationParams Data
        {
            get;
            set;
        }

        /// <summary>
        /// 验证属性名称。所有的名字：Name、DataType、Value、ModType。
        /// </summary>
        public string Field
        {
            get;
            set;
        }

        /// <summary>
        /// 当前属性被隶属的文件
        /// </summary>
        internal ModViewModel ModViewModel
        {
            get
            {
                return this.ViewModel.Data as ModViewModel;
            }
        }

        /// <summary>
        /// 当前被隶属的文件的<see cref="IModModel"/>属性
        /// </summary>
        internal IModModel ModModel
        {
            get
            {
                return this.Data.Data as IModModel;
            }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var msg = string.Empty;
            var isValid = true;

            switch (this.Field)
            {
                case "Name":
                    {
                        // Expects a non-null value here, while the Value case passes null through
                        // to the model.
                        if (!this.ModModel.CheckNameIsValid(value.ToString(), ref msg))
                        {
                            isValid = false;
                        }
                    }
                    break;
                case "DataType":                    
                    // If only the name is invalid, the message is just the name message. If both
                    // are invalid, the two messages appear on separate lines. If only the value is
                    // invalid, a leading newline is left, and Trim removes it.
                    if (!this.ModModel.NameIsValid)
                    {
                        msg = this.ModModel.NameInvalidMessage;
                    }

                    if (!this.ModModel.ValueIsValid)
                    {
                        msg = msg + Environment.NewLine + this.ModModel.ValueInvalidMessage;
                    }

                    // This case never fails, so editing the DataType column is not blocked by
                    // errors in other fields.
                    isValid = true;

                    msg = msg.Trim();
                    break;
                case "Value":                    
                    if (!this.ModModel.CheckValueIsValid(value?.ToString(), ref msg))
                    {
                        isValid = false;
                    }                    
                    break;
                default:
                    break;
            }

            // The message is trimmed again, so a check that only adds whitespace produces an empty
            // message.
            return new ValidationResult(isValid, msg.Trim());
        }
        
    }    
}
