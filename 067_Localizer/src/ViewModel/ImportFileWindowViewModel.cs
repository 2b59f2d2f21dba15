/*
 * Drives the import window. After the user picks a folder, a background worker scans it for
 * resource files and builds an origin corpus. The checked languages of that corpus are then
 * matched against the local corpus, and conflicts are settled through a report dialog. State
 * passes through the LocalizerManager singleton: PreloadResourceAsync stores OriginCorpus there,
 * and Import reads it back through FilterOriginCorpusLanguage, so Import works on whatever the
 * last finished preload stored. DialogEnabled, ProgressValue and ProgressBarVisibility let the
 * view lock itself and show progress while the worker runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using Localizer.Model;
using Localizer.View;

namespace Localizer.ViewModel
{
    public class ImportFileWindowViewModel : ObservableObject
    {
        private bool dialogEnabled = true;
        /// <summary>
        /// Lazily created shared instance. The constructor is public too, so other instances can
        /// exist beside this one.
        /// </summary>
        private static ImportFileWindowViewModel instance;
        public static ImportFileWindowViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ImportFileWindowViewModel();
                }
                return instance;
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

        private double importProgressValue;
        public double ProgressValue
        {
            get
            {
                return importProgressValue;
            }
            set
            {
                importProgressValue = value;
                RaisePropertyChanged(() => ProgressValue);
            }
        }

        private Visibility progressBarVisibility;
        public Visibility ProgressBarVisibility
        {
            get { return progressBarVisibility; }
            set
            {
                progressBarVisibility = value;
                RaisePropertyChanged(() => ProgressBarVisibility);
            }
        }

        public bool DialogEnabled
        {
            get { return dialogEnabled; }
            set
            {
                dialogEnabled = value;
                RaisePropertyChanged(() => DialogEnabled);
            }
        }

        /// <summary>
        /// Starts the scan and returns at once; results arrive in RunWorkerCompleted. Exceptions
        /// thrown inside DoWork do not reach this catch, because BackgroundWorker hands them to
        /// RunWorkerCompleted as args.Error. The catch only sees failures while wiring up or
        /// starting the worker.
        /// </summary>
        public void PreloadResourceAsync()
        {
            try
            {
                Corpus preloadCorpus;
                BackgroundWorker worker = new BackgroundWorker()
                {
                    WorkerReportsProgress = true,
                };

                worker.DoWork +=
                                (object sender, DoWorkEventArgs args) =>
                                {
                                    //设置进度条初始状态
                                    DialogEnabled = false;
                                    ProgressBarVisibility = Visibility.Visible;
                                    ProgressValue = 0;

                                    // The pattern matches StringResources.xlsx or
                                    // StringResources.<anything>.Resx, for example
                                    // StringResources.de-DE.Resx.
                                    List<string> matchResourceFiles = LocalizerManager.Instance.SearchResourceFile(ResourceFolder, "StringResources\\.xlsx|StringResources\\.(.*).Resx");
                                    // Passes the worker into Corpus. Since WorkerReportsProgress
                                    // is on, any ReportProgress made through it updates
                                    // ProgressValue.
                                    preloadCorpus = new Corpus(matchResourceFiles, worker);
                                    args.Result = preloadCorpus;
                                };

                worker.ProgressChanged +=
                        (object sender, ProgressChangedEventArgs args) =>
                        {
                            // Copies each reported percentage into the bound progress value.
                            ProgressValue = args.ProgressPercentage;
                        };

                worker.RunWorkerCompleted +=
                        (object sender, RunWorkerCompletedEventArgs args) =>
                        {
                            // Result may only be read when Error is null, because reading it after
                            // a failure rethrows; that is why the error check comes first.
                            if (args.Error == null)
                            {
                                LocalizerManager.Instance.OriginCorpus = args.Result as Corpus;
                                LocalizerManager.OriginCorpusChanged?.Invoke(LocalizerManager.Instance.OriginCorpus);
                            }
                            else
                            {
                                // On failure the folder box falls back to the corpus folder, and
                                // OriginCorpus keeps its previous value.
                                ResourceFolder = LocalizerManager.Instance.CorpusFolder;
                                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Localizer.FailedToLoadResource"), args.Error.Message));
                            }
                            // Runs on both success and failure, so the window is unlocked and the
                            // list is rebuilt from whatever OriginCorpus now holds.
                            DialogEnabled = true;
                            //重置进度条
                            ProgressBarVisibility = Visibility.Collapsed;
                            BuildLanguageCheckList();
                        };
                worker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Makes one checked item per language of the origin corpus; replacing the collection
        /// raises a LanguageItems change.
        /// </summary>
        private void BuildLanguageCheckList()
        {
            var languageItems = new List<LanguageItem>();
            foreach (var languageTag in LocalizerManager.Instance.OriginCorpus.ResourceCollections.Keys)
            {
                languageItems.Add(new LanguageItem { LanguageTag = languageTag, IsChecked = true });
            }
            LanguageItems = new ObservableCollection<LanguageItem>(languageItems);
        }

        ICommand importCommand;
        public ICommand ImportCommand
        {
            get { return importCommand ?? (importCommand = new RelayCommand(Import)); }
        }

        /// <summary>
        /// Filters the origin corpus, matches it to fill LocalizerManager.Report, then either
        /// merges straight away or asks the user. Every path ends by setting IsDirty and raising
        /// LocalCorpusChanged, except the one where the dialog picks neither strategy.
        /// </summary>
        public void Import()
        {
            Corpus filteredCorpus = FilterImportLanguage();
            LocalizerManager.Instance.MatchLocalCorpusWithOriginCorpus(filteredCorpus);

            // There are no conflicts to decide, so the filtered corpus is merged without showing
            // the dialog.
            if (!LocalizerManager.Instance.Report.NeedHandle)
            {
                LocalizerManager.Instance.HandleReport(filteredCorpus, HandleStrategy.Merge);
                LocalizerViewModel.Instance.IsDirty = true;
                LocalizerManager.LocalCorpusChanged?.Invoke(LocalizerManager.Instance.LocalCorpus);
                return;
            }

            var dialog = new HandleReportDialog
            {
                Owner = Application.Current.MainWindow
            };

            var result = dialog.ShowDialog();

            // A cancelled dialog applies no strategy but still marks the view dirty and raises
            // LocalCorpusChanged.
            if (result == false)
            {
                LocalizerViewModel.Instance.IsDirty = true;
                LocalizerManager.LocalCorpusChanged?.Invoke(LocalizerManager.Instance.LocalCorpus);
                return;
            }

            // Override wins when both boxes are set. With neither set, nothing is applied and the
            // view is left as it is.
            if (dialog.OverrideChecked)
            {
                LocalizerManager.Instance.HandleReport(filteredCorpus, HandleStrategy.Override);
            }
            else if (dialog.MergeChecked)
            {
                LocalizerManager.Instance.HandleReport(filteredCorpus, HandleStrategy.Merge);
            }
            else
            {
                return;
            }
            // The report is written only after a strategy was applied, and the cache folder is
            // then opened in Explorer.
            if (dialog.GenerateReportChecked)
            {
                LocalizerManager.Instance.GenerateReport();
                Process.Start("explorer.exe", LocalizerManager.Instance.LocalizerCacheFolder);
            }
         
            LocalizerViewModel.Instance.IsDirty = true;
            LocalizerManager.LocalCorpusChanged?.Invoke(LocalizerManager.Instance.LocalCorpus);
        }

        /// <summary>
        /// Turns the checked items into a tag set, where duplicates collapse, and asks
        /// LocalizerManager for an origin corpus cut down to those languages.
        /// </summary>
        private Corpus FilterImportLanguage()
        {
            HashSet<string> languageTags = new HashSet<string>();
            foreach (var item in LanguageItems)
            {
                if (item.IsChecked)
                {
                    languageTags.Add(item.LanguageTag);
                }
            }
            return LocalizerManager.Instance.FilterOriginCorpusLanguage(languageTags);
        }

        ICommand browseFolderCommand;
        public ICommand BrowseFolderCommand
        {
            get { return browseFolderCommand ?? (browseFolderCommand = new RelayCommand(SelectResourceFolder)); }
        }

        /// <summary>
        /// Starts from the current folder, or from the corpus folder when none is set, and reloads
        /// after the dialog closes. If opening the dialog or starting the load fails, the folder is
        /// reset to the corpus folder.
        /// </summary>
        public void SelectResourceFolder()
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                dialog.SelectedPath = string.IsNullOrEmpty(ResourceFolder) ? LocalizerManager.Instance.CorpusFolder : ResourceFolder;
                dialog.ShowDialog();
                ResourceFolder = dialog.SelectedPath;
                PreloadResourceAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                ResourceFolder = LocalizerManager.Instance.CorpusFolder;
            }
        }

        private bool? isCheckAll;
        public bool? IsCheckAll
        {
            // Recounted from the items on every read.
            get { return UpdateIsCheckAll(); }
            set
            {
                // Only true checks all items; false and null both clear every item.
                if(value == true)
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

        /// <summary>
        /// Starts empty so the check-all getter and Import can enumerate it before the first
        /// preload.
        /// </summary>
        private ObservableCollection<LanguageItem> languageItems = new ObservableCollection<LanguageItem>();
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
        /// Uses the same mapping as the export dialog: mixed gives null, none checked gives false,
        /// and all checked or an empty list gives true.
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
            if(checkedCount != 0 && uncheckedCount != 0)
            {
                isCheckAll = null;
            }
            else if(checkedCount == 0 && uncheckedCount == 0)
            {
                isCheckAll = true;
            }
            else if(checkedCount == 0 && uncheckedCount != 0)
            {
                isCheckAll = false;
            }
            else
            {
                isCheckAll = true;
            }
            return isCheckAll;
        }

        public ImportFileWindowViewModel()
        {
           Initialize();
        }

        public void Initialize()
        {
            // Writes the field directly, so no change notification is raised for ProgressValue
            // here, unlike the bar's visibility.
            importProgressValue = 0;
            ProgressBarVisibility = Visibility.Collapsed;
        }
    }
}
