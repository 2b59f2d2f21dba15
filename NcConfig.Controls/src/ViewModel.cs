using GalaSoft.MvvmLight;

namespace NcConfig.Controls
{
    /// <summary>
    /// Base of the NcConfig pages' view models: a modified flag that the page's view shows as dirty, Save to
    /// write the page's files and Repeal to drop the unsaved edits.
    /// </summary>
    public abstract class ViewModel : ViewModelBase
    {
        private bool isModified;

        public virtual bool IsModified
        {
            get { return isModified; }
            set { Set(ref isModified, value, false, nameof(IsModified)); }
        }

        /// <summary>Writes the page's data; true when saved. The base has nothing of its own to write.</summary>
        public virtual bool Save()
        {
            return true;
        }

        /// <summary>Drops the unsaved edits.</summary>
        public virtual void Repeal()
        {
        }
    }
}
