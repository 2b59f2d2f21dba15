/*
 * Global variable from a PLC variable list, mapped onto one of three CLR types. Its initial value
 * comes from a simple value in the declaration or from a type default. Its call name points into
 * the refer-variable container of the network level that Element.GetVariableType set last.
 */
using System;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public class GlobalVar
        : Variable
    {
        public GlobalVar(varListPlainVariable var)
            : base(var.name, "Global")
        {
            if (var == null || var.type == null)
                throw new VariableException(null, String.Format("全局变量{0}定义错误", Name), Name,CompileFlag.Error);
            string valDefault = "";
            // Only LREAL, BOOL, the derived type named STRING, and wstring are accepted; anything
            // else raises a VariableException flagged Error.
            switch (var.type.ItemElementName)
            {
                case ItemChoiceType1.LREAL:
                    Type = "System.Double";
                    valDefault = "0";
                    break;
                case ItemChoiceType1.BOOL:
                    Type = "System.Boolean";
                    valDefault = "false";
                    break;
                case ItemChoiceType1.derived:
                    var item = (var.type.Item as dataTypeDerived);
                    if (item == null || item.name != "STRING")
                        throw new VariableException(null, String.Format("全局变量{0}类型错误", Name), Name, CompileFlag.Error);
                    Type = "System.String";
                    // The default is written as quoted source text, two double quotes, just as the
                    // other defaults are source literals.
                    valDefault = "\"\"";
                    break;
                case ItemChoiceType1.wstring:
                    Type = "System.String";
                    valDefault = "\"\"";
                    break;
                default:
                    throw new VariableException(null, String.Format("全局变量{0}类型错误", Name), Name,CompileFlag.Error);
            }

            //计算值
            if (var.initialValue != null && var.initialValue.Item != null)
            {
                // Only a simple value is taken. Other initial-value forms, and an empty value,
                // leave Value empty, so the type default applies below.
                var val = (var.initialValue.Item as valueSimpleValue);
                if (val != null)
                {
                    Value = val.value;

                }
            }

            if (string.IsNullOrEmpty(Value))
            {
                Value = valDefault;
            }
            CheckValue();
            LocalizeStringValue();
        }

        /// <summary>
        /// 目标执行段，Input将生成该段变量到代码中的访问代码
        /// </summary>
        public NetworkLevel TargetNetworkLevel
        {
            get;
            set;
        }

        /// <summary>
        /// 当前执行段
        /// </summary>
        public NetworkLevel CurrentNetworkLevel
        {
            get;
            set;
        }

        /// <summary>
        /// 读取变量的调用形式
        /// </summary>
        public override string CallName
        {
            // Picks the container from CurrentNetworkLevel. Normal, 0 and any combined or unlisted
            // value fall through to NormalReferVars. Example: Critical with Pre "P" and Name "x"
            // gives "CriticalReferVars.P_x".
            get
            {
                string levelKey = null;
                switch (this.CurrentNetworkLevel)
                {
                    case NetworkLevel.Idle:
                        levelKey = "IdleReferVars";
                        break;

                    case NetworkLevel.Critical:
                        levelKey = "CriticalReferVars";
                        break;

                    case NetworkLevel.Realtime:
                        levelKey = "RealtimeReferVars";
                        break;

                    case NetworkLevel.Normal:
                    default:
                        levelKey = "NormalReferVars";
                        break;
                }
                return String.Format("{0}.{1}_{2}", levelKey, Pre, Name);
            }
        }
    }

}
