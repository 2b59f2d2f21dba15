/*
 * An observable entry for one user bit port or for a group header row. It reads and writes its
 * state through Phoenix objects keyed by "#" plus Path. Value is read again on every get, and
 * UpdateChanged lets a timer raise change notifications so bindings fetch it anew.
 */
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Wood.UI.Controls
{
    public class UserBitPortEntity : ObservableObject
    {
        public bool IsVisible { get; set; } = true;
        private string nodeString = string.Empty;
        /// <summary>
        /// Header row: the text becomes NodeString, IsNode is true and IsOutBitPort stays false.
        /// </summary>
        internal UserBitPortEntity(string text)
        {
            nodeString = text;
            IsNode = true;
        }
        public UserBitPortEntity(bool isOutPutPort, string path, string desc = null, string id = null)
        {
            this.IsOutBitPort = isOutPutPort;
            this.Path = path;
            this.Desc = desc;
            this.ID = id;
        }
        public bool IsNode
        {
            get; set;
        }
        public string ID { get; set; }
        public string Path
        {
            get; set;
        }
        public string Desc
        {
            get; set;
        }
        public bool Value
        {
            get
            {
                // For Path "X1" the key is "#X1"; the result is cast to bool.
                return (bool)Phoenix.Framework.Phoenix.GetObject($"#{Path}");
            }

        }
        /// <summary>
        /// For Path "X1" the key is "#X1Test". The setter also raises a change for Value, so bound
        /// displays re-read it.
        /// </summary>
        public bool? Test
        {
            get
            {
                return (bool?)Phoenix.Framework.Phoenix.GetObject($"#{Path}Test");
            }
            set
            {
                Phoenix.Framework.Phoenix.SetObject($"#{Path}Test", value);
                OnPropertyChanged("Value");
                OnPropertyChanged("Test");
            }
        }
        public bool IsOutBitPort
        {
            get; set;
        }
        /// <summary>
        /// Header rows return their text. Port entries compute the localized input or output label
        /// once and cache it, because a non-blank nodeString is returned straight away; a blank
        /// localized text would be computed again on each get.
        /// </summary>
        public string NodeString
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(nodeString))
                {
                    return nodeString;
                }
                nodeString = IsOutBitPort ? Localizer.LS("UI.Controls.OutputPort", "输出端口") : Localizer.LS("UI.Controls.InputPort", "输入端口");
                return nodeString;
            }
        }
        internal void UpdateChanged()
        {
            OnPropertyChanged("Value");
        }
    }
}
