/*
 * Holds one selectable configuration entry for data binding: its number, names in two languages,
 * path and three content strings. It raises change notifications so that bound views refresh.
 * ConfigName is derived from the current UI language, so setting either name raises a change for
 * ConfigName instead of for the name itself.
 */
using System.ComponentModel;

using ICSharpCode.SharpDevelop;

namespace NcConfig
{
    public class ConfigInfo : INotifyPropertyChanged
    {
        private int serialNumber = 0;
        private string chineseName = "";
        private string englishName = "";
        private bool isActive = false;

        public string ComponentContent { get; set; }="";

        public string ToolMagezineContent { get; set; }="";

        public string OtherContent { get; set; } = "";
        

        /// <summary>
        /// Copies the values through the setters. IsActive is not copied, so the copy starts
        /// inactive.
        /// </summary>
        public ConfigInfo(ConfigInfo info)
        {
            SerialNumber = info.SerialNumber;
            ChineseName = info.ChineseName;
            EnglishName = info.EnglishName;
            ConfigPath = info.ConfigPath;
            ComponentContent = info.ComponentContent;
            ToolMagezineContent = info.ToolMagezineContent;
            OtherContent = info.OtherContent;
        }

        public ConfigInfo(int num, string chinese, string english, string path)
        {
            SerialNumber = num;
            ChineseName = chinese;
            EnglishName = english; 
            ConfigPath = path;
        }

        public int SerialNumber {
            get { return serialNumber; }
            set
            {
                // Assigning an equal value returns early, so no event fires for an assignment that
                // changes nothing.
                if (serialNumber == value) return;
                serialNumber = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SerialNumber"));
            }
        }

        public string ConfigName
        {
            get {
                // Only the exact language code "zh" selects the Chinese name. Any other value
                // falls back to English, including a regional code such as "zh-CN", since string
                // equality is exact.
                if (SD.ResourceService.Language.Equals("zh"))
                    return ChineseName;
                else
                    return EnglishName; 
            }
        }

        public string ChineseName
        {
            get { return chineseName; }
            set
            {
                if (chineseName == value) return;
                chineseName = value;
                // Raises ConfigName rather than ChineseName, because bindings show the
                // language-chosen name that is derived from this field.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ConfigName"));
            }
        }

        public string EnglishName
        {
            get { return englishName; }
            set
            {
                if (englishName == value) return;
                englishName = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ConfigName"));
            }
        }

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (value == isActive) return;
                isActive = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsActive"));
            }
        }

        public string ConfigPath { get; set; }

        /// <summary>
        /// This is null when no listener is attached, which is why each setter uses a
        /// null-conditional invoke.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
