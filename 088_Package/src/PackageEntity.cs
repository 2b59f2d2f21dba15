/*
 * Observable base for each packing step. A step reads the shared PackageInfo and ProgressInfo
 * singletons captured at construction, exposes a localized name, a status and a progress value for
 * binding, and does its work in the subclass's Execute. Reset returns it to Waiting with zero
 * progress and clears HasError.
 */
using GalaSoft.MvvmLight;

namespace Package
{
    public abstract class PackageEntity : ObservableObject
    {
        protected PackageInfo PackageInfo { get; set; }
        protected ProgressInfo ProgressInfo { get; set; }
        protected bool HasError { get; set; }

        PackStatus status;
        int progressValue;
        bool canExecute = true;

        public PackageEntity()
        {
            this.PackageInfo = PackageInfo.Instance;
            this.ProgressInfo = ProgressInfo.Instance;
        }

        /// <summary>
        /// The display name is resolved from resources on every read, using NameLocalizeKey.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return ResourceService.GetString(this.NameLocalizeKey);
            }
        }
        
        public virtual string NameLocalizeKey { get; protected set; }

        public virtual PackStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                base.RaisePropertyChanged(() => this.Status);
            }
        }

        public int ProgressValue
        {
            get
            {
                return progressValue;
            }
            // No change event is raised here; instead the view model is notified, so every
            // progress update goes through it.
            set
            {
                progressValue = value;
                DiagnosisPackViewModel.Instance.NotifyProgressChanged();
            }
        }

        public virtual bool CanExecute
        {
            get
            {
                return canExecute;
            }
            set
            {
                canExecute = value;
                base.RaisePropertyChanged(() => this.CanExecute);
            }
        }

        public abstract void Execute();

        /// <summary>
        /// Setting ProgressValue to 0 also notifies the view model, so resetting a step updates the
        /// shown progress.
        /// </summary>
        public virtual void Reset()
        {
            HasError = false;
            Status = PackStatus.Waiting;
            this.ProgressValue = 0;
        }

        public virtual void SetLocalizeKeyForName(string localizeKey)
        {
            this.NameLocalizeKey = localizeKey;
        }
    }
}
