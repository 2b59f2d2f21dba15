using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace NcTune.Delegate
{
    /// <summary>
    /// The NcTune add-ins' access to the Phoenix object tree ("#Path", "G.Path"): reads that fall back to a default
    /// instead of throwing, and writes that log instead of throwing.
    /// </summary>
    public static class PhoenixDelegate
    {
        /// <summary>The value at the path as T; the default when the path is absent or holds another type.</summary>
        public static T Get<T>(string path, T defaultValue = default(T))
        {
            try
            {
                object value = Phoenix.GetObject(path);
                if (value == null)
                    return defaultValue;
                if (value is T)
                    return (T)value;
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format("PhoenixDelegate.Get({0}): {1}", path, ex.Message));
                return defaultValue;
            }
        }

        /// <summary>Writes the value at the path; false (and a warning) when it cannot be written.</summary>
        public static bool Set(string path, object value)
        {
            if (Phoenix.TrySetObject(path, value))
                return true;
            Log.Warning(string.Format("PhoenixDelegate.Set({0}) failed", path));
            return false;
        }
    }
}
