using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 对象元数据。
    /// </summary>
    public class Tocs : DynamicObject
    {
        /// <summary>
        /// Shared by all instances and created once in the static constructor; nothing in this
        /// class reads or writes it afterwards.
        /// </summary>
        private static ConcurrentDictionary<string, Toc> tocContainer;
        /// <summary>
        /// Names are compared ordinally and case-sensitively, so "Name" and "name" are separate
        /// properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IDictionary<string, object> properties = new Dictionary<string, object>();

        /// <summary>
        /// 获取属性的值。
        /// </summary>
        public object this[string name]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A missing name yields null instead of throwing, so a stored null and an absent
                // property look the same. A null name throws ArgumentNullException.
                if (properties.ContainsKey(name))
                {
                    return properties[name];
                }

                return null;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning adds the name or overwrites an existing value; storing null keeps the
                // name and still counts toward Count.
                properties[name] = value;
            }
        }

        /// <summary>
        /// 获取此对象所包含的属性集合。
        /// </summary>
        public IDictionary<string, object> Properties
        {
            // The live dictionary is returned, not a copy, so callers' changes show up in the
            // indexer and in Count.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return properties;
            }
        }

        /// <summary>
        /// 获取属性的个数。
        /// </summary>
        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return properties.Count;
            }
        }

        /// <summary>
        /// Provides the implementation for operations that get member values. Classes derived from the 
        /// DynamicObject class can override this method to specify dynamic behavior for operations such 
        /// as getting a value for a property.
        /// </summary>
        /// <param name="binder">Provides information about the object that called the dynamic operation. 
        /// The binder.Name property provides the name of the member on which the dynamic operation is performed. 
        /// For example, for the Console.WriteLine(sampleObject.SampleProperty) statement, where sampleObject 
        /// is an instance of the class derived from the DynamicObject class, binder.Name returns "SampleProperty". 
        /// The binder.IgnoreCase property specifies whether the member name is case-sensitive.</param>
        /// <param name="result">The result of the member invocation.</param>
        /// <returns>true if the operation is successful; otherwise, false. If this method returns false, 
        /// the run-time binder of the language determines the behavior. (In most cases, a language-specific 
        /// run-time exception is thrown.)</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // Always succeeds, so reading an unknown member on a dynamic reference gives null
            // instead of a binder error; binder.IgnoreCase is not honoured.
            result = this[binder.Name];
            return true;
        }

        /// <summary>
        /// Provides the implementation for operations that set member values. Classes derived from the 
        /// DynamicObject class can override this method to specify dynamic behavior for operations 
        /// such as setting a value for a property.
        /// </summary>
        /// <param name="binder">Provides information about the object that called the dynamic operation.
        /// The binder.Name property provides the name of the member to which the value is being assigned.
        /// For example, for the statement sampleObject.SampleProperty = "Test", where sampleObject is an 
        /// instance of the class derived from the DynamicObject class, binder.Name returns "SampleProperty".
        /// The binder.IgnoreCase property specifies whether the member name is case-sensitive.</param>
        /// <param name="value">The value to set to the member. For example, for sampleObject.SampleProperty = 
        /// "Test", where sampleObject is an instance of the class derived from the DynamicObject class, 
        /// the value is "Test".</param>
        /// <returns>true if the operation is successful; otherwise, false. If this method returns false, 
        /// the run-time binder of the language determines the behavior. (In most cases, a language-specific 
        /// run-time exception is thrown.)</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            // Always succeeds, so any member name can be created dynamically.
            this[binder.Name] = value;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Tocs()
        {
            tocContainer = new ConcurrentDictionary<string, Toc>();
        }
    }
}
