/*
 * Exposes a Lua runtime's memory and reference counters to a WPF view and manages memory snapshot
 * files for it. The constructor builds a per-name dump folder under the temp path and fills
 * FileList from files already there, and the dump commands hand that folder to the model, which
 * writes the snapshots. The counter properties read straight from the NLua instance, and Update
 * runs a Lua garbage collection before raising change notifications for all of them. The selected
 * base and compare files feed the comparison command, and the clear command deletes every listed
 * file and resets all three selections.
 */
using System;
using LuaNet;
using System.IO;

namespace Diagnosis.ViewModel
{
    public class LuaDiagnosisViewModel : BaseViewModel
    {
        private LuaNet.NLua nLua = null;
        private Model.LuaDiagnosisModel model = null;
        /// <summary>
        /// Set once in the constructor and used as the last folder segment, so two view models
        /// given the same name share one dump folder.
        /// </summary>
        private readonly string luaName = string.Empty;

        private Model.FileInfo selectedFile = null;
        private Model.FileInfo seletedBaseFile = null;
        private Model.FileInfo selectedCompareFile = null;

        public LuaDiagnosisViewModel(LuaNet.NLua nLua, string name)
        {
            this.nLua = nLua;
            luaName = name;
            this.model = new Model.LuaDiagnosisModel(nLua);

            // Path.Combine joins the parts, so a name such as Main becomes the final segment under
            // the temp folder; the folder is not created here, only read if it already exists.
            DumpDirectoyPath = Path.Combine(Path.GetTempPath(), "Bravevia\\MelroRix\\Diagnosis", luaName);

            FileList = new System.Collections.ObjectModel.ObservableCollection<Model.FileInfo>();
            // Without this check Directory.GetFiles would throw for a folder that has never been
            // written.
            if (Directory.Exists(DumpDirectoyPath))
            {
                // Only top-level files are listed; subfolders are ignored.
                string[] files = Directory.GetFiles(DumpDirectoyPath);

                foreach (string f in files)
                {
                    FileList.Add(new Model.FileInfo(f));
                }
            }
        }

        public long TotalRefCount
        {
            get { return nLua.TotalRefCount; }
        }

        public long RefCount
        {
            get { return nLua.RefCount; }
        }

        public long FuncRefCount
        {
            get { return nLua.FuncRefCount; }
        }

        public long TableRefCount
        {
            get { return nLua.TableRefCount; }
        }

        public long UserDataRefCount
        {
            get { return nLua.UserDataRefCount; }
        }

        public long RefQueueLength
        {
            get { return nLua.RefQueueLength; }
        }

        public double LuaMemorySize
        {
            get { return nLua.Memory; }
        }

        public System.Collections.ObjectModel.ObservableCollection<Model.FileInfo> FileList
        {
            get;
            set;
        }

        public Model.FileInfo SelectedFile
        {
            get
            {
                return this.selectedFile;
            }
            set
            {
                if (this.selectedFile == value)
                    return;

                this.selectedFile = value;
            }
        }

        public Model.FileInfo SelectedBaseFile
        {
            get
            {
                return this.seletedBaseFile;
            }
            set
            {
                if (this.seletedBaseFile == value)
                    return;

                this.seletedBaseFile = value;
            }
        }

        public Model.FileInfo SelectedCompareFile
        {
            get
            {
                return this.selectedCompareFile;
            }
            set
            {
                if (this.selectedCompareFile == value)
                    return;

                this.selectedCompareFile = value;
            }
        }

        internal void Update()
        {
            // Collecting first makes the memory and reference counts read by the bindings include
            // objects freed since the last refresh; the names raised below must match the property
            // names exactly, or the bindings will not re-read them.
            nLua.GcCollect();
            NotifyPropertyChanged("LuaMemorySize");
            NotifyPropertyChanged("TotalRefCount");
            NotifyPropertyChanged("RefCount");
            NotifyPropertyChanged("FuncRefCount");
            NotifyPropertyChanged("TableRefCount");
            NotifyPropertyChanged("UserDataRefCount");
            NotifyPropertyChanged("RefQueueLength");
        }

