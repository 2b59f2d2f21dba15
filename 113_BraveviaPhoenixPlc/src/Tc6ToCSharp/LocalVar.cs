/*
 * Turns one PLC plain-variable declaration into the C# type name and initial-value text used when
 * emitting a POU's local fields, or accepts both directly from a caller. The declaration
 * constructor picks Type from the PLC elementary or derived type, takes the PLC initial value if
 * there is one, and otherwise falls back to a per-type default literal. It then runs CheckValue
 * and LocalizeStringValue(null). Unsupported types raise a VariableException flagged
 * CompileFlag.Error.
 */
using Bravevia.Phoenix.Framework;
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Plc.Tc6ToCSharp
{
    public class LocalVar : Variable
    {
        /// <summary>
        /// Network levels that use this variable. Pou.GetModuleLocalVarsString wraps a
        /// System.Double or non-localized System.String local in an Interlocked-backed property
        /// only when this set holds more than one level.
        /// </summary>
        internal HashSet<NetworkLevel> AssociatedNetworkLevels { get; } = new HashSet<NetworkLevel>();
        public LocalVar(varListPlainVariable var, string pre = "local")
            : base(var.name, pre)
        {
            if (var == null || var.type == null)
            {
                throw new VariableException(null,string.Format("关联变量{0}定义错误", Name), Name,CompileFlag.Error);
            }

            string defalutValue = "";
            // INT and LREAL both become System.Double with default 0, so integer PLC values are
            // emitted as doubles. wstring, string and the derived STRING all become System.String.
            switch (var.type.ItemElementName)
            {
                case ItemChoiceType1.BOOL:
                    {
                        Type = "System.Boolean";
                        defalutValue = "false";
                        break;
                    }
                case ItemChoiceType1.INT:
                    {
                        Type = "System.Double";
                        defalutValue = "0";
                        break;
                    }
                case ItemChoiceType1.LREAL:
                    {
                        Type = "System.Double";
                        defalutValue = "0";
                        break;
                    }
                case ItemChoiceType1.wstring:
                case ItemChoiceType1.@string:
                    {
                        Type = "System.String";
                        // The default is C# source text, here an empty string literal including
                        // its quotes, not the value itself.
                        defalutValue = "\"\"";
                        break;
                    }
                case ItemChoiceType1.derived:
                    {
                        dataTypeDerived dt = var.type.Item as dataTypeDerived;
                        if (dt == null)
                        {
                            throw new VariableException(null,string.Format("关联变量{0}类型错误", Name), Name,CompileFlag.Error);
                        }
                        // Derived types are matched by exact name: T or TON become TON, and C or
                        // CTU become CTU. Both are constructed with new and marked ExplicitReset,
                        // and any other derived name throws.
                        switch (dt.name)
                        {
                            case "T":
                            case "TON":
                                {
                                    Type = "TON";
                                    defalutValue = "new TON()";
                                    ExplicitReset = true;
                                    break;
                                }
                            case "C":
                            case "CTU":
                                {
                                    Type = "CTU";
                                    defalutValue = "new CTU()";
                                    ExplicitReset = true;
                                    break;
                                }
                            case "STRING":
                                {
                                    Type = "System.String";
                                    defalutValue = "\"\"";
                                    break;
                                }
                            default:
                                {
                                    throw new VariableException(null,string.Format("关联变量{0}类型错误", Name), Name,CompileFlag.Error);
                                }
                        }
                        break;
                    }
                default:
                    {
                        throw new VariableException(null,string.Format("关联变量{0}类型错误", Name), Name,CompileFlag.Error);
                    }
            }

            //如果定义的值是空值，使用plc中读出来的值
            if (var.initialValue != null && string.IsNullOrEmpty(Value))
            {
                // Only a simple initial value is used; other initial-value forms leave Value empty
                // and fall through to the default.
                valueSimpleValue p = var.initialValue.Item as valueSimpleValue;
                if (p != null)
                {
                    Value = p.value;
                }
            }
            //如果没有读出来的值，采用默认值
            if (string.IsNullOrEmpty(Value))
            {
                Value = defalutValue;
            }
            CheckValue();
            LocalizeStringValue(null);
        }

        /// <summary>
        /// Takes the type and value text as given, with no checking or defaulting; ExplicitReset
        /// stays false.
        /// </summary>
        public LocalVar(string name, string type, string value)
            : base(name, "local")
        {
            Type = type;
            Value = value;
        }
        /// <summary>
        /// Set true only for TON and CTU instances in the declaration constructor.
        /// </summary>
        public bool ExplicitReset
        {
            get;
            set;
        }
    }
}
