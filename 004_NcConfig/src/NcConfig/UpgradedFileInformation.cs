/*
 * Holds three configuration file paths (old default, new default and OEM) and lazily turns each
 * into a string-to-string dictionary through the overridable GetDictionary. Each dictionary is
 * cached until its path changes. In the base class GetDictionary returns null and UpgradeHandling
 * does nothing, so a subclass must supply both the parsing and the upgrade step.
 */
using System.Collections.Generic;

namespace NcConfig
{
    class UpgradedFileInformation
    {
        /// <summary>
        /// Assigns through the setters, so the matching caches start cleared. The OEM path is not
        /// set here and stays empty until assigned.
        /// </summary>
        public UpgradedFileInformation(string oldDefaultConfigFilePath,string newDefaultConfigFilePath)
        {
            OldDefaultFilePath = oldDefaultConfigFilePath;
            NewDefaultFilePath = newDefaultConfigFilePath;
        }

        /// <summary>
        /// Base implementation returns null. Because null also means "not loaded", a null result is
        /// never cached and is requested again on every property read.
        /// </summary>
        protected virtual Dictionary<string,string> GetDictionary(string path)
        {
            return null;
        }
        Dictionary<string, string> oldDefaultConfigDic;
        public Dictionary<string,string> OldDefaultConfigDic { 
            get {
                if (oldDefaultConfigDic == null)
                {
                    oldDefaultConfigDic = GetDictionary(OldDefaultFilePath);
                }
                return oldDefaultConfigDic;
            } 
        }

        Dictionary<string, string> newDefaultConfigDic;
        public Dictionary<string, string> NewDefaultConfigDic
        {
            get
            {
                if (newDefaultConfigDic == null)
                {
                    newDefaultConfigDic = GetDictionary(NewDefaultFilePath);
                }
                return newDefaultConfigDic;
            }
        }

        Dictionary<string, string> oemConfigDic;
        public Dictionary<string, string> OEMConfigDic
        {
            get
            {
                if (oemConfigDic == null)
                {
                    oemConfigDic = GetDictionary(OEMConfigFilePath);
                }
                return oemConfigDic;
            }
        }

        /// <summary>
        /// Defaults to an empty string, so reading a dictionary before its path is set passes "" to
        /// GetDictionary.
        /// </summary>
        string oldDefaultFilePath = "";
        public string OldDefaultFilePath
        {
            get
            {
                return oldDefaultFilePath;
            }
            set
            {
                // Assigning the same path keeps the cached dictionary. A different path drops it,
                // so the next OldDefaultConfigDic read reloads from the new file.
                if (value != oldDefaultFilePath)
                {
                    oldDefaultFilePath = value;
                    oldDefaultConfigDic = null;
                }
            }
        }
        string newDefaultFilePath = "";
        public string NewDefaultFilePath
        {
            get
            {
                return newDefaultFilePath;
            }
            set
            {
                if (value != newDefaultFilePath)
                {
                    newDefaultFilePath = value;
                    newDefaultConfigDic = null;
                }
            }
        }
        string oemConfigFilePath = "";
        public string OEMConfigFilePath
        {
            get
            {
                return oemConfigFilePath;
            }
            set
            {
                if (value != oemConfigFilePath)
                {
                    oemConfigFilePath = value;
                    oemConfigDic = null;
                }
            }
        }
        /// <summary>
        /// Upgrade hook with no base behaviour; callers get nothing unless a subclass overrides it.
        /// </summary>
        public virtual void UpgradeHandling()
        {
        }
    }
}
