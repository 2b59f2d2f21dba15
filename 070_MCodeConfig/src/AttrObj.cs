/*
 * Represents a single key/value attribute that notifies bound views when its key, value or
 * localized key description changes. A key change also marks an owning ModMemberModel as modified.
 * The instance subscribes to the application's language-change event so the description can
 * refresh, and Dispose removes that subscription. Key validation checks, in order, for a blank
 * key, XML validity and duplication, and reports the first failure as localized text.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace MCodeConfig
{
    /// <summary>
    /// 包含Key、Value属性的对象
    /// </summary>
    public sealed class AttrObj : INotifyPropertyChanged, IDisposable
    {
        public AttrObj()
        {
            //添加WPF界面语言改变监听
            SD.ResourceService.LanguageChanged -= ResourceService_LanguageChanged;
            SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;
        }

        void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            // Only KeyDesc is raised because its localized text is the only value that depends on
            // language; OnPropertyChanged does not mark the parent modified for KeyDesc.
            OnPropertyChanged("KeyDesc");
        }

        string key = null;
        public string Key
        {
            get { return key; }
            set
            {
                if (key != value)
                {
                    key = value;
                    OnPropertyChanged("Key");
                    OnPropertyChanged("KeyDesc");
                }
            }
        }

        public string KeyDesc
        {
            get 
            {
                string desc = string.Empty;
                try
                {
                    string id = string.Format("NcConfig.ModEditor.AttrKey.{0}", this.Key);
                    desc = ResourceService.GetString(id);
                    // A lookup that returns the id unchanged means there is no entry; for Key
                    // "abc" the id is "NcConfig.ModEditor.AttrKey.abc", so an unchanged result
                    // gives an empty description.
                    if (desc.Equals(id))
                    {
                        desc = string.Empty;
                    }
                }
                catch { }
                return desc;
            }
        }

        string value = null;
        public string Value
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    OnPropertyChanged("Value");
                }
            }
        }

        public string KeyIsInvalidMessage { get; private set; }
        public bool KeyIsValid
        {
            //属性 KeyIsInvalidMessage 只有在key无效值为false的时候才有内容
            get
            {
                string invalidMsg = string.Empty;
                // Reading this property overwrites KeyIsInvalidMessage, so read KeyIsValid before
                // reading the message.
                bool b = CheckKeyIsValid(this.Key, ref invalidMsg);
                if (!b)
                {
                    this.KeyIsInvalidMessage = invalidMsg;
                    return b;
                }
                this.KeyIsInvalidMessage = string.Empty;
                return b;
            }
        }

        //检验Key是否有效
        internal bool CheckKeyIsValid(string inputKey, ref string message)
        {
            bool b = true;
            StringBuilder msgBuilder = new StringBuilder();

            // The checks are exclusive, so only the first failure's message is produced.
            if (string.IsNullOrWhiteSpace(inputKey))
            {
                //属性Key不能为空
                msgBuilder.Append(ResourceService.GetString("NcConfig.ModEditor.AttrCheck.AttrKeyNotNull"));
                b = false;
            }
            else if (!ModHelper.Instance.XmlKeyIsEffective(inputKey))
            {
                msgBuilder.Append(ResourceService.GetString("NcConfig.ModEditor.AttrCheck.AttrKeyNotEffective"));
                b = false;
            }
            else if (!ModHelper.Instance.CheckAttrKeyIsValid(inputKey, this))
            {
                msgBuilder.Append(ResourceService.GetString("NcConfig.ModEditor.AttrCheck.AttrKeyRepeat"));
                b = false;
            }
            // The message is always overwritten and is empty when the key is valid.
            message = msgBuilder.ToString().Trim();
            return b;
        }

        public IModModel Parent { get; set; }

        public ObjStatus Status { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        internal void OnPropertyChanged(string name)
        {
            // Changes other than KeyDesc mark the parent modified, but only when it is a
            // ModMemberModel.
            if (!name.Equals("KeyDesc") && this.Parent != null)
            {
                ModMemberModel mmm = this.Parent as ModMemberModel;
                if (mmm != null)
                {
                    mmm.SetModified();
                }
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #region IDisposable 成员

        public void Dispose()
        {
            SD.ResourceService.LanguageChanged -= ResourceService_LanguageChanged;
        }

        #endregion
    }
}
