/*
 * Holds one value of a struct type, kept either in a local field or routed to a bound object
 * through getter and setter delegates. Subclasses construct it with an initial local value and a
 * flag saying whether it is recorded in the port mapping manager. Binding later attaches a path, a
 * target and the delegates. After that, Value, GetValue and SetValue go through the delegates, and
 * a missing delegate falls back to the local field for that direction only.
 */
using System;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework.ModType
{
    /// <summary>
    /// 端口映射基类。
    /// </summary>
    public abstract class PortMapping<T> where T:struct
    {
        private String path;
        private String desc;
        private Boolean isInPortMapping;
        private T localValue;
        private Object target;
        /// <summary>
        /// Both are null until Binding supplies them, and each is checked on its own. A getter
        /// without a setter therefore reads through the binding but writes into localValue.
        /// </summary>
        protected Func<T> __get;
        protected Action<T> __set;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PortMapping(T localValue,Boolean isInPortMapping)
        {
            this.localValue = localValue;
            this.isInPortMapping = isInPortMapping;
        }

        /// <summary>
        /// 绑定对应的映射。
        /// </summary>
        /// <param name="path">描述该映射于应用对象的路径。</param>
        /// <param name="target">对应的绑定对象。</param>
        /// <param name="getFunc">该映射的获取函数。</param>
        /// <param name="setFunc">该映射的设置函数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Binding(String path,Object target,Func<T> getFunc,Action<T> setFunc)
        {
            // Binding does not check its arguments. Passing null delegates keeps the mapping on
            // localValue, while a non-null target still makes IsMapped true.
            this.target=target;
            this.path=path;
            this.__get=getFunc;
            this.__set=setFunc;
            // Desc is set only for a PMappingMachParam target, as Group directly followed by
            // Machine with no separator. For any other target, Desc keeps its earlier value.
            var pi = target as PMappingMachParam;
            if (pi != null)
                this.desc=$"{pi.Group}{pi.Machine}";
        }
        /// <summary>
        /// 获取或设置绑定对象。
        /// </summary>
        public Object Target {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.target; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.target=value; }
        }
        /// <summary>
        /// 获取或设置对象路径。
        /// </summary>
        public string Path
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.path;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
                this.path = value;
            }
        }
        /// <summary>
        /// 获取或设置该映射的描述。
        /// </summary>
        public String Desc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.desc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.desc=value; }
        }
        /// <summary>
        /// 获取或设置该映射的值。
        /// </summary>
        public virtual T Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.GetValue(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.SetValue(value); }
        }
        /// <summary>
        /// 获取或设置该映射是否在端口映射管理器中有记录。
        /// </summary>
        public bool IsInPortMapping
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isInPortMapping; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { this.isInPortMapping=value; }
        }
        /// <summary>
        /// 获取或设置该映射的本地值。
        /// </summary>
        public T LocalValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.localValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { this.localValue=value; }
        }
        /// <summary>
        /// 获取该映射是否绑定到端口映射上。
        /// </summary>
        public bool IsMapped
        {
            // Depends only on Target and not on the delegates, so assigning Target directly
            // changes this result without changing where values are read or written.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.Target!=null; }
        }
        /// <summary>
        /// 获取该映射的值。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual T GetValue()
        {
            // Example: before Binding, with localValue 5, this returns 5. After Binding with a
            // getter that returns 7, it returns 7, and localValue stays 5.
            return this.__get==null ? this.localValue : this.__get();
        }
        /// <summary>
        /// 设置该映射的值。
        /// </summary>
        /// <param name="v">映射的值。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetValue(T v)
        {
            // With a setter bound, the value goes only to the setter, and LocalValue is left
            // unchanged.
            if(this.__set==null)
                this.localValue=v;
            else
                this.__set(v);
        }
    }
}
