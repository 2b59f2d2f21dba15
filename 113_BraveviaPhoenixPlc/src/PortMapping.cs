/*
 * Port mappings hold a cached LocalValue plus optional getter and setter delegates, which the
 * generated Mapping code attaches through Binding. Before binding, GetValue and SetValue only read
 * and write LocalValue. Once bound, GetValue refreshes the cache from the getter, and SetValue
 * calls the setter and then updates the cache. InPortMapping binds only a getter, while
 * OutPortMapping uses the four-argument Binding with both.
 */
using System;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.Plc
{
    public abstract class PortMapping<T> where T : struct
    {
        protected Func<T> __get;
        protected Action<T> __set;

        protected PortMapping(T localValue, bool isInPortMapping)
        {
            this.LocalValue = localValue;
            this.IsInPortMapping = isInPortMapping;
        }

        /// <summary>
        /// Each call replaces all four bound values, so binding again with a null setter removes a
        /// previous one.
        /// </summary>
        public void Binding(string path, object target, Func<T> getFunc, Action<T> setFunc)
        {
            this.Path = path;
            this.Target = target;
            this.__get = getFunc;
            this.__set = setFunc;
        }

        public object Target { get; set; }

        public string Path { get; protected set; }

        public bool IsInPortMapping { get; protected set; }        

        public T LocalValue { get; protected set; }

        /// <summary>The PLC port the mapping names ("#" marks an indexed port), its address and its info (index).</summary>
        public string Portname { get; set; }

        public int Address { get; set; }

        public int Info { get; set; }

        /// <summary>
        /// True once either delegate is bound.
        /// </summary>
        public bool IsMapped
        {
            get
            {
                return __get != null || __set != null;
            }
        }

        public virtual T GetValue()
        {
            if (__get != null)
            {
                LocalValue = __get.Invoke();
            }

            return LocalValue;
        }

        /// <summary>
        /// The setter runs before the cache is updated, so an exception from it leaves LocalValue
        /// at its old value.
        /// </summary>
        public virtual void SetValue(T v)
        {
            if (__set != null)
            {
                __set.Invoke(v);
            }

            LocalValue = v;
        }
    }

    public class InPortMapping<T> : PortMapping<T>
        where T : struct
    {
        public InPortMapping(T lv)
            : base(lv, true)
        {
        }

        public void Binding(string path, object target, Func<T> getFunc)
        {
            this.Binding(path, target, getFunc, null);
        }
    }

    public class OutPortMapping<T> : PortMapping<T>
        where T : struct
    {
        public OutPortMapping(T lv)
            : base(lv, false)
        {
        }
    }
}
