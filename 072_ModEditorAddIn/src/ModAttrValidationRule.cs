/*
 * Checks an edited key through the AttrObj held in the bound ValidationParams. Without an AttrObj
 * the value is accepted; otherwise AttrObj.CheckKeyIsValid decides, and the message it fills is
 * trimmed into the result.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace ModEditor.AddIn
{
    /// <summary>
    /// 正在编辑的<see cref="AttrObj"/>对象属性值是否有效
    /// </summary>
    public class ModAttrValidationRule : ValidationRule
    {
        /// <summary>
        /// 绑定参数。参数名称的Path属性对应
        /// </summary>
        public ValidationParams Data
        {
            get;
            set;
        }

        /// <summary>
        /// 验证属性名称。所有的名字：Name
        /// </summary>
        public string Field
        {
            get;
            set;
        }

        /// <summary>
        /// 当前属性
        /// </summary>
        internal AttrObj Attr
        {
            get
            {
                // Requires Data to be set; when Data.Data is not an AttrObj, this yields null.
                return this.Data.Data as AttrObj;
            }
        }

        /// <summary>
        /// 当前属性被隶属的对象
        /// </summary>
        internal IModModel ModModel
        {
            get
            {
                return this.Attr.Parent;
            }
        }
        
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var msg = string.Empty;
            // The default result is valid, so a missing AttrObj never blocks the edit.
            var res = new ValidationResult(true, new object());

            if (null != this.Attr)
            {
                res = new ValidationResult(this.Attr.CheckKeyIsValid(value?.ToString(), ref msg), msg.Trim());
            }

            return res;
        }
        
    }    
}
