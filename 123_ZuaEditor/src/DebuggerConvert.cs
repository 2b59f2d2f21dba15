/*
 * Base64 decoding helpers for values sent by the debug client: one reads the bytes as UTF-8, the
 * other with the system default encoding; invalid Base64 throws.
 */
using System;
using System.Text;

namespace ZuaEditor
{
    class DebuggerConvert
    {
        public static string DecodeBase64(string src)
        {
            byte[] bytInput = Convert.FromBase64String(src);
            return Encoding.GetEncoding("utf-8").GetString(bytInput);
        }

        public static string DecodeBase64Default(string src)
        {
            byte[] bytInput = Convert.FromBase64String(src);
            return Encoding.Default.GetString(bytInput);
        }
    }
}
