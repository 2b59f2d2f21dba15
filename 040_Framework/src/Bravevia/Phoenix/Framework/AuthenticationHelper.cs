/*
 * Stores each user's password in one of two places: the current user's registry key
 * Software\Phoenix, or a Password.ini file under a [Password] section accessed through the Win32
 * private-profile API. Every public method catches all exceptions and reports failure by returning
 * the supplied default or false instead of throwing. IniPath must be set before the first INI
 * access, because IniFile combines it with the file name once and caches the result. After that,
 * changes to IniPath have no effect.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace Bravevia.Phoenix.Framework
{
    internal static class AuthenticationHelper
    {

        #region 常量

        private const string passwordFile = "Password.ini";

        /// <summary>
        /// Size of the read buffer in characters, so an INI value longer than 254 characters comes
        /// back cut short.
        /// </summary>
        private const int byteLength = 255;

        #endregion

        #region 静态 win32 方法

        /// <summary>
        /// Passing null as val removes the key from the section, which ResetIni relies on.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(
            string section,
            string key,
            string val,
            string filePath);


        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
            string section,
            string key,
            string def,
            StringBuilder retVal,
            int size,
            string filePath);

        #endregion

        /// <summary>
        /// Full INI path, fixed by the first IniFile read.
        /// </summary>
        static string iniFile;
        private const string sectionName = "Password";

        #region 静态 公开 方法
        public static string ReadFromRegistry(string name, string def)
        {
            try
            {
                // CreateSubKey opens the key or creates it, so even a read leaves Software\Phoenix
                // behind.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Phoenix");
                if (key != null)
                {
                    object value = key.GetValue(name);
                    // A non-string registry value is returned as its ToString text.
                    if (value != null) return value.ToString();
                }
                return def;
            }
            catch (Exception)
            {
                return def;
            }
        }

        public static string ReadFromIni(string name, string def)
        {
            try
            {
                // A missing file returns def without calling the API.
                if (File.Exists(IniFile))
                {
                    StringBuilder stringBuilder = new StringBuilder(byteLength);
                    // The API writes def into the buffer when the key is absent, so both cases
                    // return through ToString.
                    GetPrivateProfileString(sectionName, name, def, stringBuilder, byteLength, IniFile);
                    return stringBuilder.ToString();
                }
                return def;
            }
            catch (Exception)
            {
                return def;
            }
        }

        public static bool ResetRegistry(string name)
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Phoenix");
                // DeleteValue throws when the value does not exist, which is reported as false.
                key.DeleteValue(name);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool ResetIni(string name)
        {
            try
            {
                WritePrivateProfileString(sectionName, name, null, IniFile);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool WriteToRegistry(string name, string value)
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Phoenix");
                key.SetValue(name, value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool WriteToIni(string name, string value)
        {
            try
            {
                char quotationMask = '\'';
                // Wrapping in single quotes keeps leading and trailing spaces, because
                // GetPrivateProfileString drops the enclosing quotes on read.
                var valueTemp = quotationMask + value + quotationMask;

                WritePrivateProfileString(sectionName, name, valueTemp, IniFile);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static string IniPath
        {
            // Readable only inside this class, through IniFile; Authentication.Initialize sets it.
            private get;
            set;
        }

        private static string IniFile
        {
            get
            {
                if (iniFile == null)
                    iniFile = Path.Combine(IniPath, passwordFile);
                return iniFile;
            }
        }
        #endregion
    }
}
