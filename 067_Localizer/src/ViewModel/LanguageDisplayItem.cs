/*
 * Pairs a language tag with a readable name for a language picker. NewLanguageViewModel fills one
 * per culture with that culture's English name, and both setters raise PropertyChanged.
 */
using GalaSoft.MvvmLight;

namespace Localizer.ViewModel
{
    public class LanguageDisplayItem : ObservableObject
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

        private string displayName;
        public string DisplayName
        {
            get { return displayName; }
            set
            {
                displayName = value;
                RaisePropertyChanged(() => DisplayName);
            }
        }
    }
}
