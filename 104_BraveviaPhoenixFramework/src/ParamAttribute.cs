/*
 * Declares three attributes for marking properties: ParamAttribute carries one type string through
 * its settable Type property, and the two Serializable attributes hold no data, so only their
 * presence matters.
 */
using System;

namespace Bravevia.Phoenix.Framework
{
    //标记属性集合保存的类型
    public partial class ParamAttribute : Attribute
    {
        string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public ParamAttribute(string type)
        {
            Type = type;
        }
    }
    //给Setting使用标记保存属性是否集合
    public class SerializableCollectionAttribute : Attribute
    {
        public SerializableCollectionAttribute()
        {
        }
    }
    //组合使用标记保存属性是否集合
    public class SerializableCombinationAttribute : Attribute
    {
        public SerializableCombinationAttribute()
        {
        }
    }
}
