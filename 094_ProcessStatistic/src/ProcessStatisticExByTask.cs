/*
 * Records process statistics rows for task files. Writing a 1-based file index to
 * InsertDataByTaskIndex looks up the task object, builds a ProcessPara from that file and inserts
 * it as a start row, keeping it as the pending row. When channel 0's Auto raises TaskEnded for a
 * non-simulated run, the pending row gets a final status and end time, is inserted again, and is
 * then cleared. The setter and the end handler share processPara and the lazily created service.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Microsoft.Win32;
using ProcessStatistic.DataService;

namespace ProcessStatistic
{
    public class ProcessStatisticExByTask
    { 
        #region 成员字段
        /// <summary>
        /// Reads always return -1, so the property acts as a write-only trigger. The value is
        /// 1-based: with 3 files, value 3 reads Files[2], while 0 or 4 inserts nothing.
        /// </summary>
        public int InsertDataByTaskIndex { get { return -1; } set{
            object taskObj;
            if (Phoenix.TryGetObject(TaskStr, out taskObj))
            {
                try
                {
                    // Members are resolved at run time through dynamic, so any lookup or cast
                    // failure lands in the catch below and no row is inserted.
                    dynamic task = taskObj;
                    if (value > 0 && value <= task.CurrentTask.Files.Count)
                    {
                    var st = task.CurrentTask.Files[value - 1].CurMachine;
                    var et = task.CurrentTask.Files[value - 1].CurStateStr;
                    var path = task.CurrentTask.Files[value - 1].SourcePath;
                    ProcessPara temp = new ProcessPara()
                    {
                        Name = (string)Path.GetFileName(path),
                        Status = (string)(Localizer.LS(string.Format("ProcessStatistic.{0}", st), st) + Localizer.LS(string.Format("ProcessStatistic.{0}", et), et)),
                        Color = (string)task.CurrentTask.Files[value - 1].Color,
                        PlateType = (string)task.CurrentTask.Files[value - 1].PlateType,
                        FilePath = (string)path,
                        StartTime = DateTime.Now,
                        EndTime = DateTime.Now
                    };
                    processPara = temp;

                    if (service == null)
                    {
                        // The service is created on the first insert and then reused by
                        // Auto_TaskEnded.
                        service = new ProcessDataService(0);
                    }
                    service.Insert(processPara);
                    }
                }
                catch (Exception ex)
                {

                }
            }
        } }
        #endregion

        #region 构造函数
        public ProcessStatisticExByTask(){
            // The end row is written when channel 0's run ends.
            auto = Phoenix.GetObject("#Ch0.Auto") as Auto;
            if (auto != null) auto.TaskEnded += Auto_TaskEnded;
        }
        /// <summary>
        /// Chaining to the parameterless constructor subscribes to TaskEnded first, and the task
        /// key is replaced afterwards.
        /// </summary>
        public ProcessStatisticExByTask(string taskStr) : this(){
            this.TaskStr = taskStr;
        }
        #endregion

        #region 方法
        private void Auto_TaskEnded(bool isSimu)
        {
            if (isSimu)
            {
                return;
            }
            if (processPara != null)
            {
                processPara.Status = auto.IsStoppedNormal ? Localizer.LS("ProcessStatistic.Completed", "完成加工") : Localizer.LS("ProcessStatistic.AbnormalProcess", "异常终止");
                processPara.EndTime = DateTime.Now;
                service.Insert(processPara);
                // Clearing the row stops a repeated TaskEnded from inserting it again until a new
                // index is set.
                processPara = null;
            }
        }
        #endregion

        #region 
        private Auto auto;
        private ProcessPara processPara;
        private IDataService service;
        string TaskStr = "#MultiTaskManageViewModel";
        #endregion
    }
}
