/*
 * Reads and writes one indexer value, such as obj[key], on whatever object is passed in. The
 * constructor builds an IndexDelegate for the given indexer and key. Every GetValue or SetValue
 * first calls UpdateSource, which switches CurrentDele to an indexer of the source's runtime type
 * that takes the same first parameter type. One delegate per type is cached in deleCache, and
 * accesses chain through Next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 索引子的动态访问
    /// </summary>
    public class IndexEmitAccess : IEmitAccess
    {
        /// <summary>
        /// 当前访问的动态delegate
        /// </summary>
        IndexDelegate currentDele;
        /// <summary>
        /// 动态索引访问的委托的缓存
        /// </summary>
        public Dictionary<Type, IndexDelegate> deleCache;

        /// <summary>
        /// 索引子的动态emit代理
        /// </summary>
        public class IndexDelegate
        {
            /// <summary>
            /// 索引的类型
            /// </summary>
            Type indexType;
            /// <summary>
            /// 代理所对应的索引属性
            /// </summary>
            PropertyInfo info;
            /// <summary>
            /// 属性索引参数get方法的dele
            /// <para>当该dele为null时表示没有get代码需要生成</para>
            /// </summary>
            Func<object, object, object> getFunc;
            /// <summary>
            /// 属性索引参数set方法的dele
            /// <para>当该dele为null时表示没有set代码需要生成</para>
            /// </summary>
            Action<object, object, object> setFunc;

            /// <summary>
            /// 创建索引访问委托类型
            /// </summary>
            /// <param name="pi"></param>
            /// <param name="indexType"></param>
            public IndexDelegate(PropertyInfo pi, Type indexType)
            {
                // GetFunc and SetFunc wrap the reflected indexer and pass the stored key as the
                // single index argument. A getter-only or setter-only indexer leaves the other
                // delegate null, and GetValue or SetValue then throws.
                PropertyInfo = pi;
                IndexType = indexType;
                if (pi.CanRead)
                    GetFunc = (s, i) => pi.GetValue(s, new object[] { i });
                if (pi.CanWrite)
                    SetFunc = (s, i, v) => pi.SetValue(s, v, new object[] { i });
            }

            /// <summary>
            /// 索引的类型
            /// </summary>
            public Type IndexType
            {
                get { return indexType; }
                private set { indexType = value; }
            }
            /// <summary>
            /// 代理所对应的索引属性
            /// </summary>
            public PropertyInfo PropertyInfo
            {
                get { return info; }
                private set { info = value; }
            }
            /// <summary>
            /// 属性索引参数get方法的dele
            /// <para>当该dele为null时表示没有get代码需要生成</para>
            /// </summary>
            public Func<object, object, object> GetFunc
            {
                get { return getFunc; }
                set { getFunc = value; }
            }
            
            /// <summary>
            /// 属性索引参数set方法的dele
            /// <para>当该dele为null时表示没有set代码需要生成</para>
            /// </summary>
            public Action<object, object, object> SetFunc
            {
                get { return setFunc; }
                set { setFunc = value; }
            }
        }
        /// <summary>
        /// 新创建一个索引访问对象
        /// </summary>
        /// <param name="pi">属性信息</param>
        /// <param name="indexType">索引类型</param>
        /// <param name="index">索引值</param>
        public IndexEmitAccess(PropertyInfo pi, Type indexType, object index)
        {
            // The cache is created even when pi is null, but in that case no delegate and no index
            // are set.
            deleCache = new Dictionary<Type, IndexDelegate>();
            if (pi == null)
                return;
            // The first delegate is cached under the property's ReflectedType, so calls on exactly
            // that type skip the search.
            CurrentDele = new IndexDelegate(pi, indexType);
            Index = index;
            //取得声明该属性的类型
            deleCache[pi.ReflectedType] = CurrentDele;
        }
        /// <summary>
        /// 访问的属性的类型，该类型固定为Index
        /// </summary>
        public EmitType AccessType
        {
            get
            {
                return EmitType.Index;
            }
        }

        /// <summary>
        /// 当前访问的动态delegate
        /// </summary>
        public IndexDelegate CurrentDele
        {
            get { return currentDele; }
            private set { currentDele = value; }
        }

        IEmitAccess next;
        /// <summary>
        /// 下一个需要访问的元素, 链表
        /// </summary>
        public IEmitAccess Next
        {
            get { return next; }
            set { next = value; }
        }
        /// <summary>
        /// 访问索引的get, 如果不能get则报错
        /// </summary>
        /// <param name="source">要访问get属性索引的对象，一般不能为空</param>
        /// <returns></returns>
        public object GetValue(object source)
        {
            // The key never changes between calls; only the indexer it is applied to follows the
            // source's type.
            UpdateSource(source);
            if (CurrentDele.GetFunc == null)
                throw new Exception("cant get value");
            return CurrentDele.GetFunc(source, this.Index);
        }

        /// <summary>
        /// 赋值属性的set,如果属性不能set则报错
        /// </summary>
        /// <param name="source">要访问set属性索引的对象，一般不能为空</param>
        /// <param name="value">要设置的值，一般不能为空</param>
        public void SetValue(object source, object value)
        {
            UpdateSource(source);
            if (CurrentDele.SetFunc == null)
                throw new Exception("cant set value");
            CurrentDele.SetFunc(source, this.Index, value);
        }

        /// <summary>
        /// 当前提供动态访问的属性名(索引没有name)
        /// </summary>
        public string Path
        {
            get { return null; }
        }

        /// <summary>
        /// 克隆索引子的访问对象
        /// </summary>
        /// <returns></returns>
        public IEmitAccess Clone()
        {
            return null;
        }

        /// <summary>
        /// 获得访问的索引
        /// </summary>
        public object Index { get; private set; }

        private void UpdateSource(object source)
        {
            // A null source keeps the current delegate, and the reflection call that follows
            // receives null as its target.
            if (source == null)
                return;
            var t = source.GetType();
            // The comparison is exact. An instance of a subclass of ReflectedType counts as a
            // different type, and a separate delegate is searched for and cached for it.
            if (CurrentDele.PropertyInfo.ReflectedType != t)
            {
                IndexDelegate dele;
                if (!deleCache.TryGetValue(t, out dele))
                {
                    //找到所有带参数的属性,如果有和当前的参数类型能匹配的, 认为是索引属性
                    var pis = t.GetProperties();
                    // The first public indexer whose first parameter type equals IndexType wins;
                    // only that first parameter is compared. Example: an access built on
                    // List<string>'s indexer with IndexType int, given a Dictionary<int, string>
                    // source, matches the dictionary's Item[int] indexer and caches it under the
                    // dictionary type.
                    var pi = pis.FirstOrDefault(p => p.GetIndexParameters().Length != 0 && p.GetIndexParameters()[0].ParameterType == CurrentDele.IndexType);
                    if (pi == null)
                    {
                        throw new Exception("value not found");
                    }
                    dele = new IndexDelegate(pi, CurrentDele.IndexType);
                    deleCache[t] = dele;
                }
                // CurrentDele stays switched after the call. The next call with the original type
                // looks it up again and finds it in the cache, because the constructor stored it
                // there.
                CurrentDele = dele;
            }
        }
    }
}
