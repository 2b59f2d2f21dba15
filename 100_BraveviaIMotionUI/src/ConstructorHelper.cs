/*
 * Picks a public constructor of a type whose parameter list can accept a given argument array, so
 * callers can build an object from loose arguments. GetConstructor tries constructors in the order
 * reflection returns them and takes the first that MatchConstructor accepts. MatchConstructor
 * checks each supplied argument with MatchType and requires every parameter past the supplied
 * arguments to be optional.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// 构造函数助手类
    /// </summary>
    public static class ConstructorHelper
    {
        /// <summary>
        /// 根据参数获取构造函数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="parameters"></param>
        public static ConstructorInfo GetConstructor(this Type type, object[] parameters)
        {
            // A null type or no fitting constructor yields null; when several fit, the first one
            // GetConstructors lists is used.
            return type?.GetConstructors().FirstOrDefault(p => MatchConstructor(p, parameters));
        }
        /// <summary>
        /// 匹配构造函数
        /// </summary>
        /// <param name="constructor"></param>
        /// <param name="parameters"></param>
        public static bool MatchConstructor(ConstructorInfo constructor, object[] parameters = null)
        {
            if (constructor == null)
            {
                return false;
            }
            // A null argument array counts as empty, so it only matches constructors with no
            // parameters or only optional ones.
            int parameterCount = parameters == null ? 0 : parameters.Length;
            ParameterInfo[] constructorParameters = constructor.GetParameters();
            if (parameterCount > constructorParameters.Length)
            {
                return false;
            }
            for (int i = 0; i < parameterCount; i++)
            {
                if (!MatchType(constructorParameters[i].ParameterType, parameters[i]))
                {
                    return false;
                }
            }
            // Example: ctor(int a, string b = null) with arguments {5} passes the loop above and
            // accepts b here as optional; ctor(int a, string b) fails here.
            for (int i = parameterCount; i < constructorParameters.Length; i++)
            {
                if (!constructorParameters[i].Attributes.HasFlag(ParameterAttributes.Optional))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 匹配类型
        /// </summary>
        /// <param name="argumentType"></param>
        /// <param name="parameter">参数，可以设置为NULL</param>
        public static bool MatchType(Type argumentType, object parameter)
        {
            if (argumentType == null)
            {
                return false;
            }
            // A null argument can only fill a reference-type parameter; value types, including
            // Nullable<T>, reject it.
            if (parameter == null)
            {
                return !argumentType.IsValueType;
            }
            Type parameterType = parameter.GetType();
            // Assignability covers the exact type, base classes and interfaces, but not implicit
            // numeric conversions, so a boxed int does not match a long parameter.
            if (argumentType.IsAssignableFrom(parameterType))
            {
                return true;
            }
            return false;
        }
    }
}
