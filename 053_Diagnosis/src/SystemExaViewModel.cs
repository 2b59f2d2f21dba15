/*
 * View model for the system check. It gathers scan items from the add-in tree, groups them into
 * AnalysisEntity categories, runs them on a BackgroundWorker and builds HTML reports from the
 * results. Start must run first: it rebuilds AnalysisContent, resets each entity and starts the
 * worker. DoWork then scans the entities in turn, and the worker's completion raises either
 * CancelComplete or AnalysisComplete. The report methods share the static GeneralHtmlHelper, so
 * each one rebuilds its content from Clear onwards. Saved report names encode state, result and
 * time so that GeneralHistoryList can read them back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;

using GalaSoft.MvvmLight.Command;

using Diagnosis.ViewModel;

/*
 * 系统体检
 */
namespace Diagnosis
{
    public class SystemExaViewModel : BaseViewModel
    {
        /// <summary>
        /// Add-in tree path whose entries become the top-level scan items. Each entry's Id is
        /// appended to this path to find that entry's sub items.
        /// </summary>
        private const string BASEPATH = "/SharpDevelop/Workbench/HealthAnalyze";
        public ObservableCollection<AnalysisEntity> AnalysisContent { get; set; }
        public ObservableCollection<HistoryEntity> HistoryEntities { get; set; }

        private int progress;
        private void Update()
        {
            NotifyPropertyChanged("AnalysisProgress");
            NotifyPropertyChanged("AnalysisContent");
        }
        /// <summary>
        /// Integer average of each entity's Progress, which is 0 or 100 for each one. Example: with
        /// 3 entities, 2 of them done, 200 / 3 gives 66. An empty collection returns 0 before the
        /// division. The getter always recomputes from the entities.
        /// </summary>
        public int AnalysisProgress
        {
            get
            {
                var p = 0;
                foreach (var item in AnalysisContent)
                {
                    p += item.Progress;
                }
                if (AnalysisContent.Count < 1) return 0;
                progress = p / AnalysisContent.Count;
                return progress;
            }
            set { progress = value; }
        }

        public event Action AnalysisComplete;
        public event Action CancelComplete;
        /// <summary>
        /// Supports cancellation so that Cancel can request a stop. DoWork checks for that request
        /// only between entities.
        /// </summary>
        BackgroundWorker worker = new BackgroundWorker()
        {
            WorkerSupportsCancellation = true
        };

        string processMsg = string.Empty;
        public SystemExaViewModel()
        {
            AnalysisContent = new ObservableCollection<AnalysisEntity>();
            HistoryEntities = new ObservableCollection<HistoryEntity>();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += (o, e) =>
            {
                // Cancelled is true only when DoWork set e.Cancel, and that decides which of the
                // two events is raised.
                if (e.Cancelled)
                {
                    CancelComplete();
                }
                else
                {
                    AnalysisComplete();
                }
            };
        }

        /// <summary>
        /// 开始系统自检
        /// </summary>
        public void Start()
        {
            AnalysisContent.Clear();
            var dict = new Dictionary<string, List<IScanItem>>();
            // Each add-in entry gives a package with a Name, an Id and one scan item. Entries that
            // share a Name are merged into one list and so become one AnalysisEntity. Example: two
            // entries named A with Ids x and y, where x has one sub item, give a list of three
            // items under A.
            var itemGroups = AddInTree.BuildItems<ScanItemPackage>(BASEPATH, null, false);

            foreach (var g in itemGroups)
            {
                if (dict.ContainsKey(g.Name))
                {
                    dict[g.Name].Add(g.Item);
                }
                else
                {
                    dict.Add(g.Name, new List<IScanItem> { g.Item });
                }

                var SubItemGroups = AddInTree.BuildItems<ScanItemPackage>(BASEPATH + "/" + g.Id, null, false);
                foreach (var item in SubItemGroups)
                {
                    // The key was added just above, so this lookup always finds the group's list.
                    dict[g.Name].Add(item.Item);
                }
            }

            foreach (var item in dict)
            {
                // The key is a resource name, so the entity's display Name is its localized text.
                AnalysisContent.Add(new AnalysisEntity(ResourceService.GetString(item.Key), item.Value));
            }

            // Stored once per run. SaveReportToHistoryDir uses it as the time part of the report
            // name.
            GeneralHtmlHelper.GeneralDateTime = DateTime.Now;

            // Every entity starts as Waiting, with its counters and nodes reset, before the worker
            // touches it.
            foreach (var item in AnalysisContent)
            {
                item.Status = AnalysisStatus.Waiting;
                item.Clear();
            }
            Update();
            // DoWork runs on another thread and Start returns at once. Start must not be called
            // while an earlier run is still busy, because RunWorkerAsync throws in that case.
            worker.RunWorkerAsync();
        }

