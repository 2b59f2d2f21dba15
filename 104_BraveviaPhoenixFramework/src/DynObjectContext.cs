/*
 * Keeps one context per dynamic object and uses reflection over the object's public non-indexed
 * properties to turn the object into text and back. The constructor snapshots those properties
 * into DItem entries keyed by name. Serialize writes each entry as a "Name=[value]" line, handing
 * IDynObject values to SerializeHelper.MapSerializeStringWithPo and other values to
 * PoSerializeString. Deserialize parses such lines and writes each value back through the DItem
 * with the same name, so a nested dynamic object travels as a bracketed payload inside its
 * parent's line.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Bravevia.Phoenix.Extensions.Abstractions;
using Bravevia.Phoenix.Framework;
using System.Collections.Concurrent;
using Bravevia.Phoenix.Log;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 动态序列化上下文
    /// <para>用于管理动态对象的序列化流程,方便后续扩展</para>
    /// <para>采用单例形式和一个动态对象绑定,当多次使用GetContext获得的同一个context是同一个实例</para>
    /// </summary>
    public class DynObjectContext
    {
        /// <summary>
        /// One shared map from dynamic object to its context, so every GetContext call for the same
        /// object (as judged by the object's equality) returns the same instance.
        /// </summary>
        static ConcurrentDictionary<IDynObject, DynObjectContext> contextItems = new ConcurrentDictionary<IDynObject, DynObjectContext>();

        /// <summary>
        /// 使用动态对象获得一个context,该访问器是线程安全的
        /// <para> context是动态对象的单例,每个动态对象的生命周期内,同一个动态对象返回相同的context实例 </para>
        /// <para> context是对象级别的 </para>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DynObjectContext GetContext(IDynObject obj)
        {
            if (obj == null)
                return null;
            // Under contention the factory may run more than once, but GetOrAdd returns only the
            // instance that was stored, so callers still share one context.
            return contextItems.GetOrAdd(obj, (key) => new DynObjectContext(key));
        }

        IDynObject target;
        Dictionary<string, DItem> ditems;
        /// <summary>
        /// context绑定的目标对象
        /// <para> 目标对象是context的生命周期中的动态对象实例 </para>
        /// </summary>
        public IDynObject Target
        {
            get { return target; }
            private set { target = value; }
        }
        /// <summary>
        /// 创建context,传入目标动态对象
        /// </summary>
        /// <param name="target"></param>
        public DynObjectContext(IDynObject target)
        {
            if(target == null)
                throw new ArgumentException("target is null");
            Target = target;
            ditems = new Dictionary<string, DItem>();
            // GetProperties works on the runtime type and includes inherited public properties, so
            // a derived object also exposes its base properties.
            foreach (var pi in target.GetType().GetProperties())
            {
                // Indexers are skipped because they need arguments. If a name repeats, as when a
                // derived property hides a base one, the first entry found is kept.
                if (pi.GetIndexParameters().Length > 0 || ditems.ContainsKey(pi.Name))
                    continue;
                ditems[pi.Name] = new DItem(target, pi) { Name = pi.Name };
            }
        }
        /// <summary>
        /// 序列化目标对象
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            var result = "";
            foreach (var item in this.ditems.Values)
            {
                var dobj = item.GetValue();

                var ser = dobj as IDynObject;
                //系统对象有Name属性,忽略它 
                if (ser == null)
                {
                    // A value that is not an IDynObject, including any null value, passes only
                    // when the property is called Name or its type is string, byte, Type, bool,
                    // int or uint. Any other type makes the whole serialization throw.
                    if (item.Name != "Name" && item.GetValueType() != typeof(string)
                        && item.GetValueType() != typeof(byte) && item.GetValueType() != typeof(Type)                        
                        && item.GetValueType() != typeof (Boolean)
                        && item.GetValueType() != typeof(Int32) && item.GetValueType() != typeof(UInt32) 
                        )
                        throw new Exception(string.Format("对象{0}的属性{1}需要继承系统接口IDynObject", this.Target.GetType().Name, item.Name));
                }
                // A null value that passed the check writes only the line break. That empty line
                // fails the regex in Deserialize, is logged and skipped, and the property keeps
                // its current value.
                if (ser != null)
                    result += item.Name + "=[" + SerializeHelper.MapSerializeStringWithPo(ser) + "]";
                else if (dobj != null)
                    result += item.Name + "=[" + SerializeHelper.PoSerializeString(dobj) + "]";
                result += "\n";
            }
            return result;
        }
        /// <summary>
        /// 反序列化目标对象
        /// </summary>
        /// <param name="data"></param>
        public void Deserialize(string data)
        {
            if (string.IsNullOrEmpty(data))
                return;

            using (System.IO.StringReader sr = new System.IO.StringReader(data))
            {
                while (true)
                {
                    string line = sr.ReadLine();
                    if (line == null)
                        break;
                    // The greedy (.*) runs to the last ']' on the line, so nested brackets stay
                    // inside the value: "Pos=[a=[1]]" gives key "Pos" and value "a=[1]". The match
                    // is not anchored, so any text before the key is ignored.
                    var match = System.Text.RegularExpressions.Regex.Match(line, @"(\w+)=\[(.*)\]");
                    if (!match.Success)
                    {
                        NLog.Log("exception", " ---- match error :  [ {0} ]", line);
                        continue;
                    }
                    string key = match.Groups[1].Value;
                    string val = (match.Groups.Count == 3) ? match.Groups[2].Value : "";

                    DItem item;
                    // A key with no matching property is logged together with the whole input and
                    // skipped; the remaining lines are still applied.
                    if (!this.ditems.TryGetValue(key, out item))
                    {
                        //异常处理
                        NLog.Log("exception", "item key error :  [key:{0} data:{1}]",
                            key, data);
                        continue;
                    }

                    if (item == null || item.GetValueType() == null)
                    {
                        NLog.Log("exception", "item key error :  [key:{0} data:{1}]",
                            key, val);
                        continue;
                    }

                    // The property's declared type chooses the parser, not the text. For
                    // IDynObject types, MapDeserializeStringWithPo builds a new object that
                    // replaces the current value; other types are parsed by PoDeserializeString
                    // into that type.
                    bool isPo = item.GetValueType().GetInterface("IDynObject") != null;
                    if (isPo)
                    {
                        IDynObject obj = SerializeHelper.MapDeserializeStringWithPo(val);                          
                        item.SetValue(obj);
                    }
                    else
                    {
                        var obj = SerializeHelper.PoDeserializeString(val, item.GetValueType());
                        item.SetValue(obj);
                    }
                }
            }
        }
        /// <summary>
        /// 动态对象属性项
        /// <para>用于自省动态对象</para>
        /// </summary>
        private class DItem
        {
            PropertyInfo info;
            IDynObject target;

            /// <summary>
            /// 创建一个动态对象属性项
            /// </summary>
            /// <param name="target"></param>
            /// <param name="info"></param>
            public DItem(IDynObject target, PropertyInfo info)
            {
                this.target = target;
                this.info = info;
            }

            /// <summary>
            /// 项名称
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// 得到属性项的值
            /// </summary>
            /// <returns></returns>
            public object GetValue()
            {
                //由于项是通过搜索与属性关联,所以需要重新检查一次Name
                //如果后续优化了对象属性部分,就不需要再检查了
                if (string.IsNullOrEmpty(this.Name))
                    this.Name = this.info.Name;
                if (this.info.GetIndexParameters().Length > 0)
                    return null;

                object val = null;
                try
                {
                    // Reflection wraps an exception thrown by the getter in a
                    // TargetInvocationException, so InnerException is the getter's own error.
                    val = info.GetValue(target, null);
                }
                catch(Exception ex)
                {
                    //子对象报错
                    if (ex.InnerException != null && ex.InnerException.InnerException != null)
                    {
                        // When the getter's error itself wraps another exception, the innermost
                        // one is logged and null is returned.
                        NLog.Log("error", "{0}.{1} get value false, type:{2}", this.target.ToString(), this.info.ToString(), ex.InnerException.InnerException.ToString());
                        return null;
                    }
                    // Any other failure is logged and falls through to return val, which is still
                    // null.
                    NLog.Log("error", "{0}.{1} get value false, type:{2}", this.target.ToString(), this.info.ToString(), ex.ToString());
                }
                return val;
            }

            /// <summary>
            /// 设置属性项的值
            /// </summary>
            /// <param name="obj"></param>
            public void SetValue(object obj)
            {
                NLog.Log("Info", "  obj:{2}final set item:{0}, info name:{1} and val:{3}, target:{4}", this.Name, this.info.Name, obj == null ? null : obj.GetType(), obj == null ? "null" : obj.ToString(), target.ToString());
                // Reflection throws if the property has no setter or if the value does not fit the
                // property type.
                this.info.SetValue(target, obj, null);
            }
            /// <summary>
            /// 得到属性项的数据类型
            /// </summary>
            /// <returns></returns>
            public Type GetValueType()
            {
                if (this.info.GetIndexParameters().Length > 0)
                    return null;
                return info.PropertyType;
            }
        }
    }
}
