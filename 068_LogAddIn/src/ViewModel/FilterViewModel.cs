/*
 * One filter entry: the enum member it stands for, plus a check state. Only IsChecked raises
 * change notification, so replacing Filter after binding does not update the view.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Log.AddIn.Model;

namespace Log.AddIn.ViewModel
{
    public class FilterViewModel : ViewModelBase
    {
        private EnumModel filter;

        public EnumModel Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; RaisePropertyChanged(() => this.IsChecked); }
        }

    }
}
