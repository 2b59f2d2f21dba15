/*
 * Describes one step of a path chain and emits C# source fragments for reading or writing it.
 * Every generated name (itemN, getN, setN) is drawn lazily from one static counter shared by all
 * instances and then cached, so numbering depends on the order names are first read across all
 * items. BodyString builds a getter or setter body: items with a PreItem get a runtime
 * check-and-bail prefix, then a statement chosen by TypeEnum that uses this item's names and
 * PreItem's VarSMString. The emitted text assumes variables such as current, item, check, value
 * and GetUnitBoard exist where it is inserted.
 */
using System;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 编译项
    /// </summary>
    public class CompileItem
    {
        /// <summary>
        /// 索引
        /// </summary>
        private static int __index;

        /// <summary>
        /// 索引
        /// </summary>
        public static int Index { get { return __index++; } }

        /// <summary>
        /// 类型全称
        /// </summary>
        private string typeFullName = null;

        /// <summary>
        /// 类型全称
        /// </summary>
        public string TypeFullName { get { return typeFullName; } }

        /// <summary>
        /// 路径
        /// </summary>
        private string path;

        /// <summary>
        /// 路径
        /// </summary>
        public string Path { get { return path; } set { path = value; } }

        /// <summary>
        /// 类型
        /// </summary>
        private Type type;

        /// <summary>
        /// 类型
        /// </summary>
        public Type Type { get { return type; } set { type = value; } }

        /// <summary>
        /// 键
        /// </summary>
        private string key = "";

        /// <summary>
        /// 键
        /// </summary>
        public string Key { get { return key; } set { key = value; } }

        /// <summary>
        /// 类型枚举
        /// </summary>
        private TypeEnum typeEnum = TypeEnum.Property;

        /// <summary>
        /// 类型枚举
        /// </summary>
        public TypeEnum TypeEnum { get { return typeEnum; } set { typeEnum = value; } }

        /// <summary>
        /// 上一个单元
        /// </summary>
        private CompileItem preItem = null;

        /// <summary>
        /// 上一个单元
        /// </summary>
        public CompileItem PreItem { get { return preItem; } set { preItem = value; } }

        /// <summary>
        /// 变量代码
        /// </summary>
        private string varSMString;

        /// <summary>
        /// 获取变量名
        /// </summary>
        public string VarSMString
        {
            // Draws one counter number on first read and caches it, so later reads return the same
            // name. VarString also produces an item prefix but draws its own number, so the two
            // names on one item differ, for example item4 and item7.
            get
            {
                if (varSMString == null)
                {
                    varSMString = string.Format("item{0}", Index);
                }

                return varSMString;
            }
        }

        /// <summary>
        /// 定义代码
        /// </summary>
        public string DefineSMString { get; } = "_Type_ @_Name_@ = new _Type_(target, \"@_Key_@\");";

        /// <summary>
        /// 变量代码
        /// </summary>
        private string varGMString;

        /// <summary>
        /// 获取变量名
        /// </summary>
        public string VarGMString
        {
            // Uses the same lazy pattern with a get prefix. FuncString uses that prefix too but
            // draws a separate number, and isCache in the Process methods picks which of the two a
            // getter returns.
            get
            {
                if (varGMString == null)
                {
                    varGMString = string.Format("get{0}", Index);
                }

                return varGMString;
            }
        }

        /// <summary>
        /// 定义代码
        /// </summary>
        public string DefineGMString { get; } = "Func<_Type_> @_Name_@ = () => target[\"@_Key_@\"];";

        /// <summary>
        /// 变量
        /// </summary>
        private string varString;

        /// <summary>
        /// 变量名
        /// </summary>
        public string VarString
        {
            // This is the name CompileEntity.BuildDynamic emits for each item's variable line.
            get
            {
                if (varString == null)
                {
                    varString = string.Format("item{0}", Index);
                }

                return varString;
            }
        }

        /// <summary>
        /// 方法
        /// </summary>
        private string funcString;

        /// <summary>
        /// 函数
        /// </summary>
        public string FuncString
        {
            // BuildStatic reads this right after ActionString, so when both are fresh its number
            // is one higher than the setter's.
            get
            {
                if (funcString == null)
                {
                    funcString = string.Format("get{0}", Index);
                }

                return funcString;
            }
        }

        /// <summary>
        /// 方法
        /// </summary>
        private string actionString;
        /// <summary>
        /// 方法名
        /// </summary>
        public string ActionString
        {
            get
            {
                if (actionString == null)
                {
                    actionString = "set" + Index.ToString();
                }

                return actionString;
            }
        }

        /// <summary>
        /// 变量定义
        /// </summary>
        public string VarDefineString { get; } = "public _Type_ @_Name_@ = _Expression_;";

        /// <summary>
        /// 函数定义
        /// </summary>
        public string FuncDefineString { get; } = "protected Func<_Type_> @_Name_@ = _Expression_;";

        /// <summary>
        /// 函数定义
        /// </summary>
        public string ActionDefineString { get; } = "protected Action<_Type_> @_Name_@ = _Expression_;";



        /// <summary>
        /// 内部属性方法体
        /// </summary>
        /// <param name="isSet">是否是设置方法</param>
        /// <param name="isCache">是否是缓存方法</param>
        /// <returns></returns>
        public string BodyString(bool isSet, bool isCache)
        {
            string retString;
            // The first item in a chain has nothing to check and emits no prefix. Later
            // items prepend the generated type check and interrupt when it fails.
            if (PreItem == null)
            {
                retString = string.Empty;
            }
            else
            {
                // Joining the pieces yields, for a setter, the check text followed by ;if (!check)
                // {continue;}; and for a getter ;if (!check) { return null;};.
                string checkCode = BodyCheckValueString;
                string interruptCode = ";if (!check) {" + TryInterrupt(isSet) + "};";
                retString = checkCode + interruptCode;
            }
            
            // TypeEnum selects the statement appended after the prefix. A value not listed here
            // leaves only the prefix, or an empty string for a first item.
            switch (TypeEnum)
            {
                // Array is the one kind that cannot start a chain: ProcessArray throws when
                // PreItem is null, for getters and setters alike.
                case TypeEnum.Array:
                    retString += ProcessArray(PreItem, isSet, isCache);
                    break;
                case TypeEnum.Index:
                    retString += ProcessIndex(PreItem, isSet, isCache);
                    break;
                case TypeEnum.StringIndex:
                    // StringIndex shares ProcessIndex with Index; the flag switches the generated
                    // setter from IndexItems to Items.
                    retString += ProcessIndex(PreItem, isSet, isCache, true);
                    break;
                case TypeEnum.Property:
                    retString += ProcessProperty(PreItem, isSet, isCache);
                    break;
                case TypeEnum.Dynamic:
                    retString += ProcessDynamic(PreItem, isSet, isCache);
                    break;
                case TypeEnum.Expando:
                    retString += ProcessExpando(PreItem, isSet, isCache);
                    break;
            }

            return retString;
        }

        /// <summary>
        /// 中断返回
        /// </summary>
        /// <param name="isSet">写入目标是否存在</param>
        /// <returns></returns>
        public string TryInterrupt(bool isSet)
        {
            // continue compiles only inside a loop, so a generated setter body must be placed in
            // one. The getter form returns null, so the generated getter needs a return type that
            // accepts null.
            if (isSet)
            {
                return "continue;";
            }
            else
            {
                return " return null;";
            }
        }

        /// <summary>
        /// 内部清理
        /// </summary>
        /// <returns></returns>
        public string BodyCheckValueString
        {
            get
            {
                // In this generated template, a null key or a null current value fails the check.
                // An IUnitBoard current value is indexed into item, failing when the key equals
                // the type's identifier property name. A CExpando is indexed through IndexItems
                // for int keys and Items for string keys. Any other value passes only if its type
                // is assignable to _type_. Here _key_ and _type_ are literal placeholder text.
                return @"
if (_key_ == null) {
    check = false;
}
else if (current == null) {
    check = false;
}
else if (current is IUnitBoard) {
    item = ((IUnitBoard)current)[_key_];
    if (_key_ == _type_.__group__IndentifierPropertyName) {
        check = false;
    }
}
else if (current.GetType() == typeof(CExpando) && _key_.GetType() == typeof(int)) {
    item = ((CExpando)current).IndexItems[(int)_key_];
}
else if (current.GetType() == typeof(CExpando) && _key_.GetType() == typeof(string)) {
    item = ((CExpando)current).Items[(string)_key_];
}
else if (!_type_.IsAssignableFrom(current.GetType())) {
    check = false;
}
else {
    check = true;
}
";
            }
        }

        /// <summary>
        /// 属性
        /// </summary>
        /// <param name="pre">上一个单元</param>
        /// <param name="isSet">是否是设置方法</param>
        /// <param name="isCache">是否是缓存方法</param>
        /// <returns>代码</returns>
        private string ProcessProperty(CompileItem pre, bool isSet, bool isCache)
        {
            // A first item reads or writes through its own variables. A later item assigns item,
            // which the check prefix filled, and then notifies the previous item's value as an
            // IUnitBoard.
            if (pre == null)
            {
                if (isSet)
                {
                    return string.Format("{0}.Value = value;", VarSMString);
                }
                else
                {
                    // isCache picks VarGMString over FuncString; both carry the get prefix, so
                    // only their numbers differ.
                    return string.Format("return {0}; ", isCache ? VarGMString : FuncString);
                }
            }
            else
            {
                if (isSet)
                {
                    // Double braces are string.Format escapes for literal braces. If PreItem's
                    // VarSMString is item3, this yields item = value; if (GetUnitBoard) {
                    // ((item3.Value) as IUnitBoard).Changed(this); }.
                    return string.Format("item = value; if (GetUnitBoard) {{ (({0}.Value) as IUnitBoard).Changed(this); }}", pre.VarSMString, isCache ? VarGMString : FuncString);
                }
                else
                {
                    return string.Format("return {0}; ", isCache ? VarGMString : FuncString);
                }

            }
        }

        /// <summary>
        /// 数组
        /// </summary>
        /// <param name="pre">上一个单元</param>
        /// <param name="isSet">是否是设置方法</param>
        /// <param name="isCache">是否是缓存方法</param>
        /// <returns>代码</returns>
        private string ProcessArray(CompileItem pre, bool isSet, bool isCache)
        {
            if (pre == null)
            {
                // Generation stops here, because an Array item reaches its array only through
                // PreItem.
                throw new Exception("错误代码0001");
            }
            else
            {
                if (isSet)
                {
                    // The generated SetValue and GetValue calls use a variable named index, which
                    // must be in scope where the body is placed. The setter targets the previous
                    // item's variable and the getter this item's getter name.
                    return string.Format("{0}.SetValue(value, index);", pre.VarSMString);
                }
                else
                {
                    return string.Format("return {0}.GetValue(index);", isCache ? VarGMString : FuncString);
                }
            }
        }

        /// <summary>
        /// 值
        /// </summary>
        /// <param name="pre">上一个单元</param>
        /// <param name="isSet">是否是设置方法</param>
        /// <param name="isCache">是否是缓存方法</param>
        /// <param name="isStringIndex">是否是字符串索引</param>
        /// <returns>代码</returns>
        private string ProcessIndex(CompileItem pre, bool isSet, bool isCache, bool isStringIndex = false)
        {
            if (pre == null)
            {
                if (isSet)
                {
                    return string.Format("{0}.Value = value;", VarSMString);
                }
                else
                {
                    // This matches the property case except that the returned name is wrapped in
                    // parentheses.
                    return string.Format("return ({0});", isCache ? VarGMString : FuncString);
                }
            }
            else
            {
                if (isSet)
                {
                    if (isStringIndex)
                    {
                        // The indexer argument written into the code is this item's getter name.
                        // With PreItem item2, isCache false and FuncString get6, the line starts
                        // ((item2.Value) as CExpando).Items[get6] = value;.
                        return string.Format("(({2}.Value) as CExpando).Items[{0}] = value; if (GetUnitBoard) {{ ((({2}.Value) as CExpando).Items[{0}] as IUnitBoard).Changed(this); }}", isCache ? VarGMString : FuncString, Key, pre.VarSMString);
                    }
                    else
                    {
                        // Integer indexes go through IndexItems, the same CExpando collection the
                        // check template uses for int keys.
                        return string.Format("(({2}.Value) as CExpando).IndexItems[{0}] = value; if (GetUnitBoard) {{ ((({2}.Value) as CExpando).IndexItems[{0}] as IUnitBoard).Changed(this); }}", isCache ? VarGMString : FuncString, Key, pre.VarSMString);
                    }
                }
                else
                {
                    return string.Format("return {0};", isCache ? VarGMString : FuncString);
                }
            }
        }

        /// <summary>
        /// 动态
        /// </summary>
        /// <param name="pre">上一个单元</param>
        /// <param name="isSet">是否是设置方法</param>
        /// <param name="isCache">是否是缓存方法</param>
        /// <returns>代码</returns>
        private string ProcessDynamic(CompileItem pre, bool isSet, bool isCache)
        {
            if (pre == null)
            {
                if (isSet)
                {
                    return string.Format("{0}.Value = value;", VarSMString);
                }
                else
                {
                    return string.Format("return ({0});", isCache ? VarGMString : FuncString);
                }
            }
            else
            {
                if (isSet)
                {
                    // The previous item's value is indexed directly, with no CExpando cast, and
                    // always with FuncString whatever isCache says. For example this gives
                    // item2.Value[get6] = value; followed by the Changed notification on that
                    // element.
                    return string.Format("{2}.Value[{1}] = value; if (GetUnitBoard) {{ (({2}.Value[{1}]) as IUnitBoard).Changed(this); }}", isCache ? VarGMString : FuncString, FuncString, pre.VarSMString);
                }
                else
                {
                    return string.Format("return {0};", isCache ? VarGMString : FuncString);
                }
            }
        }

        /// <summary>
        /// 扩展
        /// </summary>
        /// <param name="pre">上一个单元</param>
        /// <param name="isSet">是否是设置方法</param>
        /// <param name="isCache">是否是缓存方法</param>
        /// <returns>代码</returns>
        private string ProcessExpando(CompileItem pre, bool isSet, bool isCache)
        {
            if (pre == null)
            {
                if (isSet)
                {
                    return string.Format("{0}.Value = value;", VarSMString);
                }
                else
                {
                    return string.Format("return ({0});", isCache ? VarGMString : FuncString);
                }
            }
            else
            {
                if (isSet)
                {
                    // This mirrors the string-index setter, except that the key is always
                    // FuncString, whatever isCache says.
                    return string.Format("(({2}.Value) as CExpando).Items[{1}] = value; if (GetUnitBoard) {{ ((({2}.Value) as CExpando).Items[{1}] as IUnitBoard).Changed(this);}}", isCache ? VarGMString : FuncString, FuncString, pre.VarSMString);
                }
                else
                {
                    return string.Format("return {0};", isCache ? VarGMString : FuncString);
                }
            }
        }
    }
}
