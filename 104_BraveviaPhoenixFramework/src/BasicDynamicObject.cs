/*
 * Defines member-get and member-set binders in two identical pairs: one pair sits in the static
 * DynamicBinders class, the other inside the partial DynamicObjectAccessor. Each constructor
 * passes the member name and case flag to the base binder unchanged, and each fallback returns
 * null without looking at its arguments.
 */
using System.Dynamic;
using System.Linq.Expressions;
namespace Bravevia.Phoenix.Framework
{
    public static class DynamicBinders
    {
        public class CustomGetMemberBinder : GetMemberBinder
        {
            /// <summary>
            /// The name and ignoreCase flag go straight to GetMemberBinder, which keeps them for
            /// callers to read.
            /// </summary>
            public CustomGetMemberBinder(string name, bool ignoreCase)
                : base(name, ignoreCase)
            {
            }

            /// <summary>
            /// Runs when the target cannot bind the member itself; errorSuggestion is ignored and
            /// null is returned for every target.
            /// </summary>
            public override DynamicMetaObject FallbackGetMember(DynamicMetaObject target, DynamicMetaObject errorSuggestion)
            {
                return null;
            }
        }

        public class CustomSetMemberBinder : SetMemberBinder
        {
            public CustomSetMemberBinder(string name, bool ignoreCase)
                : base(name, ignoreCase)
            {
            }

            public override DynamicMetaObject FallbackSetMember(DynamicMetaObject target, DynamicMetaObject value, DynamicMetaObject errorSuggestion)
            {
                return null;
            }
        }
    }

    public partial class DynamicObjectAccessor : MemberAccessor
    {
        #region CustomGetMemberBinder

        /// <summary>
        /// This is a separate type from DynamicBinders.CustomGetMemberBinder even though the code
        /// is identical, so the two cannot stand in for each other where one type is required.
        /// </summary>
        public class CustomGetMemberBinder : GetMemberBinder
        {
            public CustomGetMemberBinder(string name, bool ignoreCase)
                : base(name, ignoreCase)
            {
            }

            public override DynamicMetaObject FallbackGetMember(DynamicMetaObject target, DynamicMetaObject errorSuggestion)
            {
                return null;
            }
        }

        #endregion

        #region CustomSetMemberBinder

        public class CustomSetMemberBinder : SetMemberBinder
        {
            public CustomSetMemberBinder(string name, bool ignoreCase)
                : base(name, ignoreCase)
            {
            }

            public override DynamicMetaObject FallbackSetMember(DynamicMetaObject target, DynamicMetaObject value, DynamicMetaObject errorSuggestion)
            {
                return null;
            }
        }

        #endregion

    }
}
