/*
 * Reads and writes configuration values either in registry subkeys or in an INI file through the
 * Win32 private-profile functions. The section/key overloads switch on FileType and send the Ini
 * case to the private INI helpers, which use FilePath, so FilePath must be set before those calls.
 * Failures are appended to the build message view and returned as false or null instead of being
 * thrown.
 */
using System;
using System.Text;
using ICSharpCode.SharpDevelop;
using Microsoft.Win32;

namespace NcConfig.ConfigHelper
{
    public class ConfigFileService
    {
        private ConfigFileType fileType;
        private string filePath;

        public enum ConfigFileType
        {
            Ini,
            Xml,
            Json,
            Registry
        }
        /// <summary>
        /// 配置文件类型
        /// </summary>
        public ConfigFileType FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }
        /// <summary>
        /// 配置文件的路径
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// Returns the value's ToString text, or null when the subkey or the value is absent; a
        /// null section throws, since nothing here catches.
        /// </summary>
        public string GetConfigValue(RegistryKey section, string subKey, string key)
        {
            string configStr = null;
            var subRegistry = section.OpenSubKey(subKey);
            if (subRegistry != null)
            {
                var result = subRegistry.GetValue(key);
                if (result != null)
                    configStr = result.ToString();
            }
            return configStr;

        }

        /// <summary>
        /// CreateSubKey opens the subkey or creates it when it is missing, so the subkey need not
        /// exist beforehand; any failure, such as missing write access, is logged and yields false.
        /// </summary>
        public bool SetConfigValue(RegistryKey section, string subKey, string key, string value)
        {
            var result = true;
            try
            {
                var subRecord = section.CreateSubKey(subKey);
                subRecord.SetValue(key, value);
            }
            catch (Exception ex)
            {
                result = false;
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 依据字段名和键名返回Value
        /// </summary>
        /// <param name="section">字段名</param>
        /// <param name="key">键名</param>
        /// <returns>Value类型的字符串</returns>
        public string GetConfigValue(string section, string key)
        {
            string configStr = "";
            switch (fileType)
            {
                case ConfigFileType.Ini:
                    configStr = GetConfigValueFromIni(section, key);
                    break;
                case ConfigFileType.Xml:

                    break;
                case ConfigFileType.Json:

                    break;
                default:
                    break;
            }
            return configStr;
        }
        /// <summary>
        /// 依据字段名和键名配置key的值，不存在则创建
        /// </summary>
        /// <param name="section">字段名</param>
        /// <param name="key">键名</param>
        /// <param name="value">所要设置的值</param>
        /// <returns>布尔值：成功与否</returns>
        public bool SetConfigValue(string section, string key, string value)
        {
            bool result = true;
            switch (fileType)
            {
                case ConfigFileType.Ini:
                    result = SetConfigValueFromIni(section, key, value);
                    break;
                case ConfigFileType.Xml:

                    break;
                case ConfigFileType.Json:

                    break;
                default:
                    break;
            }
            return result;

        }

        private bool SetConfigValueFromIni(string section, string key, string value)
        {
            var result = true;
            try
            {
                // The value is written inside single quotes, so abc is stored as key='abc';
                // GetPrivateProfileString drops enclosing quote marks when it reads the value
                // back.
                value = "'" + value + "'";
                // result becomes false only when this call throws; the native return value does
                // not affect it.
                NativeMethods.WritePrivateProfileString(section, key, value, filePath);
            }
            catch (Exception ex)
            {
                result = false;
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
            }

            return result;


        }

        private string GetConfigValueFromIni(string section, string key)
        {
            string tmp = null;
            try
            {
                // The buffer holds 255 characters and the size passed below matches it, so the
                // native call truncates longer values.
                StringBuilder temp = new StringBuilder(255);
                // With a null default, a missing section or key leaves the buffer empty, so tmp
                // becomes "" rather than null; tmp stays null only if an exception happens first.
                NativeMethods.GetPrivateProfileString(section, key, null, temp, 255, filePath);
                try
                {
                    tmp = temp.ToString();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
            }
            return tmp;


        }
    }
}