        public string ProcessMsg
        {
            get { return processMsg; }
            set
            {
                // Stores the localized template filled with the value, so reading ProcessMsg back
                // does not return the value that was assigned.
                processMsg = string.Format(ResourceService.GetString("NcConfig.HealthAnalyze.Analyzing"), value);
                NotifyPropertyChanged("ProcessMsg");
            }
        }

        //取消分析
        public void Cancel()
        {
            // Only sets the request flag. The entity being scanned runs to its end, and DoWork
            // then marks every remaining entity as Stopped.
            worker.CancelAsync();
        }

        #region History
        internal void GeneralHistoryList()
        {
            // Reads the report folder again on each call. Directory.GetFiles throws if the folder
            // does not exist.
            var paths = Directory.GetFiles(GeneralHtmlHelper.SaveFilePathDir, "*.html", SearchOption.TopDirectoryOnly);
            HistoryEntities.Clear();
            foreach (var path in paths)
            {
                // Names follow the state_result_time pattern written by SaveReportToHistoryDir.
                // The first three parts become State, Result and Time in that order, and names
                // with fewer than three parts are skipped.
                var names = Path.GetFileNameWithoutExtension(path).Split('_');
                if (names.Count() < 3) continue;
                HistoryEntities.Add(new HistoryEntity()
                {
                    State = names[0],
                    Result = names[1],
                    Time = names[2],
                    Export = ResourceService.GetString("NcConfig.HealthAnalyze.Export"),
                    DetailPath = path
                });
            }
        }

        internal void SaveReportToHistoryDir(bool isOver = true)
        {
            // isOver chooses the localized finished or cancelled label for the first part of the
            // name.
            var state = isOver ? ResourceService.GetString("NcConfig.Finish") : ResourceService.GetString("NcConfig.Cancel");
            var time = GeneralHtmlHelper.GeneralDateTime.ToString(CNCData.DateTimeFormat);

            // The report counts as risky if any entity found at least one detail item. The loop
            // stops at the first such entity.
            var hasResult = false;
            foreach (var item in AnalysisContent)
            {
                if (item.TotalCount > 0)
                {
                    hasResult = true;
                    break;
                }
            }
            var result = hasResult ? ResourceService.GetString("NcConfig.HasRisk") : ResourceService.GetString("NcConfig.NoRisk");
            // The parts are joined with underscores so that GeneralHistoryList can split them
            // back.
            var fileName = $"{state}_{result}_{time}.html";
            var savePath = Path.Combine(GeneralHtmlHelper.SaveFilePathDir, fileName);
            ExportHtml(savePath);
        }

