/*
 * Offers the cultures known to .NET that the local corpus does not yet have, and adds a chosen one
 * as a new Resx file plus a resource collection in LocalizerManager. The list is built at
 * construction and rebuilt on each LocalCorpusChanged event while the instance is alive. The
 * subscription is removed in the finalizer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Localizer.Model;

namespace Localizer.ViewModel
{
    public class NewLanguageViewModel : ObservableObject
    {
        private ObservableCollection<LanguageDisplayItem> languageItems;
        public ObservableCollection<LanguageDisplayItem> LanguageItems
        {
            get { return languageItems; }
            set
            {
                languageItems = value;
                RaisePropertyChanged(() => LanguageItems);
            }
        }

        private LanguageDisplayItem selectedLanguageDisplayItem;
        public LanguageDisplayItem SelectedLanguageDisplayItem
        {
            get { return selectedLanguageDisplayItem; }
            set
            {
                selectedLanguageDisplayItem = value;
                RaisePropertyChanged(() => SelectedLanguageDisplayItem);
            }
        }


        /// <summary>
        /// Kept in a field so the finalizer can remove the same delegate that was added.
        /// </summary>
        private readonly CorpusChangedHandler corpusChangedHandler;

        public NewLanguageViewModel()
        {
            Initialize();
            // Refreshes the list when the local corpus changes, so a language just added or
            // imported drops out.
            // The handler holds this instance only weakly, so the finalizer can still run.
            var weakSelf = new WeakReference(this);
            corpusChangedHandler = newCorpus =>
            {
                var self = weakSelf.Target as NewLanguageViewModel;
                if (self != null)
                {
                    self.OnLocalCorpusChanged(newCorpus);
                }
            };
            LocalizerManager.LocalCorpusChanged += corpusChangedHandler;
        }

        ~NewLanguageViewModel()
        {
            LocalizerManager.LocalCorpusChanged -= corpusChangedHandler;
        }

        /// <summary>
        /// Ignores the passed corpus and rereads LocalizerManager.Instance.LocalCorpus instead.
        /// </summary>
        public void OnLocalCorpusChanged(Corpus newCorpus)
        {
            BuildLanguageList();
        }

        public void Initialize()
        {
            BuildLanguageList();
        }

        /// <summary>
        /// Takes every culture and drops the invariant culture, which has an empty name, and those
        /// whose name is already a key of the local corpus. It sorts the rest by tag with
        /// string.CompareTo, so "de" comes before "de-AT", which comes before "en".
        /// </summary>
        private void BuildLanguageList()
        {
            List<LanguageDisplayItem> languageItems = new List<LanguageDisplayItem>();
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
            var existLanguages = LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys;
            foreach (CultureInfo culture in cultures)
            {
                if(!existLanguages.Contains(culture.Name) && !string.IsNullOrEmpty(culture.Name))
                {
                    languageItems.Add(new LanguageDisplayItem { DisplayName = culture.EnglishName, LanguageTag = culture.Name });
                }
            }
            languageItems.Sort((LanguageDisplayItem x, LanguageDisplayItem y) => x.LanguageTag.CompareTo(y.LanguageTag));
            LanguageItems = new ObservableCollection<LanguageDisplayItem>(languageItems);
        }

        ICommand addNewLanguageCommand;
        public ICommand AddNewLanguageCommand
        {
            get { return addNewLanguageCommand ?? (addNewLanguageCommand = new RelayCommand(AddNewLanguage)); }
        }

        /// <summary>
        /// Needs a selected item; with none, reading its tag throws. The file is written before the
        /// collection is registered with the manager, so if the write throws, nothing is
        /// registered.
        /// </summary>
        public void AddNewLanguage()
        {
            //add resx resource of new language to disk
            string languageTag = SelectedLanguageDisplayItem.LanguageTag;

            string fileName = Path.Combine(LocalizerManager.Instance.ResourceFolder, LocalizerManager.Instance.ResourceName);
            // Builds <folder>/<name>.<tag>.Resx. For example, folder res, name StringResources and
            // tag fr-FR give res\StringResources.fr-FR.Resx.
            fileName = fileName + '.' + languageTag + '.' + "Resx";

            var newResourceCollection = new ResourceCollection {LanguageTag = languageTag, 
                                                                Source = new Locator(FormatType.Resx, fileName, null)};
            // Export takes a tag-to-collection map, so the single new collection is wrapped in a
            // one-entry dictionary.
            Dictionary<string, ResourceCollection> newResourceCollections = new Dictionary<string, ResourceCollection>();
            newResourceCollections.Add(languageTag, newResourceCollection);
            ResxIOServiceImpl.Instance.Export(newResourceCollections, fileName);

            LocalizerManager.Instance.AddLocalResourceCollection(languageTag, newResourceCollection);
        }
    }
}
