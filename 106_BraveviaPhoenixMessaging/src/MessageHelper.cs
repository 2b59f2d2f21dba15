/*
 * Turns a type name plus a value's string form, as carried by SingleValue, back into a typed
 * object. Failure is reported as a false return instead of an exception.
 */
using System;

namespace Bravevia.Phoenix.Messaging
{
    public static class MessageHelper
    {
        public static bool TryChangeType(SingleValue item, out Type valueType, out object value)
        {
            value = null;
            valueType = null;
            if (item == null)
            {
                return false;
            }
            // A null item returns false with both outputs left null.
            return TryChangeType(item.ValueType, item.Value, out valueType, out value);
        }

        public static bool TryChangeType(string typeName, string value, out Type valueType, out object target)
        {
            target = null;
            valueType = null;
            if (string.IsNullOrEmpty(typeName))
            {
                return false;
            }
            try
            {
                // Type.GetType returns null for a name it can't resolve. The exception this causes
                // on the next line is caught below and becomes false.
                valueType = Type.GetType(typeName);
                if (valueType.IsInterface)
                {
                    // For interface types, the raw string is returned unchanged as the value.
                    target = value;
                    return true;
                }
                if (valueType == typeof(IntPtr))
                {
                    // IntPtr is parsed from a decimal long, so "1024" gives new IntPtr(1024).
                    target = new IntPtr(long.Parse(value));
                    return true;
                }
                if (valueType.IsGenericType && valueType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    // Nullable types are unwrapped, so valueType reports the underlying type. For
                    // example, Nullable`1[System.Int32] with "5" yields typeof(int) and the boxed
                    // 5.
                    valueType = Nullable.GetUnderlyingType(valueType);
                }

                if (valueType.IsEnum)
                {
                    target = Enum.Parse(valueType, value);
                }
                else
                {
                    // Convert.ChangeType parses numbers and dates using the current culture.
                    target = Convert.ChangeType(value, valueType);
                }

                return true;
            }
            catch
            {
                // Any parse or conversion failure returns false, but valueType may already be set
                // by then.
                return false;
            }
        }
    }
}
