/*
 * Runs a wizard that creates a new TOC module. It loads the existing modules into TocList,
 * prepares one new TocDirectoryViewModel whose type depends on the OEM work mode, and offers file
 * templates the user can check. GoIndex checks the typed name and the checked templates, and sets
 * ErrorTips as it does so. DoBuildNewToc sets the new entry's Path and inserts it into TocList,
 * and DoClearNewToc takes it out again. Finish then writes the checked template files and a .toc
 * script into that entry's directory, opens the script, and saves every TocList entry through
 * UpdateTocsLuaFile.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Workbench;
using NcConfig;
using NcConfig.ConfigHelper;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls.Wizard;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Toc.Project.AddIn.Library;

namespace Toc.Project.AddIn.ViewModel
{
    public class NewTocWizardViewModel : ObservableObject
    {
        #region properties

        /// <summary>
        /// Holds only templates whose suggested file name ends in .plc, .mod, .target or .ncprog.
        /// Each item's IsChecked decides whether Finish creates that file.
        /// </summary>
        public ObservableCollection<TocFileSelectModel> TocFileTempleteList { get; set; } 
            = new ObservableCollection<TocFileSelectModel>();

        /// <summary>
        /// Keys compare without regard to case.
        /// </summary>
        public Dictionary<string, TocDirectoryViewModel> TocDictionary { get; set; } 
            = new Dictionary<string, TocDirectoryViewModel>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Starts empty. GoIndex sets it, and leaves it as it is while TocName is empty.
        /// </summary>
        private string errorTips = "";

        public NewTocWizardViewModel()
        {
            // TocList is built before InitNewToc, so the new entry is not in it yet. Only
            // DoBuildNewToc inserts it later.
            var listTocDir = TocService.Instance.SortedTocsList;
            TocList = TocHelper.TocListToVMCollection(listTocDir, this);

            InitNewToc();
            InitTocFileTempleteList();
        }

        private void InitNewToc()
        {
            // Starts as OEMNew and switches to Boot outside OEM work mode. DoBuildNewToc uses the
            // matching OEMDir or BootDir for its path.
            var newTocDir = new TocDirectory()
            {
                TocType = TocType.OEMNew,
                IsEnable = true
            };

            if (!TocService.Instance.IsOEMWorkMode)
            {
                newTocDir.TocType = TocType.Boot;
            }

            newTocObject = new TocDirectoryViewModel()
            {
                TocDirectory = newTocDir,
                Owner = this,
            };
        }

        private void InitTocFileTempleteList()
        {
            foreach (var t in TempleteFileHelper.Instance.TempleteDictionary)
            {
               var tempViewModel = new TocFileSelectModel();
                tempViewModel.Template = t.Value;
                // The suggested file name's extension is the filter. Templates of any other type
                // are dropped and never get an Owner.
                string fileName = tempViewModel.SuggestFileName;
                if (TocService.IsFileType(fileName, ".plc") || TocService.IsFileType(fileName, ".mod") || TocService.IsFileType(fileName, ".target") || TocService.IsFileType(fileName, ".ncprog"))
                {
                    tempViewModel.Owner = this;
                    TocFileTempleteList.Add(tempViewModel);
                }
            }
        }

        private string tocName;

        public string TocName
        {
            get { return tocName; }
            set
            {
                tocName = value;
                // GoIndex is raised on every name change, so bindings re-run the validation and
                // refresh ErrorTips as the name is typed.
                RaisePropertyChanged(() => TocName);
                RaisePropertyChanged(() => GoIndex);                
            }
        }

        /// <summary>
        /// TocFileSelectModel.IsChecked calls this, so checking or unchecking a template re-runs
        /// GoIndex.
        /// </summary>
        public void TocFileSelectedChanged()
        { 
            RaisePropertyChanged(() => GoIndex);
        }

        private ObservableCollection<TocDirectoryViewModel> tocList;

        public ObservableCollection<TocDirectoryViewModel> TocList
        {
            get { return tocList; }
            set
            {
                tocList = value;
                RaisePropertyChanged(() => TocList);
            }
        }

        private TocDirectoryViewModel selectedToc = null;

        public TocDirectoryViewModel SelectedToc
        {
            get { return selectedToc; }
            set
            {
                selectedToc = value;
                RaisePropertyChanged(() => SelectedToc);
            }
        }

        /// <summary>
        /// The entry being created. DoBuildNewToc adds it to TocList, and DoClearNewToc removes it.
        /// </summary>
        private TocDirectoryViewModel newTocObject;

        /// <summary>
        /// Reading this runs GoIndex, including its ErrorTips side effect.
        /// </summary>
        public bool BaseHasError { get { return !GoIndex; } }

        /// <summary>
        /// True only when the name is non-empty, is not in SortedTocsNameList, is accepted by
        /// CheckTocName, at least one template is checked, and no folder of that name exists under
        /// OEMDir, BootDir or DefaultDir. Example: a new name whose folder already exists under
        /// BootDir fails the inner test and ends with the NameRepeat message.
        /// </summary>
        public bool GoIndex
        {
            get
            {
                string error = "";
                if (!string.IsNullOrEmpty(TocName) == true && TocService.Instance.SortedTocsNameList.IndexOf(TocName) < 0  && TocFileTempleteList.Count(t => t.IsChecked == true) > 0 && TocService.Instance.CheckTocName(TocName, out error) == true)
                {
                    if (Directory.Exists(Path.Combine(TocService.OEMDir, TocName)) == false && Directory.Exists(Path.Combine(TocService.BootDir, TocName)) == false && Directory.Exists(Path.Combine(TocService.DefaultDir, TocName)) == false)
                    {
                        ErrorTips = string.Empty;
                        return true;
                    }                    
                }

                // Picks one message for a failed, non-empty name. A duplicate name or an existing
                // folder comes first, then no checked template, and otherwise the key CheckTocName
                // returned.
                if (!string.IsNullOrEmpty(TocName))
                { 
                    if (TocService.Instance.SortedTocsNameList.IndexOf(TocName) >= 0 || Directory.Exists(Path.Combine(TocService.OEMDir, TocName)) == true || Directory.Exists(Path.Combine(TocService.BootDir, TocName)) == true || Directory.Exists(Path.Combine(TocService.DefaultDir, TocName)) == true)
                    {
                        ErrorTips = ResourceService.GetString("NcConfig.Toc.NewToc.NameRepeat");
                    }
                    else if(TocFileTempleteList.Count(t => t.IsChecked == true) <= 0)
                    {
                        ErrorTips = ResourceService.GetString("NcConfig.Toc.NewToc.MustSelectOneMoreFile");
                    }
                    else
                    {
                        // This branch is reached only when the name is new, no folder exists and a
                        // template is checked. So the first test got as far as CheckTocName, which
                        // returned false, and error holds the resource key it gave.
                        ErrorTips = ResourceService.GetString(error);
                    }
                }
                return false;
            }
        }

        public string ErrorTips
        {
            get
            {
                return errorTips;
            }
            set
            {
                errorTips = value;
                RaisePropertyChanged(() => ErrorTips);
            }
        }
        #endregion

        #region commands
        private ICommand tocBaseEnterCommand;

        public ICommand TocBaseEnterCommand
        {
            get
            {
                // Created on first read and cached after that. The setter lets a caller replace
                // the command.
                return tocBaseEnterCommand ?? (tocBaseEnterCommand = new RelayCommand(DoClearNewToc, false));
            }
            set 
            {
                tocBaseEnterCommand = value;
            }
        }

        private void DoClearNewToc()
        {
            // ObservableCollection.Remove leaves the list unchanged when the entry is absent, for
            // example when DoBuildNewToc never ran.
            TocList.Remove(newTocObject);
            SelectedToc = null;
        }

        private ICommand tocIndexEnterCommand;

        public ICommand TocIndexEnterCommand
        {
            get
            {
                return tocIndexEnterCommand ?? (tocIndexEnterCommand = new RelayCommand(DoBuildNewToc, false));
            }
            set 
            {
                tocIndexEnterCommand = value;
            }
        }

        private void DoBuildNewToc()
        {
            if (TocList != null)
            {
                // The folder is named after the typed TocName and placed under OEMDir, or under
                // BootDir outside OEM work mode. This matches the type chosen in InitNewToc.
                newTocObject.TocDirectory.Path = Path.Combine(TocService.OEMDir, TocName);
                if (!TocService.Instance.IsOEMWorkMode)
                {
                    newTocObject.TocDirectory.Path = Path.Combine(TocService.BootDir, TocName);
                }

                // The new module goes right after the last enabled entry, so it comes before any
                // disabled entries. Example: entries [on, on, off] give insert = 2. If none is
                // enabled, it goes one before the end, or first in an empty list.
                int insert = Math.Max(0, TocList.Count - 1);
                for (int i = TocList.Count - 1; i >= 0; i--)
                {
                    if (TocList[i].IsEnable)
                    {
                        insert = i + 1;
                        break;
                    }
                }
                
                TocList.Insert(insert, newTocObject);
                if (newTocObject != null)
                {
                    SelectedToc = newTocObject;
                }
            }
        }

        private ICommand finishCommand;
        public ICommand FinishCommand
        {
            get
            {
                return finishCommand ?? (finishCommand = new RelayCommand(Finish, false));
            }
            set 
            { 
                finishCommand = value; 
            }
        }

        public void Finish()
        {
            var newToc = newTocObject.TocDirectory;
            // Creates the module folder only if it is missing, so an existing folder is reused.
            if (newToc.DirectoryInfo.Exists == false)
            {
                newToc.DirectoryInfo.Create();
            }

            foreach (var t in TocFileTempleteList)
            {
                if (t.IsChecked)
                {
                    // Each checked template becomes FolderName plus its extension inside the
                    // module folder. Example: FolderName Axis with a .plc template gives Axis.plc.
                    string templeteFilePath = Path.Combine(newTocObject.TocDirectory.DirectoryInfo.FullName, newTocObject.FolderName + t.ExtName);
                    TempleteFileHelper.Instance.CreateFile(templeteFilePath, t.Template);
                }
            }

            //toc文件
            string tocContent = CreateTocFileText();
            string tocPath = Path.Combine(newTocObject.TocDirectory.DirectoryInfo.FullName, newTocObject.FolderName + ".toc");
            // The script text is encoded with Encoding.Default, the system's active code page,
            // before it is written through AtomicWriteEx.
            MemoryStream ms = new MemoryStream(Encoding.Default.GetBytes(tocContent));
            AtomicFileService.AtomicWriteEx(tocPath, ms);
            var view = ICSharpCode.SharpDevelop.FileService.OpenFile(tocPath);
            if (TocService.IsFileType(tocPath, ".toc"))
            {
                // Each time the opened .toc view's dirty flag changes back to clean, the solution
                // is refreshed.
                view.IsDirtyChanged += delegate(object sender, EventArgs e)
                    {
                        IViewContent v = (sender as IViewContent);
                        if (v != null)
                        {
                            if (!v.IsDirty)
                            {
                                var solution = SD.GetService<ISolutionService>();
                                solution.RefreshSolution();
                            }
                        }
                    };
            }

            // Every TocList entry is passed to UpdateTocsLuaFile, in list order.
            List<TocDirectory> updateTocList = new List<TocDirectory>();
            TocList.ForEach(kv => { updateTocList.Add(kv.TocDirectory); });
            TocService.Instance.UpdateTocsLuaFile(updateTocList);
            // Moves the wizard to its next page, then refreshes the solution.
            Wizard.Instance.ExecuteSelectNextPage(null, null);

            var solution1 = SD.GetService<ISolutionService>();
            solution1.RefreshSolution();
        }

        private string CreateTocFileText()
        {
            var sb = new StringBuilder();
            // Example: the TocName Axis with only a .plc template checked gives Tocs.Axis = {}, a
            // Manifest table holding "Axis.plc", and six empty functions, from Tocs.Axis.Create
            // through Tocs.Axis.Dispose.
            sb.AppendLine("Tocs." + newTocObject.TocName + " = {}");
            sb.AppendLine();
            sb.AppendLine("Tocs." + newTocObject.TocName + ".Manifest = {");
            foreach (var t in TocFileTempleteList)
            {
                if (t.IsChecked)
                {
                    // Each manifest entry is the entry's TocName plus the extension, tab-indented,
                    // quoted and followed by a comma.
                    sb.AppendLine("\t\"" + newTocObject.TocName + t.ExtName + "\",");
                }
            }
            sb.AppendLine("}");
            sb.AppendLine();
            var defaultFunc = new string[] { "Create", "Initialize", "Initialized", "Launch", "Terminate", "Dispose" };
            foreach (var item in defaultFunc)
            {
                sb.AppendLine("Tocs." + newTocObject.TocName + "." + item + " = function()");
                sb.AppendLine();
                sb.AppendLine("end");
                sb.AppendLine();
            }
            return sb.ToString();
        }

        #endregion
    }
}
