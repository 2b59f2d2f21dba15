/*
 * Exposes a fixed-length indexer whose reads and writes are forwarded to delegates supplied by the
 * owner, so the values live wherever those delegates keep them.
 */
using System;
using System.Dynamic;

namespace Bravevia.MotionControl
{
    public class ArrayData<T> : DynamicObject
    {
        public ArrayData(int length, Func<byte, T> get, Func<byte, T, bool> set)
        {
            if (length <= 0)
            {
                throw new ArrayDataException("初始化长度必须大于0");
            }

            // Either delegate may be null but not both; the indexer then throws only when the
            // missing side is used.
            if (get == null && set == null)
            {
                throw new ArrayDataException("初始化读写委托为空！");
            }
            Length = length;
            this.get = get;
            this.set = set;
        }



        public T this[byte index]
        {
            get
            {
                if (index < 0 || index >= Length)
                {
                    throw new ArgumentException("索引值超出范围！");
                }
                else if (get == null)
                {
                    throw new InvalidOperationException("读索引委托为空！");
                }

                // The delegate's own result is returned as is; no value is cached here.
                return get(index);
            }
            set
            {
                // Indices run from 0 to Length - 1; because the index is a byte, a Length above
                // 256 still allows only 0 to 255.
                if (index < 0 || index >= Length)
                {
                    throw new ArrayDataException("索引值超出范围！");
                }
                else if (set == null)
                {
                    throw new ArrayDataException("写索引委托为空！");
                }
                set(index, value);
            }
        }

        public Int32 Length
        {
            get;
            private set;
        }

        readonly Func<byte, T> get;
        readonly Func<byte, T, bool> set;
    }

    [Serializable()]
    public class ArrayDataException : Exception
    {
        public ArrayDataException(string message)
            : base(message) { }
    }
}
