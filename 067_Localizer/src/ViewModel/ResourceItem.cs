/*
 * Holds one grid row: a resource key plus two parallel lists in which LanguageTags[i] names the
 * language of ResourceStrings[i]. Changes to the string collection, including cell edits through
 * index bindings, reach OnItemChanged, which marks the main view model dirty while editing is
 * enabled. The header methods look up or set a value by column header, treating any casing of
 * "Key" as the key itself.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using GalaSoft.MvvmLight;

namespace Localizer.ViewModel
{
    /// <summary>
    /// 资源键值对
    /// </summary>
    public class ResourceItem : ObservableObject
    {
        /// <summary>
        /// 资源键
        /// </summary>
        private string key;

        /// <summary>
        /// 语言标签列表
        /// </summary>
        private List<string> languageTags = new List<string>();

        /// <summary>
        /// 资源项列表
        /// </summary>
        private StringObservableCollection resourceStrings = new StringObservableCollection();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResourceItem()
        {
            // Subscribes the initial collection; the ResourceStrings setter moves this
            // subscription when the collection is replaced.
            ResourceStrings.ItemChanged += OnItemChanged;
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~ResourceItem()
        {
            ResourceStrings.ItemChanged -= OnItemChanged;
        }

        public void OnItemChanged(object sender, PropertyChangedEventArgs e)
        {
            // Acts only while CanEdit is on; while rows are being built CanEdit is off, so filling
            // the lists does not count as a modification.
            if (LocalizerViewModel.Instance.CanEdit)
            {
                LocalizerViewModel.Instance.IsDirty = true;
            }
        }
        #region 资源键属性

        public string Key
        {
            get
            {
                return this.key;
            }
            set
            {
                this.key = value;
                RaisePropertyChanged(() => Key);
            }
        }
        #endregion

        #region 资源集属性

        /// <summary>
        /// 资源集属性
        /// </summary>
        public List<string> LanguageTags
        {
            get
            {
                return this.languageTags;
            }
            set
            {
                this.languageTags = value;
                RaisePropertyChanged(() => LanguageTags);
            }
        }
        #endregion

        #region 资源项属性

        /// <summary>
        /// 资源项属性
        /// </summary>
        public StringObservableCollection ResourceStrings
        {
            get
            {
                return this.resourceStrings;
            }
            set
            {
                if (this.resourceStrings != null)
                {
                    this.resourceStrings.ItemChanged -= OnItemChanged;
                }
                this.resourceStrings = value;
                if (this.resourceStrings != null)
                {
                    this.resourceStrings.ItemChanged += OnItemChanged;
                }
                RaisePropertyChanged(() => ResourceStrings);
                // Replacing the collection marks the document dirty whatever CanEdit holds, unlike
                // changes to single items.
                LocalizerViewModel.Instance.IsDirty = true;
            }
        }
        #endregion

        public string GetStringByHeader(string header)
        {
            // Any casing of "Key" selects the key, for example "key" or "KEY"; other headers are
            // matched exactly against LanguageTags, and an unknown header returns null.
            if (header.ToUpper() == "KEY")
            {
                return this.Key;
            }

            int index = this.LanguageTags.IndexOf(header);
            if (index != -1)
            {
                return this.ResourceStrings[index];
            }
            return null;
        }

        /// <summary>
        /// Returns false and changes nothing when the header is neither "Key" nor a known tag; a
        /// language write goes through the indexer and so raises the change notification that can
        /// set IsDirty.
        /// </summary>
        public bool SetStringByHeader(string header, string value)
        {
            if (header.ToUpper() == "KEY")
            {
                this.Key = value;
                return true;
            }
            int index = this.LanguageTags.IndexOf(header);
            if (index != -1)
            {
                this.ResourceStrings[index] = value;
                return true;
            }
            return false;
        }
    }
}
