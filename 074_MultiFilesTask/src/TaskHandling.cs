/*
 * Keeps one editable multi-file task in CurrentTask, with settings read from the
 * MultiTaskManageConfig.lua script in the application base directory. The constructor reads those
 * settings into configParams first, because later calls depend on them: file loading stamps the
 * file count limit onto the task, and initialDirectory\Task.tsk is the default path for both
 * loading and saving. Tasks are written and read with BinaryFormatter, and only the task's own
 * types are allowed back in on reading. The remaining methods reorder or edit CurrentTask.Files in
 * place and leave index checks to the caller.
 */
using LuaNet;
using MultiFilesBasic;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace MultiFilesTask
{
    [Obsolete]
    public class TaskHandling
    {
        /// <summary>
        /// Lua interpreter used only to run the configuration script; it is also handed to
        /// Localizer before the script runs.
        /// </summary>
        private NLua nLua;

        /// <summary>
        /// Starts as an empty Task and is replaced as a whole when LoadTaskFile succeeds.
        /// </summary>
        private Task currentTask;
        [NoCache]
        public Task CurrentTask
        {
            get { return currentTask; }
            set { currentTask = value; }
        }

        internal ConfigrationParams configParams;
        internal const int DEFAULT_MAX_FILE_COUNT = 60;
        public TaskHandling()
        {
            nLua = new NLua();
            CurrentTask = new Task();
            configParams = new ConfigrationParams();
            // The result is ignored, so when reading fails configParams keeps whatever its own
            // constructor set, plus any fields assigned before the failure.
            GetConfigrationParams(configParams);
        }

        internal bool GetConfigrationParams(ConfigrationParams configParams)
        {
            try
            {
                Localizer.SetLuaLibrary(nLua);
                string strLuaFilePath = AppDomain.CurrentDomain.BaseDirectory + @"MultiTaskManageConfig.lua";
                if (!File.Exists(strLuaFilePath))
                {
                    // A missing script returns false without logging and leaves configParams
                    // untouched.
                    return false;
                }

                nLua.DoFile(strLuaFilePath);
                var item = nLua.GetTableItemsByPath("MultiTaskManageConfig.ConfigurationParameters");
                if (item == null || item.Count == 0)
                {
                    return false;
                }

                // These keys are required. A missing or unconvertible one throws into the outer
                // catch, which logs and returns false, while fields already assigned above keep
                // their new values.
                configParams.workCoorColumnVisibility = Convert.ToBoolean(item["WorkCoorColumnVisibility"]);
                configParams.cycleTimesColumnVisibility = Convert.ToBoolean(item["CycleTimesColumnVisibility"]);
                configParams.intervalTimeColumnVisibility = Convert.ToBoolean(item["IntervalTimeColumnVisibility"]);
                configParams.filesCountUpperLimit = Convert.ToInt32(item["FilesCountUpperLimit"]);
                configParams.isRestrictRepeatedFileName = Convert.ToBoolean(item["IsRestrictRepeatedFileName"]);
                // Optional key: when absent, the existing IsDoublePageEnabled value stays.
                if (item.ContainsKey("IsDoublePageEnabled"))
                {
                    configParams.IsDoublePageEnabled = Convert.ToBoolean(item["IsDoublePageEnabled"]);
                }
                configParams.initialDirectory = item["InitialDirectory"].ToString();
                configParams.fileFilter = item["FileFilter"].ToString();
                // Any failure here, whether a missing key or a bad value, falls back to visible
                // (true). The area number below falls back to hidden (false).
                try
                {
                    configParams.processedTimesColumnVisibility = Convert.ToBoolean(item["ProcessedTimesColumnVisibility"]);
                }
                catch
                {
                    configParams.processedTimesColumnVisibility = true;
                }
                try
                {
                    configParams.isAreaNumberVisibility = Convert.ToBoolean(item["IsAreaNumberVisibility"]);
                }
                catch
                {
                    configParams.isAreaNumberVisibility = false;
                }
                return true;
            }
            catch
            {

                Log.Error(Localizer.LS("MultiFilesTask.ConfigrationFailed", "读取配置文件失败，请检查MultiTaskManageConfig.lua文件。"));
                return false;
            }
        }
        internal void LoadTaskFile(string fileTotalPath = null)
        {
            if (fileTotalPath == null)
            {
                fileTotalPath = configParams.initialDirectory + @"\Task.tsk"; ;
            }
            // A missing file is not an error. CurrentTask stays as it was and nothing is logged.
            if (!File.Exists(fileTotalPath))
            {
                return;
            }
            try
            {
                using (FileStream fs = new FileStream(fileTotalPath, FileMode.Open))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // Restricts deserialization to the types listed in TaskFileBinder.
                    bf.Binder = new TaskFileBinder();
                    CurrentTask = bf.Deserialize(fs) as Task;
                    // Name and location come from the path, not from the stored data. For example,
                    // C:\Tasks\Job1.tsk gives Name "Job1" and TaskPath "C:\Tasks".
                    CurrentTask.Name = Path.GetFileNameWithoutExtension(fileTotalPath);
                    CurrentTask.TaskPath = Path.GetDirectoryName(fileTotalPath);
                    // The limit always comes from the current configuration, so it overrides the
                    // value that was saved.
                    CurrentTask.FilesCountUpperLimit = configParams.filesCountUpperLimit;
                    CurrentTask.IsEdit = false;
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // Two log entries are written: a user-facing warning, then an inner entry carrying
                // the exception message.
                Log.Warning(Localizer.LS("MultiFilesTask.LoadTaskFailedWarning", "多任务列表装载.tsk文件失败，请重新添加加工任务。"));
                Log.Inner(string.Format(Localizer.LS("MultiFilesTask.LoadTaskFailedInner", "多任务列表装载.tsk文件失败，失败原因：{0}。"), ex.Message));
            }
        }
        /// <summary>
        /// Admits only the types of a task file (the Task that SaveTaskFile writes, with its files); any other type is refused.
        /// </summary>
        private sealed class TaskFileBinder : SerializationBinder
        {
            /// <summary>
            /// ObservableCollection&lt;FileItem&gt; serializes its private nested
            /// SimpleMonitor&lt;FileItem&gt; field, so that closed generic type has to be allowed
            /// too.
            /// </summary>
            private static readonly Type[] TaskFileTypes =
            {
                typeof(Task), typeof(FileItem), typeof(SortType), typeof(Coordinate), typeof(StateType),
                typeof(ObservableCollection<FileItem>), typeof(List<FileItem>),
                typeof(ObservableCollection<>).GetNestedType("SimpleMonitor", BindingFlags.NonPublic).MakeGenericType(typeof(FileItem)),
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // An unresolvable name gives null, which is not in the list, so it is refused like
                // any other unknown type.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (Array.IndexOf(TaskFileTypes, type) < 0)
                {
                    throw new SerializationException(typeName);
                }
                return type;
            }
        }
        internal bool SaveTaskFile(Task task, string saveAsPath = null)
        {
            if (saveAsPath == null)
            {
                // The directory is created only for the default path. For an explicit path with no
                // existing directory, the FileStream throws and the method returns false.
                if (!Directory.Exists(configParams.initialDirectory))
                {
                    Directory.CreateDirectory(configParams.initialDirectory);
                }
                saveAsPath = configParams.initialDirectory + @"\Task.tsk";
            }
            try
            {
                // FileMode.Create overwrites any existing file.
                using (FileStream fs = new FileStream(saveAsPath, FileMode.Create))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(fs, task);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format(Localizer.LS("MultiFilesTask.SaveTaskFailed", "保存文件失败。错误原因：{0}"), ex.Message));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Inserts a blank item just after currentIndex. With Count 3, index 1 inserts at position
        /// 2, and index 2 inserts at 3, which is the end. Any negative index or an index at or past
        /// Count appends.
        /// </summary>
        internal void AddSingleFile(int currentIndex)
        {
            FileItem fileItem = new FileItem();
            if (currentIndex <= -1)
            {
                this.CurrentTask.Files.Add(fileItem);
            }
            else
            {
                if (currentIndex < this.CurrentTask.Files.Count)
                {
                    this.CurrentTask.Files.Insert(currentIndex + 1, fileItem);
                }
                else
                {
                    this.CurrentTask.Files.Add(fileItem);
                }
            }
        }
        internal void DeleteSingleFile(int currentIndex)
        {
            // There is no range check here; the caller must pass a valid index.
            this.CurrentTask.Files.RemoveAt(currentIndex);
        }
        /// <summary>
        /// Swaps the item with the one before it, so currentIndex must be at least 1.
        /// </summary>
        internal void MoveUpSingleFile(int currentIndex)
        {
            FileItem temp = this.CurrentTask.Files[currentIndex];
            this.CurrentTask.Files[currentIndex] = this.CurrentTask.Files[currentIndex - 1];
            this.CurrentTask.Files[currentIndex - 1] = temp;
        }
        /// <summary>
        /// Swaps the item with the one after it, so currentIndex must be below Count - 1. The
        /// result is always true.
        /// </summary>
        internal bool MoveDownSingleFile(int currentIndex)
        {
            FileItem temp = this.CurrentTask.Files[currentIndex];
            this.CurrentTask.Files[currentIndex] = this.CurrentTask.Files[currentIndex + 1];
            this.CurrentTask.Files[currentIndex + 1] = temp;
            return true;
        }
        /// <summary>
        /// Puts the selected items first, in SelectedFiles order rather than their order in the
        /// list, followed by the rest in their original order. For example, Files A,B,C,D with
        /// selection [C,A] becomes C,A,B,D. Membership uses Contains, so selected items not already
        /// in Files are still inserted.
        /// </summary>
        internal void MoveTopFiles(List<FileItem> SelectedFiles)
        {
            List<FileItem> unSelectList = new List<FileItem>();
            foreach (var item in this.CurrentTask.Files)
            {
                if (!SelectedFiles.Contains(item))
                {
                    unSelectList.Add(item);
                }
            }
            this.CurrentTask.Files.Clear();
            for (int i = 0; i < SelectedFiles.Count; i++)
            {
                this.CurrentTask.Files.Insert(i, SelectedFiles[i]);
            }
            for (int i = 0; i < unSelectList.Count; i++)
            {
                // The collection holds exactly SelectedFiles.Count items at this point, so this
                // insert amounts to an append.
                this.CurrentTask.Files.Insert(i + SelectedFiles.Count, unSelectList[i]);
            }
        }
    }
}
