/*
 * Shows the dump files written for one Lua runtime and displays the selected file's text. The
 * control binds to a LuaDiagnosisViewModel built from the runtime and its name. A
 * FileSystemWatcher on the view model's dump directory keeps FileList in step as files are created
 * or deleted. Watcher events arrive off the UI thread, so each list change is queued to the
 * dispatcher. New files are inserted by name order and selected, and Dispose releases the watcher.
 */
using Diagnosis.ViewModel;
using LuaNet;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.IO;
namespace Diagnosis
{
    /// <summary>
    /// LuaDiagnosis.xaml 的交互逻辑
    /// </summary>
    public partial class LuaDiagnosis : CustomControl,IDisposable
    {
        LuaDiagnosisViewModel viewModel;
        FileSystemWatcher fileWatcher;
        private bool isDisposed = false;

        public LuaDiagnosis(LuaNet.NLua nLua, string name)
        {
            InitializeComponent();

            this.viewModel = new LuaDiagnosisViewModel(nLua, name);
            DataContext = this.viewModel;

            // The watcher starts in the constructor, so the list follows the directory before the
            // page is ever shown.
            this.SetFileWatcher(true);
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(viewModel.SelectedFile == null)
            {
                // Clearing the selection empties the viewer.
                this.richContent.Document.Blocks.Clear();
                return;
            }

            if (!System.IO.File.Exists(viewModel.SelectedFile.FilePath))
                return;

            try
            {
                // Sharing ReadWrite and Delete lets the file be read while another writer still
                // has it open or is removing it.
                using (StreamReader reader = new StreamReader(new FileStream(viewModel.SelectedFile.FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                {
                    string content = reader.ReadToEnd();
                    richContent.Document.Blocks.Clear();
                    Paragraph paragraph = new Paragraph();
                    Run run = new Run(content);
                    paragraph.Inlines.Add(run);
                    richContent.Document.Blocks.Add(paragraph);
                }
            }
            catch (IOException)
            {
                // A file that cannot be opened yet leaves the previous content shown.
            }
        }

        /// <summary>
        /// Disabling only stops events and keeps the watcher for reuse. Enabling creates the dump
        /// directory if needed, builds the watcher once, and points it at the current path, so a
        /// changed DumpDirectoyPath takes effect on the next enable.
        /// </summary>
        internal void SetFileWatcher(bool enable)
        {
            if (!enable)
            {
                if (this.fileWatcher == null)
                    return;

                this.fileWatcher.EnableRaisingEvents = enable;
                return;
            }
            // With no dump path set, nothing is watched and enabling does nothing.
            if (string.IsNullOrWhiteSpace(this.viewModel.DumpDirectoyPath))
                return;

            if(!Directory.Exists(viewModel.DumpDirectoyPath))
            {
                Directory.CreateDirectory(viewModel.DumpDirectoyPath);
            }

            if (fileWatcher == null)
            {
                this.fileWatcher = new FileSystemWatcher();
                this.fileWatcher.IncludeSubdirectories = false;
                this.fileWatcher.Filter = "*.*";
                // Only the top-level directory is watched, and only Created and Deleted are
                // handled, so renames and content changes do not update the list.
                this.fileWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size | NotifyFilters.LastWrite;
                this.fileWatcher.Created += new FileSystemEventHandler(this.FileWatcher_Created);
                this.fileWatcher.Deleted += new FileSystemEventHandler(this.FileWatcher_Deleted);
            }
            this.fileWatcher.Path = viewModel.DumpDirectoyPath;
            this.fileWatcher.EnableRaisingEvents = enable;
        }

        private void FileWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Entries are matched by full path; a deleted file that is not in the list is
                // ignored.
                Model.FileInfo target = this.viewModel.FileList.FirstOrDefault(o => o.FilePath == e.FullPath);
                if (target != null)
                    viewModel.FileList.Remove(target);
            }));
        }

        private void FileWatcher_Created(object sender, FileSystemEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                Model.FileInfo fileInfo = new Model.FileInfo(e.FullPath);
                // Inserts before the first entry whose name sorts after the new one, using the
                // default culture-aware string comparer, and selects it. With a.lua and c.lua
                // listed, b.lua goes in at index 1; an equal name goes after the existing entry.
                for (int i = 0; i < viewModel.FileList.Count; i++)
                {
                    if (Comparer<string>.Default.Compare(fileInfo.FileName, viewModel.FileList[i].FileName) < 0)
                    {
                        viewModel.FileList.Insert(i, fileInfo);
                        snopshotList.SelectedIndex = i;
                        return;
                    }
                }
                // A name sorting after every entry, or an empty list, appends at the end and
                // selects the last index.
                viewModel.FileList.Insert(viewModel.FileList.Count, fileInfo);
                snopshotList.SelectedIndex = (viewModel.FileList.Count - 1);
            }));
        }

        // 释放资源
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
                return;

            if(disposing)
            {
                // The watcher is disposed and cleared, so a later SetFileWatcher(false) returns
                // early instead of touching it.
                if (this.fileWatcher != null)
                {
                    this.fileWatcher.Dispose();
                    this.fileWatcher = null;
                }
            }

            disposing = true;
        }
    }
}