        /// <summary>
        /// Lets the user choose a target, remembers its folder for the next dialog, writes the
        /// current report there and opens it through explorer.exe. Nothing happens if the dialog is
        /// not confirmed.
        /// </summary>
        internal void ExportHtml()
        {
            var dialog = new System.Windows.Forms.SaveFileDialog
            {
                InitialDirectory = GeneralHtmlHelper.InitSaveFileDir,
                Filter = string.Format("{0}{1}", GeneralHtmlHelper.REPORTNAME, "(*.html;)|*.html;"),
                FileName = System.DateTime.Now.ToString(CNCData.DateTimeFormat)
            };

            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            GeneralHtmlHelper.InitSaveFileDir = System.IO.Path.GetDirectoryName(dialog.FileName);
            ExportHtml(dialog.FileName);
            Process.Start("explorer.exe", "\"" + dialog.FileName + "\"");
        }

        internal void ExportHtml(string savePath)
        {
            // A null or empty path writes nothing.
            if (string.IsNullOrEmpty(savePath))
            {
                return;
            }

            GeneralHtmlHelper.Clear();
            GeneralHtmlHelper.AddHeader();//加入所有Html模板信息
            GeneralHtmlHelper.AddContentTitle(GeneralHtmlHelper.REPORTNAME);
            // Only Completed entities are reported, so stopped or failed ones are left out. Each
            // reported entity gets its own table, headed by its name.
            foreach (var a in AnalysisContent)
            {
                if (a.Status != AnalysisStatus.Completed) continue;
                GeneralHtmlHelper.AddTable();
                GeneralHtmlHelper.AddTr();
                GeneralHtmlHelper.AddTd(3, "btbg font-center titfont", null);
                GeneralHtmlHelper.AddContent(a.Name);
                GeneralHtmlHelper.EndTd();
                GeneralHtmlHelper.EndTr();

                foreach (var node in a.NodeData)
                {
                    GeneralHtmlHelper.AddTr();
                    var str = string.Format("{0} : {1}", node.Title, node.Result);
                    GeneralHtmlHelper.AddTd(3, "btbg font-center", "8%");
                    GeneralHtmlHelper.AddContent(str);
                    GeneralHtmlHelper.EndTd();
                    GeneralHtmlHelper.EndTr();

                    // Column headings and detail rows appear only for nodes with at least one
                    // detail item.
                    if (node.HasData)
                    {
                        GeneralHtmlHelper.AddTr();
                        GeneralHtmlHelper.AddTd(-1, null, "30%");
                        GeneralHtmlHelper.AddContent(ResourceService.GetString("NcConfig.HealthAnalyze.ExaminationObject"));
                        GeneralHtmlHelper.EndTd();
                        GeneralHtmlHelper.AddTd(-1, null, "20%");
                        GeneralHtmlHelper.AddContent(ResourceService.GetString("NcConfig.HealthAnalyze.ExaminationResult"));
                        GeneralHtmlHelper.EndTd();
                        GeneralHtmlHelper.AddTd(-1, null, "50%");
                        GeneralHtmlHelper.AddContent(ResourceService.GetString("NcConfig.HealthAnalyze.Description"));
                        GeneralHtmlHelper.EndTd();
                        GeneralHtmlHelper.EndTr();

                        foreach (var item in node.DetailItems)
                        {
                            AddTr(item.CheckObject, item.CheckResult, item.CheckDetail);
                        }
                    }
                }
                GeneralHtmlHelper.EndTable();
            }

            GeneralHtmlHelper.EndHeader();


            // Creates the target folder when it is missing, as the history folder may be on its
            // first save.
            var directory = Path.GetDirectoryName(savePath);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // Writes UTF-16 text and replaces any file already at that path.
            File.WriteAllText(savePath, GeneralHtmlHelper.GetContent(), Encoding.Unicode);
        }

