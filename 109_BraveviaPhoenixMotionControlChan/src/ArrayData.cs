/*
 * Wraps a length and a pair of element accessor delegates as an indexable array, so the items can
 * live elsewhere and be reached through callbacks, or live in a private array made by the
 * single-argument constructor. Names given to positions let dynamic callers read an item as a
 * member, such as data.X, through a name-to-index map built once in the constructor.
 */
namespace Bravevia.Phoenix.MotionControl.Channel
{
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Representation of Array data type.
    /// </summary>
    public class ArrayData<T> : DynamicObject
    {
        /// <summary>
        /// Every read goes through this delegate: the indexer, ToArray and named members. The index
        /// is passed on unchanged and is not checked against Length here.
        /// </summary>
        Func<int, T> get;
        /// <summary>
        /// The indexer ignores the bool result of this delegate.
        /// </summary>
        Func<int, T, bool> set;
        Dictionary<string, int> map;
        int length;

        /// <summary>
        /// Initializes a new instance of the ArrayData class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayData(int length, Func<int, T> get, Func<int, T, bool> set, string[] names)
        {
            // Length goes through its private setter and stays fixed after construction.
            this.Length = length;
            this.get = get;
            this.set = set;
            map = new Dictionary<string, int>();

            // The loop is bounded by length, so names past it are ignored. For example, names
            // {"X", null, "Z"} with length 2 map only X to 0.
            for (int i = 0; i < length; i++)
            {
                // A null names array or a null entry just leaves that position without a name.
                if ((names != null) && (i < names.Length) && !(names[i] == null))
                {
                    // Dictionary.Add throws ArgumentException on a repeated name, so names must be
                    // unique.
                    map.Add(names[i], i);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the ArrayData class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayData(int length, Func<int, T> get, Func<int, T, bool> set)
            : this(length, get, set, null)
        {

        }

        /// <summary>
        /// An array of its own: length items, read and written in place.
        /// </summary>
        public ArrayData(int length)
            : this(length, null, null, null)
        {
            // Both lambdas capture this array, so the items live as long as the instance, and an
            // index outside 0..length-1 throws IndexOutOfRangeException.
            T[] items = new T[length];
            this.get = index => items[index];
            this.set = (index, value) => { items[index] = value; return true; };
        }

        public T[] ToArray()
        {
            // The result is a copy taken now, so later writes through set don't change it.
            T[] items = new T[Length];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = get(i);
            }
            return items;
        }

        /// <summary>
        /// length
        /// </summary>
        public int Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return length; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { length = value; }
        }

        /// <summary>
        /// indexer
        /// </summary>
        public T this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return get(index);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Instances built with a null set are read-only, and a write throws
                // NotSupportedException.
                if (set == null)
                    throw new NotSupportedException();

                set(index, value);
            }
        }

        /// <summary>
        /// 获取具有指定名称的项的值。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // An unknown name returns false, so the dynamic binder raises its usual missing-member
            // error.
            if (!map.TryGetValue(binder.Name, out int index))
            {
                result = null;
                return false;
            }

            // The named item is read through the same get delegate as the indexer and returned
            // boxed.
            result = get(index);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            return true;
        }
    }

    /// <summary>
    /// ArrayData exception class.
    /// </summary>
    [Serializable]
    public class ArrayDataException : Exception
    {
    }
}
