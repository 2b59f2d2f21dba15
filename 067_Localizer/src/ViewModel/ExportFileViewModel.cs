/*
 * Backs the export dialog. It lists the local corpus's languages as check items and lets the user
 * pick a folder, a file name and a format, then writes the checked languages through
 * LocalizerManager. The constructor fills the name, folder and list from the LocalizerManager
 * singleton, so that manager's LocalCorpus must be set before this view model is created.
 * IsCheckAll and each item's IsChecked flag share the LanguageItems list: setting IsCheckAll
 * rewrites every item, and reading it counts them again. Export reads the flags at the moment it
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using Localizer.Model;

namespace Localizer.ViewModel
{
    public class ExportFileViewModel : ObservableObject
    {
        private string resourceName;
        public string ResourceName
        {
            get { return resourceName; }
            set
            {
                resourceName = value;
                RaisePropertyChanged(() => ResourceName);
            }
        }

        private string resourceFolder;
        public string ResourceFolder
        {
            get { return resourceFolder; }
            set
            {
                resourceFolder = value;
                RaisePropertyChanged(() => ResourceFolder);
            }
        }

        ICommand browseFolderCommand;
        public ICommand BrowseFolderCommand
        {
            get {return browseFolderCommand ?? (browseFolderCommand = new RelayCommand(BrowseFolder));}
        }
      
        /// <summary>
        /// Opens a folder picker that starts at the current folder. The picked path is written back
        /// whatever the dialog returns, so closing it without a choice leaves SelectedPath, and
        /// with it the folder, at its starting value.
        /// </summary>
        void BrowseFolder()
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.SelectedPath = ResourceFolder;
            dialog.ShowDialog();
            ResourceFolder = dialog.SelectedPath;
        }

        /// <summary>
        /// Holds the chosen combo box item itself. Export compares its Content text with "Excel"
        /// and "Resx", so it must be set before exporting; otherwise the null access is caught in
        /// Export and shown as a failed export.
        /// </summary>
        private ComboBoxItem selectedFileFormat;
        public ComboBoxItem SelectedFileFormat
        {
            get { return selectedFileFormat; }
            set
            {
                selectedFileFormat = value;
                RaisePropertyChanged(() => SelectedFileFormat);
            }
        }

        private ObservableCollection<LanguageItem> languageCheckedList;
        public ObservableCollection<LanguageItem> LanguageCheckedList
        {
            get { return languageCheckedList; }
            set
            {
                languageCheckedList = value;
                RaisePropertyChanged(() => LanguageCheckedList);
            }
        }

        /// <summary>
        /// Tri-state master check box: true when all items are checked, false when none are, and
        /// null when they are mixed.
        /// </summary>
        private bool? isCheckAll;
        public bool? IsCheckAll
        {
            // Does not return the field: each read recounts the items through UpdateIsCheckAll.
            get { return UpdateIsCheckAll(); }
            set
            {
                // Only true checks everything; both false and null uncheck every item.
                if (value == true)
                {
                    isCheckAll = true;
                    foreach (LanguageItem item in LanguageItems)
                    {
                        item.IsChecked = true;
                    }
                }
                else
                {
                    isCheckAll = false;
                    foreach (LanguageItem item in LanguageItems)
                    {
                        item.IsChecked = false;
                    }
                }
                RaisePropertyChanged(() => IsCheckAll);
            }
        }

        private ObservableCollection<LanguageItem> languageItems;
        public ObservableCollection<LanguageItem> LanguageItems
        {
            get { return languageItems; }
            protected set
            {
                languageItems = value;
                RaisePropertyChanged(() => LanguageItems);
            }
        }

        /// <summary>
        /// The empty list is set first, and Initialize then replaces it with one built from the
        /// local corpus.
        /// </summary>
        public ExportFileViewModel()
        {
            LanguageItems = new ObservableCollection<LanguageItem>();
            Initialize();
        }

        public void Initialize()
        {
            ResourceName = LocalizerManager.Instance.ResourceName;
            ResourceFolder = LocalizerManager.Instance.CorpusFolder;
            BuildLanguageCheckList();
        }

        /// <summary>
        /// Makes one checked item per language key of the local corpus and swaps in a new
        /// collection, which raises a LanguageItems change so bound lists rebind.
        /// </summary>
        public void BuildLanguageCheckList()
        {
            var languageItems = new List<LanguageItem>();
            foreach (var languageTag in LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys)
            {
                languageItems.Add(new LanguageItem { LanguageTag = languageTag, IsChecked = true });
            }
            LanguageItems = new ObservableCollection<LanguageItem>(languageItems);
        }

        /// <summary>
        /// Counts checked and unchecked items and maps them to the tri-state. For example, 2
        /// checked and 1 unchecked gives null, 0 and 3 gives false, and 3 and 0 gives true. An
        /// empty list also gives true. The result is stored in isCheckAll as well as returned.
        /// </summary>
        public bool? UpdateIsCheckAll()
        {
            int checkedCount = 0;
            int uncheckedCount = 0;
            foreach (LanguageItem item in LanguageItems)
            {
                if (item.IsChecked)
                {
                    ++checkedCount;
                }
                else
                {
                    ++uncheckedCount;
                }
            }
            if (checkedCount != 0 && uncheckedCount != 0)
            {
                isCheckAll = null;
            }
            else if (checkedCount == 0 && uncheckedCount == 0)
            {
                isCheckAll = true;
            }
            else if (checkedCount == 0 && uncheckedCount != 0)
            {
                isCheckAll = false;
            }
            else
            {
                isCheckAll = true;
            }
            return isCheckAll;
        }

        ICommand exportCommand;
        public ICommand ExportCommand
        {
            get
            {
                return exportCommand ?? (exportCommand = new RelayCommand(Export));
            }
        }

        /// <summary>
        /// Checks the folder, collects the checked tags, saves them in the chosen format, then
        /// opens the folder in Explorer. Any exception in these steps, including the missing-folder
        /// one, lands in the catch. The catch shows a localized message with the exception text,
        /// and Explorer is not opened.
        /// </summary>
        public void Export()
        {
            try
            {
                CheckParameter();
                HashSet<string> exportLanguages = GetCheckedLanguage();

                if (SelectedFileFormat.Content.ToString() == "Excel")
                {
                    LocalizerManager.Instance.SaveLocalCorpusAs(exportLanguages, ResourceFolder, ResourceName, FormatType.Excel);
                }
                else if (SelectedFileFormat.Content.ToString() == "Resx")
                {
                    LocalizerManager.Instance.SaveLocalCorpusAs(exportLanguages, ResourceFolder, ResourceName, FormatType.Resx);
                }

                Process.Start("explorer.exe", ResourceFolder);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Localizer.FailedToExport"), ex.Message));
            }
        }

        /// <summary>
        /// Throws rather than returning a flag, so a missing folder goes through the same message
        /// path in Export as a failed save.
        /// </summary>
        private void CheckParameter()
        {
            if (!Directory.Exists(ResourceFolder))
            {
                throw new Exception(ResourceService.GetString("NcConfig.Localizer.FolderNotExist"));
            }
        }

        /// <summary>
        /// Gathers the tags of checked items. The set drops duplicate tags, and it comes back empty
        /// when nothing is checked.
        /// </summary>
        private HashSet<string> GetCheckedLanguage()
        {
            HashSet<string> exportLanguages = new HashSet<string>();
            foreach (LanguageItem item in LanguageItems)
            {
                if (item.IsChecked)
                {
                    exportLanguages.Add(item.LanguageTag);
                }
            }
            return exportLanguages;
        }
    }
}
