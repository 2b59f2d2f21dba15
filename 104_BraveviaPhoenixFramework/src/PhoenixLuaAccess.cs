using System;
using System.Linq;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// The Phoenix operations behind the Lua library Lua_Phoenix.
    /// </summary>
    internal sealed class PhoenixLuaAccess
    {
        /// <summary>
        /// The value at path; raw asks for the object itself, as CallPhoenix does, and is the only
        /// form there is.
        /// </summary>
        public object GetPhoenixValue(string path, bool raw = false)
        {
            return Phoenix.GetObject(path);
        }

        public void SetPhoenixValue(string path, object value)
        {
            Phoenix.SetObject(path, value);
        }

        public void AddPhoenixValue(string path, object value)
        {
            Phoenix.AddObject(path, value);
        }

        /// <summary>
        /// 1 when path leads to a member, else 0.
        /// </summary>
        public int CheckPath(string path)
        {
            MemberAccessor accessor;
            return Phoenix.TryGetAccessor(path, out accessor) ? 1 : 0;
        }

        public void UpdateObject(string path)
        {
            DataManager.Update(path);
        }
    }

    /// <summary>
    /// Calls CLR methods for Lua with the arguments Lua gives (numbers come as long or double).
    /// </summary>
    internal static class LuaDynamicHelper
    {
        /// <summary>
        /// Calls method name of type on list[0] with list[1..] as arguments.
        /// </summary>
        public static object UnitRun(LuaObject list, Type type, string name)
        {
            var target = list[0];
            var args = list.IndexItems.Where(p => p.Key > 0).OrderBy(p => p.Key).Select(p => p.Value).ToArray();
            var method = type.GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null)
                throw new MissingMethodException(type.FullName, name);
            var parameters = method.GetParameters();
            for (var i = 0; i < args.Length; i++)
            {
                var pt = parameters[i].ParameterType;
                if (args[i] != null && !pt.IsInstanceOfType(args[i]))
                    args[i] = pt.IsEnum ? Enum.ToObject(pt, args[i]) : Convert.ChangeType(args[i], pt);
            }
            return method.Invoke(method.IsStatic ? null : target, args);
        }
    }
}
