/*
 * One row of a language check list: a tag plus a checked flag. The import and export view models
 * build these, count IsChecked for their check-all box, and collect the checked tags.
 */
using GalaSoft.MvvmLight;

namespace Localizer.ViewModel
{
    public class LanguageItem : ObservableObject
    {
        private string languageTag;
        public string LanguageTag
        {
            get { return languageTag; }
            set
            {
                languageTag = value;
                RaisePropertyChanged(() => LanguageTag);
            }
        }

        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        public LanguageItem()
        {

        }
    }
}
