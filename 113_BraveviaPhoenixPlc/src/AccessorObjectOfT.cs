/*
 * Adds a strongly typed Value for value-type members on top of AccessorObject. Enums are read as
 * boxed objects and converted to T, while other structs go through the accessor's value-type get
 * and set.
 */
using System;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.Plc
{
    class AccessorObject<T> : AccessorObject, IAccessorObject<T>, IAccessorObject
        where T : struct
    {
        private readonly bool isEnum;

        public AccessorObject(string path)
            : base(path)
        {
            // Fixed at construction; it decides which accessor calls both the typed Value and the
            // boxed Value use.
            this.isEnum = accessor.MemberType.IsEnum;
        }

        public new T Value
        {
            get
            {
                object v;
                if (isEnum)
                {
                    accessor.DirGetRefMemberValue<object>(out v);
                    // The factory makes enums use int for T; the boxed enum is converted, since
                    // unboxing works only for enums whose underlying type is T.
                    return (T)Convert.ChangeType(v, typeof(T));
                }
                else
                {
                    T? ret;
                    accessor.DirGetValMemberValue<T>(out ret);
                    // Throws InvalidOperationException if the accessor left ret empty.
                    return ret.Value;
                }
            }
            set
            {
                if (isEnum)
                {
                    // For enums T is int, so the int is boxed and handed to the accessor's
                    // reference path.
                    accessor.DirSetRefMemberValue<object>(value);
                }
                else
                {
                    accessor.DirSetValMemberValue<T>(value);
                }
            }
        }

        object IAccessorObject.Value
        {
            get
            {
                object v;
                accessor.DirGetRefMemberValue<object>(out v);
                // Returns a boxed T; for non-enums the unboxing cast needs the stored value's type
                // to be exactly T.
                return isEnum ? (T)Convert.ChangeType(v, typeof(T)) : (T)v;
            }
            set
            {
                accessor.DirSetRefMemberValue<object>(value);
            }
        }
    }
}