        private System.Windows.Input.ICommand refreshCommand = null;
        public System.Windows.Input.ICommand RefreshCommand
        {
            get { return this.refreshCommand ?? (this.refreshCommand = new Util.RelyCommand((o) => this.Update())); }
        }

        private System.Windows.Input.ICommand clearFileListCommand = null;
        public System.Windows.Input.ICommand ClearFileListCommand
        {
            get { return this.clearFileListCommand ?? (this.clearFileListCommand = new Util.RelyCommand((o) =>
            {
                // Deletes the files on disk, then empties FileList and the selections.
                foreach (var v in this.FileList)
                {
                    // A failure on one file is swallowed, so a locked or vanished file does not
                    // stop the others from being deleted.
                    try
                    {
                        if (File.Exists(v.FilePath))
                        {
                            // Clearing the attributes lets read-only files be deleted, because
                            // File.Delete throws on them.
                            File.SetAttributes(v.FilePath, FileAttributes.Normal);
                            File.Delete(v.FilePath);
                        }
                    }
                    catch
                    {

                    }
                }

                // The list and selections are reset even when some deletions failed, so files left
                // on disk stay out of the list until a new view model reads the folder again.
                this.FileList.Clear();
                this.SelectedFile = null;
                this.SelectedBaseFile = null;
                this.SelectedCompareFile = null;
            })); }
        }

        private System.Windows.Input.ICommand dumpMemorySnapshotCommand = null;
        public System.Windows.Input.ICommand DumpMemorySnapshotCommand
        {
            // Writes a snapshot of the current state into the dump folder; the null and -1
            // arguments go to the model unchanged.
            get { return this.dumpMemorySnapshotCommand ?? (this.dumpMemorySnapshotCommand = new Util.RelyCommand((o) => this.model.DumpMemorySnapshot(DumpDirectoyPath, null, -1, null, null))); }
        }

        private System.Windows.Input.ICommand dumpMemorySnapshotComparedFileCommand = null;
        public System.Windows.Input.ICommand DumpMemorySnapshotComparedFileCommand
        {
            get { return this.dumpMemorySnapshotComparedFileCommand ?? (this.dumpMemorySnapshotComparedFileCommand = new Util.RelyCommand((o) =>
            {
                string str = string.Empty;

                // The both-missing case is tested first, so the user gets one combined message
                // instead of two; any message returns before the model is called, so the FilePath
                // reads below never see a null selection.
                if (this.SelectedBaseFile == null && this.SelectedCompareFile == null)
                {
                    str = "请选择基准快照以及对比快照。";
                }
                else if (this.SelectedBaseFile == null)
                {
                    str = "请选择基准快照。";
                }
                else if (this.SelectedCompareFile == null)
                {
                    str = "请选择对比快照。";
                }

                if (string.IsNullOrEmpty(str) == false)
                {
                    System.Windows.MessageBox.Show(str, "MelroRix");
                    return;
                }

                // Base and compare paths go to the model under the fixed name Compared, and the
                // result is written into the same dump folder.
                this.model.DumpMemorySnapshotComparedFile(DumpDirectoyPath, "Compared", -1, this.SelectedBaseFile.FilePath, this.SelectedCompareFile.FilePath);
            })); }
        }

        private System.Windows.Input.ICommand gcCommand = null;
        public System.Windows.Input.ICommand GcCommand
        {
            get { return this.gcCommand ?? (this.gcCommand = new Util.RelyCommand((o) =>
            {
                // Ticks the runtime first; Update then collects and publishes the counters, and a
                // final collection runs after the counts are shown.
                this.nLua.Tick();
                this.Update();
                this.nLua.GcCollect();
            })); }
        }

        /// <summary>
        /// Readonly and assigned only in the constructor, so every command targets the same folder
        /// for the whole life of the view model.
        /// </summary>
        internal readonly string DumpDirectoyPath = string.Empty;
    }
}
