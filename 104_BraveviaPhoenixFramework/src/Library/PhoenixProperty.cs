/*
 * Stores one typed value behind three replaceable delegates: a getter, a setter and a check. By
 * default they read and write a private object field and accept null or any T. The Injuction*
 * methods swap each delegate for a caller function that also receives the docked item. Get runs
 * the getter under a lock and passes the result through an ObjectTracker. Set asks the tracker
 * whether the value repeats, runs the check, and only then calls the setter under the same lock.
 */
using System;
using Bravevia.Phoenix.Extensions.PhoenixItem;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework.Library
{
    /// <summary>
    /// 基础的属性实现类
    /// 能够支持依赖注入定制行为
    /// 能够进行线程安全的访问
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PhoenixProperty<T> : IPhoenixProperty, IPhoenixItemElement
    {
        private IPhoenixItem __DockItem;
        public IPhoenixItem DockItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.__DockItem;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Computed before the assignment so OnDockItemChanged runs only when a different
                // instance is docked, null to non-null included. Assigning the same item again is
                // silent.
                var needSend = !object.ReferenceEquals(value, this.__DockItem);

                this.__DockItem = value;

                // 更新依赖关系
                if (needSend)
                {
                    this.OnDockItemChanged();
                }
            }
        }

        /// <summary>
        /// _value backs only the default delegates; once a getter or setter is injected, Get and
        /// Set no longer touch it.
        /// </summary>
        private object _value;
        private readonly ObjectTracker<object> _provider = new ObjectTracker<object>(null);
        private readonly object _lock = new object();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhoenixProperty(PhoenixPropertyOption option = null)
        {
            // 记录选项
            this._option = option == null ? new PhoenixPropertyOption() : option;
            // The supplied option is changed in place. If one option instance is shared by
            // properties of two types, the one constructed last decides its CheckStr.
            this._option.CheckStr = typeof(T).PhoenixExtendGet();

            // 绑定基础行为
            this.GetFunc = () => { return this._value; };
            this.SetAction = (value) => { this._value = value; };
            // Set only ever passes a T, so this default check never rejects a value; only an
            // injected check can.
            this.CheckFunc = (value) => { return value == null || value is T; };
        }

        /// <summary>
        /// ": this(option)" runs first, so the delegates and option exist before the default value
        /// is stored through the tracker.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhoenixProperty(T defValue = default(T), PhoenixPropertyOption option = null)
             : this(option)
        {
            // 记录值
            this._value = this._provider.GetObject(defValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Get()
        {

            lock (this._lock)
            {
                // The cast to T applies to whatever the current getter returns, so an injected
                // getter decides what Get sees. The tracker's GetObject is then applied to that
                // value before it is returned.
                return this._provider.GetObject((T)this._get());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Set(T data)
        {
            var copy = data;

            // 设置数据验证
            if (this._provider.IsRepeat(copy))
            {
                return;
            }

            if (!this._checkFunc(copy))
            {
                return;
            }

            lock (this._lock)
            {
                this._provider.GetObject(out object tempValue, out bool IsRepeat);
                // With an injected setter this calls the caller's action with DockItem, so where
                // the value ends up depends on that action.
                this._set(copy);
            }


        }

        public System.Type Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return typeof(T);
            }
        }

        public object DefaultValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Read from the tracker, not from _value or the current getter.
                return this._provider.DefaultObject;
            }
        }


        private readonly PhoenixPropertyOption _option;
        public IPhoenixMetaData MetaData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._option;
            }
        }

        private Func<object> _get;
        public Func<object> GetFunc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._get;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this._get = value;
            }
        }

        private Action<object> _set;
        public Action<object> SetAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._set;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this._set = value;
            }
        }

        private Func<object, bool> _check;
        public Func<object, bool> Check
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._check;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._check = value;
            }
        }


        private Func<object, bool> _checkFunc;
        private Func<object, bool> CheckFunc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._checkFunc;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._checkFunc = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.IObservable<object> Monitor(int interval)
        {
            return null;
        }

        /// <summary>
        /// A null func restores the field-backed getter. Otherwise DockItem is read on every Get,
        /// so re-docking changes which item the function receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InjuctionGet(System.Func<IPhoenixItem, T> func)
        {
            if (func == null)
            {
                this._get = () => { return this._value; };
            }
            else
            {
                this._get = new Func<object >(() =>{
                    return func(this.DockItem);
                }) ;
            }
        }

        /// <summary>
        /// Follows the same pattern as InjuctionGet; the wrapper casts the incoming object back to
        /// T before calling action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InjuctionSet(System.Action<IPhoenixItem, T> action)
        {
            if (action == null)
            {
                this._set = (value) => { this._value = value; };
            }
            else
            {
                this._set = new Action<object>((value) =>
                {
                    action(this.DockItem, (T)value);
                });
            }
        }

        /// <summary>
        /// Replaces the check that Set uses; null restores the default null-or-T test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InjuctionCheck(System.Func<IPhoenixItem, T, bool> check)
        {
            if (check == null)
            {
                this.CheckFunc = (value) => { return value == null || value is T; };
            }
            else
            {
                this.CheckFunc = new Func<object, bool>((value) =>
                {
                    return check(this.DockItem, (T)value);
                });
            }
        }
    }
}
