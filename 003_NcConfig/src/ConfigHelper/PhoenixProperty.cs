/*
 * Holds one typed configuration value whose reads and writes go through replaceable delegates. By
 * default the getter returns the stored value, and the setter stores the value and pushes it to
 * the tracker that Monitor returns. InjuctionGet and InjuctionSet replace these with callbacks
 * that receive the docked item. Passing null to either one makes Get or Set throw
 * NotSupportedException.
 */
using System;
using System.Threading;

namespace NcConfig.ConfigHelper
{
    public class PhoenixProperty<T> : IPhoenixProperty, IPhoenixItemElement
    {
        private object _value;
        private readonly PhoenixPropertyOption _option;
        private IPhoenixItem __DockItem;

        public PhoenixProperty(PhoenixPropertyOption option = null) : this(default(T), option)
        {
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the tracker exists before the
        /// default setter can use it.
        /// </summary>
        private readonly ObjectTracker<object> _provider = new ObjectTracker<object>(null);

        public PhoenixProperty(T defValue = default, PhoenixPropertyOption option = null)
        {
            DefaultValue = defValue;
            this._option = option;
            this._value = defValue;
            if (this._option == null)
            {
                this._option = PhoenixPropertyOption.Build();
            }

            this.GetFunc = () => this._value;
            this.SetAction = (value) =>
            {
                // A value that is already a T, or null for a reference-type T, is stored as given;
                // anything else is converted, so "5" written to an int property stores 5, and null
                // for an int property makes Convert.ChangeType throw. The tracker receives the
                // unconverted value.
                this._value = (value is T || (value == null && default(T) == null)) ? value : Convert.ChangeType(value,typeof(T));
                this._provider.OnNext(value);
            };
            this.Check = (value) =>
            {
                if (CheckFunc != null)
                {
                    return CheckFunc(value);
                }
                if (String.IsNullOrWhiteSpace(this._option.CheckStr))
                {
                    return true;
                }
                // A non-blank CheckStr with no injected check throws NotSupportedException instead
                // of validating.
                throw new NotSupportedException();
            };
        }

        public IPhoenixItem DockItem { get => __DockItem; set => __DockItem = value; }

        public T Get()
        {
            if (GetFunc == null)
            {
                throw new NotSupportedException(this._option.Name + " __get is null");
            }

            return (T)Converter.ConvertType(GetFunc(), typeof(T));
        }

        public void Set(T data)
        {
            if (this.SetAction == null)
            {
                throw new NotSupportedException(this._option.Name + " __set is null");
            }

            this.SetAction(data);
        }

        public Type Type => typeof(T);
        public object DefaultValue { get; }
        public IPhoenixMetaData MetaData => this._option;
        public Func<object> GetFunc { get; private set; }
        public Action<object> SetAction { get; private set; }
        public Func<object, bool> Check { get; set; }
        private Func<object, bool> CheckFunc { get; set; }

        /// <summary>
        /// interval is not used; every call returns the same tracker.
        /// </summary>
        public IObservable<object> Monitor(int interval)
        {
            return this._provider;
        }

        public void InjuctionGet(Func<IPhoenixItem, T> func)
        {
            if (func == null)
            {
                GetFunc = null;
            }
            else
            {
                // __DockItem is read when the getter runs, so the callback sees the dock that is
                // current at that moment.
                GetFunc = () => func(__DockItem);
            }
        }

        public void InjuctionSet(Action<IPhoenixItem, T> action)
        {
            if(action == null)
            {
                SetAction = null;
            }
            else
            {
                SetAction = (value) =>
                {
                    // The raw value is stored without conversion, while the callback receives it
                    // converted to T.
                    this._value = value;
                    action(__DockItem, (T)Convert.ChangeType(value, typeof(T)));
                    this._provider.OnNext(value);
                };
            }
        }


        public void InjuctionCheck(Func<IPhoenixItem, T, bool> check)
        {
            // Check consults CheckFunc first, so an injected check takes precedence over the
            // CheckStr rule.
            CheckFunc = (value) =>
            {
                return check(__DockItem, (T)Convert.ChangeType(value, typeof(T)));
            };
        }
    }

}
