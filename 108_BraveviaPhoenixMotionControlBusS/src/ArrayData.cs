using System;
using System.Collections.Generic;
using System.Dynamic;


namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// 数组包装器
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ArrayData<T> : DynamicObject
    {
        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="length">数组长度</param>
        /// <param name="get">读单元素索引委托</param>
        /// <param name="set">写单元素索引委托</param>
        /// <param name="names">名字列表</param>
        public ArrayData(int length, Func<int, T> get, Func<int, T, bool> set,IReadOnlyList<string> names)
        {
            if (length <= 0)
                throw new ArrayDataException("初始化长度必须大于0");
            // Either delegate may be null, giving a read-only or write-only array, but not both; a
            // missing one fails only when the indexer is used.
            if (get == null && set == null)
                throw new ArrayDataException("初始化读写委托为空！");
            // Names must match the length one to one; an empty or null name is allowed and just
            // gets no dynamic member, while a duplicate name makes Dictionary.Add throw.
            if (names.Count != length)
                throw new ArrayDataException("索引与名字映射错误！");

            Length = length;
            this.get = get;
            this.set = set;
            map=new Dictionary<string, int>();
            for (int i = 0; i < names.Count; i++)
            {
                if (string.IsNullOrEmpty(names[i])) continue;
                map.Add(names[i], i);
            }
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="length">数组长度</param>
        /// <param name="get">读单元素索引委托</param>
        /// <param name="set">写单元素索引委托</param>
        public ArrayData(int length, Func<int, T> get, Func<int, T, bool> set)
        {
            // This overload builds no name map, so dynamic member access always returns false and
            // only the indexer works.
            if (length <= 0)
                throw new ArrayDataException("初始化长度必须大于0");
            if (get == null && set == null)
                throw new ArrayDataException("初始化读写委托为空！");
            Length = length;
            this.get = get;
            this.set = set;
        }
        #endregion


        #region 属性
        /// <summary>
        /// 数组长度
        /// </summary>
        public int Length { get; private set; }
        #endregion


        #region 索引器
        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public T this[int index]
        {
            get
            {
                // Bounds are checked here, so the delegates only ever see 0 to Length-1.
                if (index < 0 || index >= Length)
                    throw new ArgumentException("索引值超出范围！");
                if (get == null)
                    throw new InvalidOperationException("读索引委托为空！");
                return get(index);
            }
            set
            {
                if (index < 0 || index >= Length)
                    throw new ArrayDataException("索引值超出范围！");
                // The setter's bool result is discarded: the setters return false for a value
                // that is already stored, which is no failure.
                if (set == null)
                    throw new ArrayDataException("写索引委托为空！");
                set(index, value);
            }
        }
        #endregion


        #region 动态成员
        /// <summary>
        /// Resolves a dynamic member such as obj.Name to its index through the name map, then reads
        /// through the indexer.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            string name = binder.Name;
            result = null;
            // Returning false makes the dynamic binder throw for an unknown name.
            if (string.IsNullOrEmpty(name) || map == null || !map.TryGetValue(name, out int index))
                return false;
            result = this[index];
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            string name = binder.Name;
            if (string.IsNullOrEmpty(name) || map == null || !map.TryGetValue(name, out int index))
                return false;
            // An unchanged value is not written again, which skips a call into the write delegate;
            // the element is only read first when a getter exists.
            if (get != null && this[index].Equals(value)) return true;

            // The cast throws InvalidCastException when the dynamic value is not exactly T, for
            // example an int assigned to a T of short.
            this[index] = (T)value;
            return true;
        }
        #endregion


        #region 字段
        private readonly Func<int, T> get;
        private readonly Func<int, T, bool> set;
        private readonly Dictionary<string, int> map;

        #endregion
    }
}
