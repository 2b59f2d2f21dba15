/*
 * Backs the program pad for whichever channel is current. Create is the common entry point, called
 * at construction and on every channel change. It moves the FileLoaded and FileUnloaded handlers
 * from the old Auto motion to the new one, rebuilds a CodeView bound to the channel's Auto path,
 * and raises FileName and CodeView. The load, unload and edit methods stop the Track before they
 * change the Auto file. When the "Phoenix.G.BatchOption" object exists, they ask the batch script
 * for a task file and set TaskFilePath before assigning LoadFile.
 */
using System;
using System.Linq;
using System.Text;
using GalaSoft.MvvmLight;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using System.Windows.Data;
using System.Windows;
using Bravevia.Phoenix.MotionControl.Core;
using ICSharpCode.Core;
using Bravevia.Phoenix.UI.Controls.CodeView;
using Bravevia.Phoenix.Framework;
using System.IO;
using Bravevia.Phoenix.UI.Interactions;
using System.Windows.Forms;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    public class ProcessProgramPadViewModel : ViewModelBase
    {
        /// <summary>
        /// Track and Auto are taken from the current channel by Create. The file methods use Track
        /// only to stop motion before the loaded program changes.
        /// </summary>
        private Track track;
        private Channel channel;
        private Auto auto;
        private string autoPath;
        /// <summary>
        /// Holds the full path; the FileName getter exposes only its last segment.
        /// </summary>
        private string filePath;
        private CodeView codeView;
        /// <summary>
        /// 加工程序页面的ViewModel
        /// </summary>
        public ProcessProgramPadViewModel()
        {
            Create(ChannelManager.CurrentChannel);

            // Create runs again on each channel switch, so the view model always follows
            // ChannelManager.CurrentChannel.
            ChannelManager.CurrentChannelChanged += new EventHandler<ChannelChangedEventArgs>(ChannelManager_CurrentChannelChanged);
        }

        void ChannelManager_CurrentChannelChanged(object sender, ChannelChangedEventArgs e)
        {

            Create(ChannelManager.CurrentChannel);
        }

        private void Create(Channel channel)
        {
            // Detaching from the previous Auto stops a channel the pad has left from still
            // updating FileName.
            if (auto != null)
            {
                auto.FileLoaded -= Auto_FileLoaded;
                auto.FileUnloaded -= Auto_FileUnloaded;
            }

            this.channel = channel;

            track = channel["Track"] as Track;
            auto = channel["Auto"] as Auto;

            // For channel index 0 this produces "#Channels[0]", and AutoPath becomes
            // "#Channels[0].Auto".
            var autoPrefix = "#Channels" + string.Format("[{0}]", channel.Index);
            AutoPath = autoPrefix + ".Auto";

            auto.FileLoaded += Auto_FileLoaded;
            auto.FileUnloaded += Auto_FileUnloaded;
            // A fresh CodeView is built for each channel. Raising "CodeView" below makes the pad
            // swap in the new control.
            codeView = new CodeView();

            // A one-way binding from AutoPath to CodeView.Source, so the code view follows any
            // later AutoPath change. It reads the value already set above as soon as it is
            // attached.
            System.Windows.Data.Binding cvb = new System.Windows.Data.Binding();
            cvb.Source = this;
            cvb.Path = new PropertyPath("AutoPath");
            cvb.Mode = BindingMode.OneWay;
            codeView.SetBinding(CodeView.SourceProperty, cvb);

            // filePath is written directly and then announced, which skips the setter's equality
            // check and so always raises FileName.
            filePath = auto.FilePath;
            RaisePropertyChanged("FileName");
            RaisePropertyChanged("CodeView");
        }

        void Auto_FileUnloaded(object sender, EventArgs e)
        {
            // Both Auto events refresh FileName from Auto.FilePath, so the pad follows loads and
            // unloads started outside this view model.
            FileName = auto.FilePath;
        }

        void Auto_FileLoaded(object sender, EventArgs e)
        {
            FileName = auto.FilePath;
        }

        #region ViewModel属性

        /// <summary>
        /// 代码多行显示中采用的数据源，每行都用Lut链接到对应的插补数据（在Loc文件中）
        /// </summary>
        public string AutoPath
        {
            get
            {
                return autoPath;
            }

            set
            {
                // Equal values are ignored, which avoids raising a notification when nothing
                // changed.
                if (autoPath == value)
                    return;

                autoPath = value;
                RaisePropertyChanged(() => AutoPath);
            }
        }



        public string FileName
        {
            get
            {
                // Returns only the name part of the stored path, for example "part.nc" for a full
                // path ending in "part.nc".
                return Path.GetFileName(filePath);
            }
            set
            {
                if (value == filePath)
                    return;

                filePath = value;
                RaisePropertyChanged(() => FileName);
            }
        }

        /// <summary>
        /// 加工程序控件绑定
        /// </summary>
        public CodeView CodeView
        {
            get
            {
                return codeView;
            }
        }

        #endregion

        #region ViewModel方法

        internal void FileLoad()
        {
            // If the dialog is cancelled, the method returns without touching the Track or Auto.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.RestoreDirectory = true;
            ofd.Filter = ResourceService.GetString("NcTune.MotionControl.Menu.FileFilter");

            DialogResult result = ofd.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Motion is stopped before a new program is handed to Auto.
                track.Stop = true;

                // The batch branch runs only when the BatchOption object exists. It enables the
                // before and after flags and Save, then calls "Target.Batch.GenerateBatchFile"
                // with the chosen file and channel index. The first returned value becomes the
                // task file.
                if (Phoenix.GetObject("Phoenix.G.BatchOption") != null)
                {
                    Phoenix.SetObject("Phoenix.G.BatchOption.IsNCEXBeforeEnable", true);
                    Phoenix.SetObject("Phoenix.G.BatchOption.IsNCEXAfterEnable", true);
                    Phoenix.SetObject("Phoenix.G.BatchOption.Save", true);
                    var CteatedFile = (string)Runtime.Instance.MainLua.CallFunction("Target.Batch.GenerateBatchFile", ofd.FileName, channel.Index)[0];
                    auto.TaskFilePath = CteatedFile;
                }

                // LoadFile is assigned last, so TaskFilePath is already in place when the load is
                // requested.
                auto.LoadFile = ofd.FileName;
            }
        }

        internal void FileUnload()
        {
            // Stops the Track and requests the unload. With the batch option present, it also
            // resets the batch state for this channel index.
            track.Stop = true;
            auto.Unload = true;
            if (Phoenix.GetObject("Phoenix.G.BatchOption") != null)
                Runtime.Instance.MainLua.CallFunction("Target.Batch.Reset", channel.Index);

        }

        internal void ShowFileEditDialog()
        {
            // Editing is refused with a logged warning unless the channel is Idle.
            if (channel.State != ChannelState.Idle)
            {
                Log.Warning(ResourceService.GetString("NcTune.MotionControl.HistoryFile.NonIdle"));
                return;
            }

            // An empty FilePath means no program is loaded, so the user picks a file first. The
            // dialog opens in the task folder only when that folder is set and exists.
            if (auto.FilePath == "")
            {
                //新建文件，打开文件
                string folderPath = "";
                if (auto.TaskInfo.FolderPath != "" && Directory.Exists(auto.TaskInfo.FolderPath))
                    folderPath = auto.TaskInfo.FolderPath;

                var dialog = new System.Windows.Forms.OpenFileDialog
                {
                    InitialDirectory = folderPath,
                    Title = ResourceService.GetString("NcTune.MotionControl.OpenFile"),
                    Filter = @"g,nc,txt|*.g;*.nc;*.txt"
                };

                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;
                // The chosen path is published to "Phoenix.G.EditFileWindow.FilePath" before
                // CanEdit is read.
                Phoenix.TrySetObject("Phoenix.G.EditFileWindow.FilePath", dialog.FileName);
                object canEditValue;
                bool? canEdit = null;
                if(Phoenix.TryGetObject("Phoenix.G.EditFileWindow.CanEdit",out canEditValue))
                {
                    canEdit = (bool)canEditValue;
                }
                // Only an explicit false for CanEdit cancels. A missing CanEdit value leaves
                // canEdit null, and editing goes ahead.
                if(canEdit != null && canEdit == false)
                {
                    return;
                }

                var win = new EditFileWindow(folderPath);
                // ShowDialog blocks until the editor closes, so the batch file is generated and
                // the file loaded only after editing ends.
                win.ShowDialog();
                if (Phoenix.GetObject("Phoenix.G.BatchOption") != null)
                    auto.TaskFilePath = Runtime.Instance.MainLua.CallFunction("Target.Batch.GenerateBatchFile", dialog.FileName, channel.Index)[0].ToString();
                auto.LoadFile = dialog.FileName;
            }
            else
            {
                // Editing a loaded program follows the same CanEdit check. It then turns off
                // simulation, unloads, clears TaskFilePath and zeroes "Phoenix.G.<channel
                // name>.AdvAuto.Cycle.Time" before opening the editor on that same path.
                var currentFilePath = auto.FilePath;
                Phoenix.TrySetObject("Phoenix.G.EditFileWindow.FilePath", currentFilePath);
                object canEditValue;
                bool? canEdit = null;
                if (Phoenix.TryGetObject("Phoenix.G.EditFileWindow.CanEdit", out canEditValue))
                {
                    canEdit = (bool)canEditValue;
                }
                if (canEdit != null && canEdit == false)
                {
                    return;
                }
                auto.IsSimulation = false;
                auto.Unload = true;
                auto.TaskFilePath = "";
                Phoenix.TrySetObject("Phoenix.G." + channel.Name + ".AdvAuto.Cycle.Time", 0);
                //编辑修改过后的文件
                var win = new EditFileWindow(currentFilePath);
                win.ShowDialog();
                if (Phoenix.GetObject("Phoenix.G.BatchOption") != null)
                    auto.TaskFilePath = Runtime.Instance.MainLua.CallFunction("Target.Batch.GenerateBatchFile", currentFilePath, channel.Index)[0].ToString();
                // The edited file is loaded again from the same path once the editor has closed.
                auto.LoadFile = currentFilePath;
            }
        }



        #endregion
    }
}
