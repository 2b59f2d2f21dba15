using System;
using System.Collections;
using System.Dynamic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 提供控制 System.Collection.Generic 命名空间下程式的行为。
    /// </summary>
    public class GCollectionGetMemberBinder : GetMemberBinder
    {
        public GCollectionGetMemberBinder(string name, bool ignoreCase)
            : base(name, ignoreCase)
        {
        }

        /// <summary>
        /// Performs the binding of the dynamic get member operation if the target dynamic object cannot bind.
        /// </summary>
        /// <param name="target">The target of the dynamic get member operation.</param>
        /// <param name="errorSuggestion">The binding result to use if binding fails, or null.</param>
        /// <returns>The DynamicMetaObject representing the result of the binding.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DynamicMetaObject FallbackGetMember(DynamicMetaObject target, DynamicMetaObject errorSuggestion)
        {
            // Indexer
            Int32 val;
            // A numeric member name is read as a list index: name "2" reads IList item 2 on the
            // target.
            if (Int32.TryParse(Name, out val))
            {
                // Casting to IList throws InvalidCastException if the target does not implement
                // it, and get_Item throws when the index is out of range. The result is boxed to
                // object.
                var dynmc = new DynamicMetaObject(
                                                  Expression.Convert(Expression.Call(Expression.Convert(target.Expression, typeof(IList)), "get_Item", null, Expression.Constant(val)), typeof(object)),
                                                  BindingRestrictions.GetTypeRestriction(target.Expression, target.LimitType));
                return dynmc;
            }

            // Non-numeric names fall back to the caller's suggestion, or else to the default
            // failure result.
            return errorSuggestion ?? new DynamicMetaObject(Expression.Throw(Expression.New(typeof(MissingMemberException)), typeof(object)), BindingRestrictions.GetTypeRestriction(target.Expression, target.LimitType));
        }
    }
}
