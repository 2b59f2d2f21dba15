/*
 * A root member accessor that is always alive, reads its value as null and accepts any written
 * value without keeping it; StringParser uses it when no accessor is given.
 */
namespace Bravevia.Phoenix.Framework
{
    public class TopAccessor : MemberAccessor
    {
        private object TopValue = null;

        public override bool IsAlive
        {
            get
            {
                return true;
            }
        }

        protected override bool GetValue(out object value)
        {

            value = null;
            return true;
        }

        protected override bool SetValue(object value)
        {
            return true;
        }
    }
}
