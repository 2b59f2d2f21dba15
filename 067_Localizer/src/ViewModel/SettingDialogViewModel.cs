/*
 * Backs the settings dialog that chooses the resource folder and lists the languages of the loaded
 * corpus. Browsing to or confirming a folder that differs from the one LocalizerManager holds
 * starts PreloadResourceAsync, which builds a new Corpus from the matching resource files on a
 * background worker. Only on success are the manager's corpus and folder replaced and
 * LocalCorpusChanged raised, so this dialog's tag list and the main view model rebuild together.
 * On failure the folder field reverts to the manager's value, and the dialog stays disabled while
 * a load runs.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using Localizer.Model;
using MessageBox = System.Windows.MessageBox;

namespace Localizer.ViewModel
{
    public class SettingDialogViewModel : ObservableObject
    {
        /// <summary>
        /// 单例类
        /// </summary>
        private static SettingDialogViewModel instance;

        /// <summary>
        /// 构造函数
        /// </summary>
        private SettingDialogViewModel()
        {
            // Subscribes before Initialize so the tag list follows later corpus replacements; the
            // single instance is created lazily by Instance.
            LocalizerManager.LocalCorpusChanged += OnLocalCorpusChanged;
            Initialize();
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        public static SettingDialogViewModel Instance
        {
            get
            {
                return instance ?? (instance = new SettingDialogViewModel());
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~SettingDialogViewModel()
        {
            LocalizerManager.LocalCorpusChanged -= OnLocalCorpusChanged;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            // Starts from the folder LocalizerManager holds, which BrowseFolder and Confirm later
            // compare against to decide whether to reload.
            ResourceFolder = LocalizerManager.Instance.ResourceFolder;
            BuildLanguageTags();
        }

        private void OnLocalCorpusChanged(Corpus newCorpus)
        {
            // Refills the same collection in place, as BuildLanguageTags does, so bindings to
            // LanguageTags keep their instance.
            LanguageTags.Clear();
            foreach (string languageTag in LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys)
            {
                LanguageTags.Add(languageTag);
            }
        }

        #region 控制属性

        private bool dialogEnabled = true;
        private Visibility progressBarVisibility = Visibility.Collapsed;
        private string resourceFolder;
        private double progressValue;

        /// <summary>
        /// 对话框可用
        /// </summary>
        public bool DialogEnabled
        {
            get
            {
                return dialogEnabled;
            }
            set
            {
                dialogEnabled = value;
                RaisePropertyChanged(() => DialogEnabled);
            }
        }

        /// <summary>
        /// 资源文件夹
        /// </summary>
        public string ResourceFolder
        {
            get
            {
                return resourceFolder;
            }
            set
            {
                resourceFolder = value;
                RaisePropertyChanged(() => ResourceFolder);
            }
        }

        /// <summary>
        /// 进度条数值
        /// </summary>
        public double ProgressValue
        {
            get
            {
                return progressValue;
            }
            set
            {
                progressValue = value;
                RaisePropertyChanged(() => ProgressValue);
            }
        }

        /// <summary>
        /// 进度条显示
        /// </summary>
        public Visibility ProgressBarVisibility
        {
            get
            {
                return progressBarVisibility;
            }
            set
            {
                progressBarVisibility = value;
                RaisePropertyChanged(() => ProgressBarVisibility);
            }
        }

        #endregion

        #region 语言标签属性

        ObservableCollection<string> languageTags = new ObservableCollection<string>();
        /// <summary>
        /// 语言标签
        /// </summary>
        public ObservableCollection<string> LanguageTags
        {
            get
            {
                return languageTags;
            }
            set
            {
                languageTags = value;
                RaisePropertyChanged(() => LanguageTags);
            }
        }

        /// <summary>
        /// 制作语言标签
        /// </summary>
        public void BuildLanguageTags()
        {
            LanguageTags.Clear();
            foreach (string languageTag in LocalizerManager.Instance.LocalCorpus.ResourceCollections.Keys)
            {
                LanguageTags.Add(languageTag);
            }
        }

        #endregion

        #region 浏览文件夹命令

        private ICommand browseFolderCommand;
        /// <summary>
        /// 浏览文件夹命令
        /// </summary>
        public ICommand BrowseFolderCommand
        {
            get
            {
                return browseFolderCommand ?? (browseFolderCommand = new RelayCommand(BrowseFolder, false));
            }
        }

        /// <summary>
        /// 浏览文件夹
        /// </summary>
        public void BrowseFolder()
        {
            try
            {
                // The dialog opens at the current folder, and whatever SelectedPath holds
                // afterwards becomes ResourceFolder.
                FolderBrowserDialog browser = new FolderBrowserDialog { SelectedPath = ResourceFolder };
                browser.ShowDialog();
                ResourceFolder = browser.SelectedPath;
                // A load starts only when the chosen folder differs from the manager's; picking
                // the current folder changes nothing.
                if (resourceFolder != LocalizerManager.Instance.ResourceFolder)
                {
                    PreloadResourceAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Restores the field to the manager's folder so the dialog shows the folder
                // actually in use.
                ResourceFolder = LocalizerManager.Instance.ResourceFolder;
            }

        }

        #endregion

        #region 确认按钮

        private ICommand confirmCommand;

        /// <summary>
        /// 确认命令
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return confirmCommand ?? (confirmCommand = new RelayCommand(Confirm, false));
            }
        }

        /// <summary>
        /// 确认
        /// </summary>
        void Confirm()
        {
            // Confirm reloads only for a changed folder; with the same folder it does nothing.
            if (ResourceFolder != LocalizerManager.Instance.ResourceFolder)
            {
                PreloadResourceAsync();
            }
        } 
        #endregion

        #region 首次加载
        internal void PreloadResourceAsync()
        {
            try
            {
                Corpus preloadCorpus;
                BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
                // DoWork runs on a background thread; an exception thrown in it is not caught by
                // the surrounding try but arrives as args.Error in RunWorkerCompleted.
                worker.DoWork += (sender, args) =>
                {
                    DialogEnabled = false;
                    ProgressBarVisibility = Visibility.Visible;
                    // Reset to zero because ProgressChanged adds each reported percentage to the
                    // current value.
                    ProgressValue = 0;
                    // Collects files named StringResources.xlsx or
                    // StringResources.<something>.Resx under ResourceFolder, and the new Corpus is
                    // built from them, using the worker for progress.
                    System.Collections.Generic.List<string> pathes = LocalizerManager.Instance.SearchResourceFile(ResourceFolder, @"StringResources\.xlsx|StringResources\.(.*).Resx");
                    preloadCorpus = new Corpus(pathes, worker);
                    // The corpus is handed over as the worker result and committed only in the
                    // completion handler.
                    args.Result = preloadCorpus;
                };
                worker.ProgressChanged += (sender, args) =>
                {
                    // Adds rather than assigns, so each report counts as an increment; for
                    // example, reports of 25 and 25 give 50.
                    ProgressValue += args.ProgressPercentage;
                };
                worker.RunWorkerCompleted += (sender, args) =>
                {
                    if (args.Error == null)
                    {
                        // The corpus is committed before the change notification, so handlers such
                        // as OnLocalCorpusChanged read the new corpus.
                        LocalizerManager.Instance.LocalCorpus = args.Result as Corpus;
                        LocalizerManager.Instance.ResourceFolder = ResourceFolder;
                        if (LocalizerManager.LocalCorpusChanged != null)
                        {
                            LocalizerManager.LocalCorpusChanged(LocalizerManager.Instance.LocalCorpus);
                        }
                    }
                    else
                    {
                        // On failure the manager keeps its previous corpus and folder, and the
                        // field reverts to match.
                        ResourceFolder = LocalizerManager.Instance.ResourceFolder;
                        MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Localizer.FailedToLoadResource"), args.Error.Message));
                    }
                    // Runs on both paths, so the dialog is re-enabled and the bar hidden whether
                    // or not loading succeeded.
                    DialogEnabled = true;
                    ProgressBarVisibility = Visibility.Collapsed;
                };
                worker.RunWorkerAsync();

            }
            catch (Exception e)
            {
                // Catches only exceptions raised while setting up or starting the worker.
                MessageBox.Show(e.Message);
            }
        }
        #endregion
    }
}
