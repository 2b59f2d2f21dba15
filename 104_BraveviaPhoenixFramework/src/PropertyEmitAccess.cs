/*
 * Reads and writes one named, non-indexed property on whatever object is passed in, using
 * reflection. The constructor wraps the given property in a PropertyDelegate. GetValue and
 * SetValue first call TryUpdateDele: when the source's runtime type differs from the current
 * property's ReflectedType, it switches to a same-named property of that type and caches it per
 * type in deleCache. Matching is by name only, so unrelated types that share a property name are
 * served by one access object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 对属性的访问
    /// </summary>
    public class PropertyEmitAccess : IEmitAccess
    {
        IEmitAccess next;
        PropertyDelegate currentDele;
        /// <summary>
        /// 动态属性访问的委托的类，每个需要动态访问的属性应该有一个对应的Delegate，并存在这里面
        /// </summary>
        public Dictionary<Type, PropertyDelegate> deleCache;

        /// <summary>
        /// 属性的动态emit代理
        /// </summary>
        public class PropertyDelegate
        {
            /// <summary>
            /// 代理所对应的属性
            /// </summary>
            PropertyInfo info;
            /// <summary>
            /// 属性get方法的dele
            /// <para>当该dele为null时表示没有get代码需要生成</para>
            /// </summary>
            Func<object, object> getFunc;
            
            /// <summary>
            /// 属性set方法的dele
            /// <para>当该dele为null时表示没有set代码需要生成</para>
            /// </summary>
            Action<object, object> setFunc;

            /// <summary>
            /// 创建属性访问委托类型
            /// </summary>
            /// <param name="pi"></param>
            public PropertyDelegate(PropertyInfo pi)
            {
                PropertyInfo = pi;
                // A missing getter or setter leaves that delegate null, and GetValue or SetValue
                // turns this into an exception.
                if (pi.CanRead)
                    GetFunc = o => pi.GetValue(o, null);
                if (pi.CanWrite)
                    SetFunc = (o, v) => pi.SetValue(o, v, null);
            }

            /// <summary>
            /// 代理所对应的属性
            /// </summary>
            public PropertyInfo PropertyInfo
            {
                get { return info; }
                private set { info = value; }
            }
            /// <summary>
            /// 属性get方法的dele
            /// <para>当该dele为null时表示没有get代码需要生成</para>
            /// </summary>
            public Func<object, object> GetFunc
            {
                get { return getFunc; }
                set { getFunc = value; }
            }
            
            /// <summary>
            /// 属性set方法的dele
            /// <para>当该dele为null时表示没有set代码需要生成</para>
            /// </summary>
            public Action<object, object> SetFunc
            {
                get { return setFunc; }
                set { setFunc = value; }
            }
        }
        /// <summary>
        /// 创建一个属性的动态访问对象
        /// </summary>
        /// <param name="pi">属性信息</param>
        public PropertyEmitAccess(PropertyInfo pi)
        {
            deleCache = new Dictionary<Type, PropertyDelegate>();
            if (pi == null)
                return;
            // The delegate is cached under ReflectedType, the type the PropertyInfo was obtained
            // from, which is what TryUpdateDele compares against.
            CurrentDele = new PropertyDelegate(pi);
            //取得声明该属性的类型
            deleCache[pi.ReflectedType] = CurrentDele;
        }
        /// <summary>
        /// 访问的属性的类型
        /// </summary>
        public EmitType AccessType
        {
            get
            {
                return EmitType.Property;
            }
        }
        /// <summary>
        /// 访问属性的get, 如果该属性不能get则报错
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public object GetValue(object source)
        {
            // The delegate is chosen before the null check, so "cant get value" refers to the
            // property on the source's own type.
            TryUpdateDele(source);
            if (CurrentDele.GetFunc == null)
                throw new Exception("cant get value");
            return CurrentDele.GetFunc(source);
        }

        /// <summary>
        /// 访问属性的set, 如果属性不能set则报错
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        public void SetValue(object source, object value)
        {
            TryUpdateDele(source);
            if (CurrentDele.SetFunc == null)
                throw new Exception("cant set value");
            CurrentDele.SetFunc(source, value);
        }

        /// <summary>
        /// 克隆访问属性的对象
        /// </summary>
        /// <returns></returns>
        public IEmitAccess Clone()
        {
            return null;
        }
        /// <summary>
        /// 当前提供动态访问的属性名
        /// </summary>
        public string Path
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// 下一个需要访问的元素, 链表
        /// </summary>
        public IEmitAccess Next
        {
            get { return next; }
            set { next = value; }
        }

        private void TryUpdateDele(object source)
        {
            // A null source keeps the current delegate, whose reflection call then gets null as
            // its target.
            if (source == null)
                return;
            var t = source.GetType();
            // The comparison is exact, so a subclass instance gets its own cache entry even though
            // the inherited property would also work.
            if (CurrentDele == null || CurrentDele.PropertyInfo.ReflectedType != t)
            {
                PropertyDelegate dele;
                if (!deleCache.TryGetValue(t, out dele))
                {
                    //找到不带参数且与当前属性同名的属性
                    var pis = t.GetProperties();
                    // Example: an access built on type A's Name property, given a source of type
                    // B, finds B's non-indexed Name, wraps it and caches it under B. A type with
                    // no such property throws "value not found".
                    var pi = pis.FirstOrDefault(p => p.GetIndexParameters().Length == 0 && p.Name == CurrentDele.PropertyInfo.Name);
                    if (pi == null)
                    {
                        throw new Exception("value not found");
                    }
                    dele = new PropertyDelegate(pi);
                    deleCache[t] = dele;
                }
                // The switch persists after the call. Returning to the original type is a cache
                // hit, because the constructor stored that entry.
                CurrentDele = dele;
            }
        }

        /// <summary>
        /// 当前访问的动态delegate
        /// </summary>
        public PropertyDelegate CurrentDele
        {
            get { return currentDele; }
            private set { currentDele = value; }
        }
    }
}
