/*
 * Gets and sets the member named Name on the DynamicObject that the parent accessor yields, so
 * success is whatever that object's TryGetMember or TrySetMember reports; a parent value that is
 * not a DynamicObject fails.
 */
using System.Dynamic;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 动态对象成员访问器
    /// </summary>
    public partial class DynamicObjectAccessor : MemberAccessor
    {
        protected override bool GetValue(out object value)
        {
            var owner = Parent?.GetValue() as DynamicObject;
            if (owner == null)
            {
                value = null;
                return false;
            }
            return owner.TryGetMember(GetBinder, out value);
        }

        protected override bool SetValue(object value)
        {
            var owner = Parent?.GetValue() as DynamicObject;
            if (owner == null)
            {
                return false;
            }
            return owner.TrySetMember(SetBinder, value);
        }

        /// <summary>
        /// A new binder is built on every access rather than stored.
        /// </summary>
        private CustomGetMemberBinder GetBinder
        {
            get
            {
                return new CustomGetMemberBinder(Name, false);
            }
        }

        private CustomSetMemberBinder SetBinder
        {
            get
            {
                return new CustomSetMemberBinder(Name, false);
            }
        }
    }
}
