using System.Collections.ObjectModel;

namespace NcConfig.ConfigHelper.Toc
{
    /// <summary>
    /// Plain data holder; every field is set by the caller and nothing is derived.
    /// </summary>
    public class SolutionItem : ISolutionItem
    {
        public string Name
        {
            get; set;
        }
        /// <summary>
        /// path is full path of the solution item
        /// </summary>
        public string Path
        {
            get; set;
        }
        /// <summary>
        /// parent ID
        /// </summary>
        public string ParentID
        {
            get; set;
        }
        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get; set;
        }
        /// <summary>
        /// current show state
        /// </summary>
        public bool IsShow
        {
            get; set;
        }
        /// <summary>
        /// ckeeep show and can not remove 
        /// </summary>
        public bool IsKeepShow
        {
            get; set;
        }

        /// <summary>
        /// is default show 
        /// </summary>
        public bool IsDefaultShow
        {
            get; set;
        }
        /// <summary>
        /// imagesource
        /// </summary>
        public string ImageSource
        {
            get; set;
        }

        /// <summary>
        /// is expanded
        /// </summary>
        public bool IsExpanded
        {
            get; set;
        }
        /// <summary>
        /// sub items
        /// </summary>
        public ObservableCollection<ISolutionItem> ChildItems { get; set; } = new ObservableCollection<ISolutionItem>();
        
    }
}
