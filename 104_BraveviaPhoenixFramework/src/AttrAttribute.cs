/*
 * Attaches key/value metadata to properties and turns a stored value into its presented form
 * through providers looked up by key. A shared static dictionary maps each key to one
 * IAttrProvider, and the static constructor fills it with ten providers before any AttrAttribute
 * is used. Each of those providers passes the value's string form, the accessor and its own key to
 * PhoenixFramework.Instance.TransStr. GetValue is the read path: a key with a provider yields the
 * provider's result, and any other key yields the raw value. IndexAttrAttribute pairs such a
 * key/value with an index string.
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.Messages;


namespace Bravevia.Phoenix.Framework
{
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public partial class AttrAttribute : Attribute
    {
        /// <summary>
        /// Registry shared by every AttrAttribute instance, keyed by provider Key with the default
        /// ordinal, case-sensitive string comparer, so "Desc" and "desc" would be different keys.
        /// </summary>
        static Dictionary<string, IAttrProvider> providers = new Dictionary<string, IAttrProvider>();
        /// <summary>
        /// 描述
        /// </summary>
        public const string DESC = "Desc";
        /// <summary>
        /// 名称
        /// </summary>
        public const string NAME = "Name";
        /// <summary>
        /// 标签
        /// </summary>
        public const string TAG = "Tag";
        /// <summary>
        /// 单位
        /// </summary>
        public const string UNIT = "Unit";
        /// <summary>
        /// 数据访问限制类型
        /// </summary>
        public const string ROR = "ROR";
        /// <summary>
        /// 服务器内部通讯点
        /// </summary>
        public const string PORT = "Port";
        /// <summary>
        /// 检测是否需要发送给UI客户端
        /// </summary>
        public const string CHECK = "Check";
        /// <summary>
        /// 格式化字符串
        /// </summary>
        public const string FORMAT = "Format";
        /// <summary>
        /// 系数，常用X10形式数字标识小数点: 5 表示 50 则实际值 5 / 10 = 0.5
        /// </summary>
        public const string MULTIPLE = "Multiple";
        /// <summary>
        /// 精度
        /// </summary>
        public const string PRECISION = "Precision";
        /// <summary>
        /// Runs once before the type is first used, so GetValue always sees these ten providers;
        /// later calls to RegisterAttrTagProvider can only add keys not already listed here.
        /// </summary>
        static AttrAttribute()
        {
            RegisterAttrTagProvider(new DescAttrProvider());
            RegisterAttrTagProvider(new NameTagProvider());
            RegisterAttrTagProvider(new UnitAttrProvider());
            RegisterAttrTagProvider(new TagAttrProvider());
            RegisterAttrTagProvider(new MultipleAttrProvider());
            RegisterAttrTagProvider(new FormatAttrProvider());
            RegisterAttrTagProvider(new CheckAttrProvider());
            RegisterAttrTagProvider(new PortAttrProvider());
            RegisterAttrTagProvider(new RORAttrProvider());
            RegisterAttrTagProvider(new PrecisionAttrProvider());
        }

        /// <summary>
        /// Key selects the provider at read time; Value is kept as given, and GetValue returns it
        /// unchanged when the key has no registered provider.
        /// </summary>
        public AttrAttribute(string key, object value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// 将属性的值进行转换
        /// </summary>
        /// <param name="accessor"></param>
        /// <returns></returns>
        public object GetValue(MemberAccessor accessor)
        {
            IAttrProvider provider;
            // Example: Key "Unit" with Value "mm" goes to UnitAttrProvider, which returns
            // TransStr(accessor, "Unit", "mm"); a key with no provider, such as "Custom", returns
            // the object "mm" as is.
            if (providers.TryGetValue(Key, out provider))
            {
                return provider.ProvideAttr(Value, accessor);
            }

            return Value;
        }

        /// <summary>
        /// Adds a provider under its Key unless that key is taken; a duplicate is ignored without
        /// error, so the first registration for a key stays in effect, including the ten from the
        /// static constructor.
        /// </summary>
        public static void RegisterAttrTagProvider(IAttrProvider provider)
        {
            if (!providers.ContainsKey(provider.Key))
            {
                providers.Add(provider.Key, provider);
            }
        }

        public string Key { get; private set; }
        public object Value { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public class IndexAttrAttribute : Attribute
    {
        AttrAttribute attr;
        string index;
        /// <summary>
        /// Value is always a string here, so the wrapped AttrAttribute's provider receives a
        /// string; Index is only stored and plays no part in GetValue.
        /// </summary>
        public IndexAttrAttribute(string index, string key, string value)
        {
            Attr = new AttrAttribute(key, value);
            Index = index;
        }
        public AttrAttribute Attr
        {
            get { return attr; }
            private set { attr = value; }
        }
        public string Index
        {
            get { return index; }
            private set { index = value; }
        }
    }

    /// <summary>
    /// Every provider below follows this pattern: Key returns the AttrAttribute constant it serves,
    /// and ProvideAttr forwards value.ToString() with that key and the accessor to TransStr, so a
    /// null value throws NullReferenceException before TransStr is reached.
    /// </summary>
    public sealed class DescAttrProvider : IAttrProvider
    {
        public string Key
        {
            get { return AttrAttribute.DESC; }
        }
        public object ProvideAttr(object value, MemberAccessor accessor)
        {
            return PhoenixFramework.Instance.TransStr(accessor, this.Key, value.ToString());
        }
    }

    public sealed class NameTagProvider : IAttrProvider
    {
        public string Key
        {
            get { return AttrAttribute.NAME; }
        }
        public object ProvideAttr(object value, MemberAccessor accessor)
        {
            return PhoenixFramework.Instance.TransStr(accessor, this.Key, value.ToString());
        }
    }

    public sealed class TagAttrProvider : IAttrProvider
    {
        public string Key
        {
            get { return AttrAttribute.TAG; }
        }
        public object ProvideAttr(object value, MemberAccessor accessor)
        {
            return PhoenixFramework.Instance.TransStr(accessor, this.Key, value.ToString());
        }
    }

    public sealed class UnitAttrProvider : IAttrProvider
    {
        public string Key
        {
            get { return AttrAttribute.UNIT; }
        }
        public object ProvideAttr(object value, MemberAccessor accessor)
        {
            return PhoenixFramework.Instance.TransStr(accessor, this.Key, value.ToString());
        }
    }

    /// <summary>
    /// Returns whatever TransStr yields for the factor's string form; no arithmetic with the factor
    /// happens here.
    /// </summary>
    public sealed class MultipleAttrProvider : IAttrProvider
    {
        public string Key
        {
            get { return AttrAttribute.MULTIPLE; }
        }
        public object ProvideAttr(object value, MemberAccessor accessor)
        {
            return PhoenixFramework.Instance.TransStr(accessor, this.Key, value.ToString());
        }
    }

    public sealed class FormatAttrProvider : IAttrProvider
    {
        public string Key
        {
            get { return AttrAttribute.FORMAT; }
        }
        public object ProvideAttr(object value, MemberAccessor accessor)
        {
            return PhoenixFramework.Instance.TransStr(accessor, this.Key, value.ToString());
        }
    }

    public sealed class CheckAttrProvider : IAttrProvider
    {
        public string Key
        {
            get { return AttrAttribute.CHECK; }
        }
        public object ProvideAttr(object value, MemberAccessor accessor)
        {
            return PhoenixFramework.Instance.TransStr(accessor, this.Key, value.ToString());
        }
    }

    public sealed class PortAttrProvider : IAttrProvider
    {
        public string Key
        {
            get { return AttrAttribute.PORT; }
        }
        public object ProvideAttr(object value, MemberAccessor accessor)
        {
            return PhoenixFramework.Instance.TransStr(accessor, this.Key, value.ToString());
        }
    }

    public sealed class RORAttrProvider : IAttrProvider
    {
        public string Key
        {
            get { return AttrAttribute.ROR; }
        }
        public object ProvideAttr(object value, MemberAccessor accessor)
        {
            return PhoenixFramework.Instance.TransStr(accessor, this.Key, value.ToString());
        }
    }
    public sealed class PrecisionAttrProvider : IAttrProvider
    {
        public string Key
        {
            get { return AttrAttribute.PRECISION; }
        }
        public object ProvideAttr(object value, MemberAccessor accessor)
        {
            return PhoenixFramework.Instance.TransStr(accessor, this.Key, value.ToString());
        }
    }
}
