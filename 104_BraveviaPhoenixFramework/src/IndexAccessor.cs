/*
 * Reads and writes one entry of an indexer on the object the parent accessor yields, always
 * passing the same stored key. PI names the indexer, and FormatIndex converts the key to the
 * indexer's parameter type. BuildDelegate turns the indexer's get and set methods into untyped
 * delegates by invoking generic helpers through reflection, so each later access is a typed
 * delegate call rather than MethodInfo.Invoke. Gets and sets fail when the parent value is null or
 * the matching method is absent.
 */
using System;
using System.Reflection;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 索引器访问器
    /// </summary>
    public partial class IndexAccessor : MemberAccessor
    {
        private Func<object, object, object> _getter;
        private Action<object, object, object> _setter;
        private PropertyInfo pi;
        /// <summary>
        /// True when the indexer's parameter is a value type; FormatIndex sets it.
        /// </summary>
        private bool isValueIndex;
        private object _indexKey;
        private Lazy<object[]> lazyAttrs;

        public PropertyInfo PI
        {
            get
            {
                return pi;
            }
            private set
            {
                pi = value;
            }
        }

        public bool IsValueIndex
        {
            get
            {
                return isValueIndex;
            }
            private set
            {
                isValueIndex = value;
            }
        }

        public object IndexKey
        {
            get
            {
                return _indexKey;
            }
        }

        public override object[] GetAttrs()
        {
            return lazyAttrs?.Value ?? GenAttrs();
        }

        private object[] GenAttrs()
        {
            return PI?.GetCustomAttributes(true) ?? new object[0];
        }

        private void FormatIndex()
        {
            var parameters = PI?.GetIndexParameters();
            // Indexers without exactly one parameter leave the key and IsValueIndex untouched.
            if (parameters == null || parameters.Length != 1)
            {
                return;
            }
            var indexType = parameters[0].ParameterType;
            IsValueIndex = indexType.IsValueType;
            // For example, key "2" for an int indexer becomes 2; Convert.ChangeType throws when no
            // conversion exists.
            if (_indexKey != null && !indexType.IsInstanceOfType(_indexKey))
            {
                _indexKey = Convert.ChangeType(_indexKey, indexType);
            }
        }

        private void BuildDelegate()
        {
            _getter = CreateGetter(PI);
            _setter = CreateSetter(PI);
            lazyAttrs = new Lazy<object[]>(() => GenAttrs());
        }

        protected override bool GetValue(out object value)
        {
            var owner = Parent?.GetValue();
            if (owner == null || _getter == null)
            {
                value = null;
                return false;
            }
            // The key is passed as stored, and the cast to the parameter type happens inside the
            // delegate.
            value = _getter(owner, _indexKey);
            return true;
        }

        protected override bool SetValue(object value)
        {
            var owner = Parent?.GetValue();
            if (owner == null || _setter == null)
            {
                return false;
            }
            _setter(owner, _indexKey, value);
            return true;
        }

        /// <summary>
        /// The declared type is the indexer's value type, for example int for a
        /// Dictionary&lt;string,int&gt; indexer.
        /// </summary>
        protected override Type GetDelclearedType()
        {
            return PI?.PropertyType;
        }

        private Func<object, object, object> CreateGetter(PropertyInfo property)
        {
            var getter = property?.GetGetMethod(true);
            if (getter == null)
            {
                return null;
            }
            // The type arguments are the declaring type, the first index parameter type and the
            // value type; because T is constrained to class, an indexer declared on a struct makes
            // MakeGenericMethod throw.
            var method = typeof(IndexAccessor)
                .GetMethod(nameof(CreateGetterGeneric), BindingFlags.Instance | BindingFlags.NonPublic)
                .MakeGenericMethod(property.DeclaringType, property.GetIndexParameters()[0].ParameterType, property.PropertyType);
            return (Func<object, object, object>)method.Invoke(this, new object[] { getter });
        }

        private Func<object, object, object> CreateGetterGeneric<T, P, R>(MethodInfo getter) where T : class
        {
            var getterTypedDelegate = (Func<T, P, R>)Delegate.CreateDelegate(typeof(Func<T, P, R>), getter);
            // CreateDelegate binds the instance method as an open delegate whose first argument is
            // the target; the wrapper casts each object, so a wrong owner or key type throws
            // InvalidCastException on use.
            return (instance, paras) => getterTypedDelegate((T)instance, (P)paras);
        }

        private Action<object, object, object> CreateSetter(PropertyInfo property)
        {
            var setter = property?.GetSetMethod(true);
            if (setter == null)
            {
                return null;
            }
            var method = typeof(IndexAccessor)
                .GetMethod(nameof(CreateSetterGeneric), BindingFlags.Instance | BindingFlags.NonPublic)
                .MakeGenericMethod(property.DeclaringType, property.GetIndexParameters()[0].ParameterType, property.PropertyType);
            return (Action<object, object, object>)method.Invoke(this, new object[] { setter });
        }

        private Action<object, object, object> CreateSetterGeneric<T, P, V>(MethodInfo setter) where T : class
        {
            var setterTypedDelegate = (Action<T, P, V>)Delegate.CreateDelegate(typeof(Action<T, P, V>), setter);
            // Same scheme as the getter, with the value passed last to match the setter method's
            // parameter order.
            return (instance, paras, value) => setterTypedDelegate((T)instance, (P)paras, (V)value);
        }
    }
}
