/*
 * Converts values in a fixed order. Null or DBNull gives the type's default, and a value already
 * of the type passes through. Nullable targets are converted as their underlying type, enums come
 * from names or numbers, IConvertible values go through Convert.ChangeType, and anything else goes
 * through the type's TypeDescriptor converter, all with invariant culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace NcConfig.ConfigHelper
{
    /// <summary>Converts a value read from Lua (long, double, string, bool...) to a property's type.</summary>
    public static class Converter
    {
        public static object ConvertType(object value, Type type)
        {
            if (value == null || value is DBNull)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            // "spindle" parses case-insensitively to Spindle, while a Lua long 2 becomes whichever
            // member has value 2.
            if (target.IsEnum)
                return value is string s ? Enum.Parse(target, s, true) : Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            return TypeDescriptor.GetConverter(target).ConvertFrom(null, CultureInfo.InvariantCulture, value);
        }
    }
}