        /// <summary>
        /// Copies a saved history report to a path the user chooses, replacing any file there. The
        /// copy happens only if the source still exists, and explorer.exe is started only if the
        /// target file exists afterwards.
        /// </summary>
        internal void HistoryExport(string sourceFile)
        {
            var dialog = new System.Windows.Forms.SaveFileDialog
            {
                InitialDirectory = GeneralHtmlHelper.InitSaveFileDir,
                Filter = string.Format("{0}{1}", GeneralHtmlHelper.REPORTNAME, "(*.html;)|*.html;"),
                FileName = System.DateTime.Now.ToString(CNCData.DateTimeFormat)
            };

            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            GeneralHtmlHelper.InitSaveFileDir = System.IO.Path.GetDirectoryName(dialog.FileName);

            if (File.Exists(sourceFile)) File.Copy(sourceFile, dialog.FileName, true);
            if (File.Exists(dialog.FileName)) Process.Start("explorer.exe", "\"" + dialog.FileName + "\"");
        }

        //添加一行记录
        private void AddTr(string td1, string td2, string td3)
        {
            // Same three-cell row as in DetailWindow: object, result and description, with default
            // cell settings.
            GeneralHtmlHelper.AddTr();

            GeneralHtmlHelper.AddTd(-1, null, null);
            GeneralHtmlHelper.AddContent(td1);
            GeneralHtmlHelper.EndTd();

            GeneralHtmlHelper.AddTd(-1, null, null);
            GeneralHtmlHelper.AddContent(td2);
            GeneralHtmlHelper.EndTd();

            GeneralHtmlHelper.AddTd(-1, null, null);
            GeneralHtmlHelper.AddContent(td3);
            GeneralHtmlHelper.EndTd();

            GeneralHtmlHelper.EndTr();
        }
        #endregion

        #region Worker
        /// <summary>
        /// Runs on the worker thread and scans the entities in collection order. Once a cancel is
        /// pending, this entity and every later one is marked Stopped and e.Cancel is set. A cancel
        /// requested during the last entity's scan is never checked, so that run completes
        /// normally.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (var item in AnalysisContent)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    item.Status = AnalysisStatus.Stopped;
                    continue;
                }
                item.Status = AnalysisStatus.Ongoing;
                ProcessMsg = item.Name;
                // A fixed 200 ms pause per entity, so a run of five entities takes at least one
                // second.
                Thread.Sleep(200);
                try
                {
                    item.StartAnalyze();
                }
                catch (Exception ex)
                {
                    // A failing scan is written to the build message view with its stack trace,
                    // and the entity is marked Stopped. Its Progress stays 0, so AnalysisProgress
                    // stays below 100 for that run, and the later entities still run.
                    TaskService.BuildMessageViewCategory.AppendLine(ex.Message + ex.StackTrace);
                    item.Status = AnalysisStatus.Stopped;
                    Update();
                    item.Update();
                    continue;
                }

                // Status is set before the notifications, so the UI sees Completed together with
                // the final count and colour.
                item.Status = AnalysisStatus.Completed;
                Update();
                item.Update();
            }
        }
        #endregion

        #region ManageDetail
        private ICommand checkedDetailCommand;
        public ICommand CheckedDetailCommand
        {
            get
            {
                // Created on first read and reused afterwards. The command passes its parameter on
                // to ShowDetail.
                return checkedDetailCommand ??
                     (checkedDetailCommand = new RelayCommand<object>(x => ShowDetail(x)));
            }
            set { checkedDetailCommand = value; }
        }

        //查看详情
        void ShowDetail(object o)
        {
            // Anything that is not a Node, and any node without detail items, gets a data-lost
            // message instead of a window.
            var node = o as Node;
            if (node == null || node.DetailItems.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(ResourceService.GetString("NcConfig.DataLost"));
                return;
            }

            // Opens the detail window modally, owned by the window held in
            // DiagnosisMenuCommand.helpSystem. The title line and the detail list are set directly
            // on named elements, and the node is also set through NodeData.
            new DetailWindow()
            {
                Owner = Diagnosis.AddIn.DiagnosisMenuCommand.helpSystem,
                NodeData = node,
                HelpText = { Text = node.Title + " : " + node.Result },
                DetailListView = { ItemsSource = node.DetailItems }
            }.ShowDialog();
        }
        #endregion

    }
}
