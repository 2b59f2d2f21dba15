/*
 * Keeps a first-in, first-out queue of finished-job file paths and lets the UI step through them
 * on a breaking window, with every operation exposed as a write-only bool property that acts only
 * when set to true. BreakingInQueue adds the current path. ShowBreaking takes the head off the
 * queue and displays it. ShowNextBreaking and ShowPrevBreaking then move an index over the entries
 * still waiting, without removing them. Each display writes the path into the shared
 * BreakingViewModel singleton and asks it to redraw, while IsEnableBreaking and BreakingShowRote
 * are read from and written to stored configuration through Load and Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bravevia.Phoenix.Framework;
using System.Windows;
using System.ComponentModel.Composition;
using Bravevia.Phoenix.LogService;
using Log = Bravevia.Phoenix.LogService.Log;
using Bravevia.Phoenix.Localization;
using System.IO;

namespace Bravevia.Wood.UI.Controls
{
    class BreakingManage : ISerializableObject
    {
        #region ===内部变量及属性声明===
        /// <summary>
        /// 掰片显示窗口
        /// </summary>
        private BreakingView breakingView = null;
        /// <summary>
        /// 当前掰片显示队列序号
        /// </summary>
        private int curNeedShowBreakingID = -1;
        /// <summary>
        /// 任务结束时文件路径列表
        /// </summary>
        private Queue<string> taskEndedFilePaths = new Queue<string>();

        /// <summary>
        /// 当前加工的文件路径名
        /// </summary>
        public string CurFilePath { get; set; } = string.Empty;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public BreakingManage()
        {
            this.Name = "BreakingManage";
            // Name is assigned first so the object is already named when Load hands it to the
            // persistence service and deserializes the stored settings into it during
            // construction.
            this.Load = true;
        }

        /// <summary>
        /// 打开掰片显示设置
        /// </summary>
        public bool BreakingViewOpen
        {
            set
            {
                if (value)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // A new window is created only when none is open: if a BreakingView is
                        // still listed in Application.Current.Windows the lambda returns early,
                        // but if the field is set and that window was closed, a fresh one replaces
                        // it.
                        if(breakingView != null)
                        {
                            foreach (var window in Application.Current.Windows)
                            {
                                if (window is BreakingView)
                                    return;
                            }
                        }
                        breakingView = new BreakingView();
                        // Removing before adding keeps at most one MainWindowClosed subscription
                        // on the main window, however many times the view is reopened.
                        Application.Current.MainWindow.Closed -= MainWindowClosed;
                        Application.Current.MainWindow.Closed += MainWindowClosed;
                        breakingView.Show();
                    }));
                }
            }
        }

        /// <summary>
        /// 掰片显示
        /// </summary>
        public bool ShowBreaking
        {
            set
            {
                if (!value) return;
                try
                {
                    string filePath = string.Empty;
                    // ShowBreaking consumes the queue head, so repeated calls walk forward through
                    // finished jobs and each shown path is gone from the queue afterwards.
                    if (taskEndedFilePaths.Count <= 0)
                    {
                        Log.Warning(Localizer.LS("Wood.UI.Controls.BreakingListNull", "掰片显示队列为空！"));
                        return;
                    }
                    //按队列规则依次掰片显示
                    filePath = taskEndedFilePaths.Dequeue();
                    //初始化
                    curNeedShowBreakingID = -1;
                    // The index is reset to -1 above so ShowNextBreaking starts at the new queue
                    // head; the view model gets the path without its extension plus the bare file
                    // name, so a queued C:\out\job1.nc gives C:\out\job1 and job1.nc.
                    BreakingViewModel.Instance.CurFilePath = Path.GetDirectoryName(filePath) + "\\" + Path.GetFileNameWithoutExtension(filePath);
                    BreakingViewModel.Instance.CurFileName = Path.GetFileName(filePath);
                    Log.Inner("ShowBreaking=" + BreakingViewModel.Instance.CurFilePath);
                    BreakingViewModel.Instance.ShowBreaking();
                }
                catch(Exception e)
                {
                    Log.Warning(Localizer.LS("Wood.UI.Controls.ShowBreakingAbnormal", "掰片显示异常") + e.Message);
                }
            }
        }

        /// <summary>
        /// 掰片显示下一个
        /// </summary>
        public bool ShowNextBreaking
        {
            set
            {
                if (!value) return;
                try
                {
                    string filePath = string.Empty;
                    if (taskEndedFilePaths.Count <= 0                // 队列为空
                        )
                    {
                        Log.Warning(Localizer.LS("Wood.UI.Controls.BreakingListNull", "掰片显示队列为空！"));
                        return;
                    }
                    //按队列规则前掰片显示信息
                    List<string> paths = taskEndedFilePaths.ToList();
                    // The index counts into a snapshot of the remaining queue, where -1 means
                    // before the first entry. With queue A,B,C, ShowBreaking shows A and leaves
                    // B,C at index -1. ShowNext then shows B at index 0 and C at index 1, and a
                    // third call finds reqID 2 above Count-1 = 1 and only logs a warning.
                    int reqID = curNeedShowBreakingID + 1;
                    if(reqID > paths.Count -1)
                    {
                        Log.Warning(Localizer.LS("Wood.UI.Controls.NextBreakingNull", "无下一个掰片显示信息！"));
                        return;
                    }
                    filePath = paths[reqID];
                    curNeedShowBreakingID = reqID;
                    BreakingViewModel.Instance.CurFilePath = Path.GetDirectoryName(filePath) + "\\" + Path.GetFileNameWithoutExtension(filePath);
                    BreakingViewModel.Instance.CurFileName = Path.GetFileName(filePath);
                    Log.Inner("ShowPrevBreaking=" + BreakingViewModel.Instance.CurFilePath);
                    BreakingViewModel.Instance.ShowBreaking();
                }
                catch (Exception e)
                {
                    Log.Warning(Localizer.LS("Wood.UI.Controls.ShowBreakingAbnormal", "掰片显示异常") + e.Message);
                }
            }
        }

        /// <summary>
        /// 掰片显示前一个
        /// </summary>
        public bool ShowPrevBreaking
        {
            set
            {
                if (!value) return;
                try { 
                    string filePath = string.Empty;
                    if (taskEndedFilePaths.Count <= 0                // 队列为空
                        )
                    {
                        Log.Warning(Localizer.LS("Wood.UI.Controls.BreakingListNull", "掰片显示队列为空！"));
                        return;
                    }
                //按队列规则前掰片显示信息
                List<string> paths = taskEndedFilePaths.ToList();
                int reqID = 0;
                // At -1 nothing has been browsed since the last ShowBreaking or reset, so there is
                // no earlier entry; from index 0 the next check also stops, so the head dequeued
                // by ShowBreaking can't be reached again this way. Continuing the example,
                // ShowPrev from index 1 shows B at 0 and a further call warns.
                if (curNeedShowBreakingID == -1)
                {
                    Log.Warning(Localizer.LS("Wood.UI.Controls.PrevBreakingNull", "无上一个掰片显示信息！"));
                    return;
                }
                reqID = curNeedShowBreakingID - 1;
                if (reqID < 0)
                {
                    Log.Warning(Localizer.LS("Wood.UI.Controls.PrevBreakingNull", "无上一个掰片显示信息！"));
                    return;
                }
                // paths is rebuilt from the queue on each call and BreakingInQueue only appends,
                // so entries added while browsing appear at the end and the current index still
                // points at the same path.
                filePath = paths[reqID];
                curNeedShowBreakingID = reqID;
                BreakingViewModel.Instance.CurFilePath =  Path.GetDirectoryName(filePath) + "\\" + Path.GetFileNameWithoutExtension(filePath);
                BreakingViewModel.Instance.CurFileName = Path.GetFileName(filePath);
                Log.Inner("ShowNextBreaking=" + BreakingViewModel.Instance.CurFilePath);
                BreakingViewModel.Instance.ShowBreaking();
                }
                catch (Exception e)
                {
                    Log.Warning(Localizer.LS("Wood.UI.Controls.ShowBreakingAbnormal", "掰片显示异常") + e.Message);
                }
            }
        }

        /// <summary>
        /// 保存掰片显示设置的标签显示信息
        /// </summary>
        public bool SaveBreakingLabelInfoSet
        {
            set
            {
                if (value)
                {
                    BreakingLabelInfoSetViewModel.BreakWindowInstance.SaveBreakingLabelInfoSet();
                }
            }
        }

        /// <summary>
        /// 保存智能排版预览设置的标签显示信息
        /// </summary>
        public bool SavePreviewLabelInfoSet
        {
            set
            {
                if (value)
                {
                    BreakingLabelInfoSetViewModel.PreviewWindowInstance.SaveBreakingLabelInfoSet();
                }
            }
        }

        /// <summary>
        /// 加载智能排版预览设置的标签显示信息
        /// </summary>
        public bool LoadPreviewLabelInfoSet
        {
            set
            {
                if (value)
                {
                    BreakingLabelInfoSetViewModel.PreviewWindowInstance.ReadBreakingLabelInfoSet();
                }
            }
        }

        /// <summary>
        /// 掰片入队
        /// </summary>
        public bool BreakingInQueue
        {
            set
            {
                if (value)
                {
                    AddBreaking();
                }
            }
        }

        /// <summary>
        /// 掰片
        /// </summary>
        private void AddBreaking()
        {
            // When IsSimulation is true nothing is queued, so simulated jobs never reach the
            // breaking display; an empty CurFilePath is also skipped, so the queue never holds
            // empty entries.
            if (Bravevia.Phoenix.Framework.Phoenix.G.Ch0.Auto.IsSimulation)
            {
                //模拟的时候不用掰片
            }
            else if (!string.IsNullOrEmpty(CurFilePath))
            {
                Log.Inner("AddBreaking=" + CurFilePath);
                taskEndedFilePaths.Enqueue(CurFilePath);
            }
        }

        /// <summary>
        /// 主窗口关闭时关闭掰片显示窗口
        /// </summary>
        private void MainWindowClosed(object sender, EventArgs e)
        {
            // Closing the main window also closes the breaking window, so it does not stay open on
            // its own screen after the application's main window is gone.
            if (null != breakingView)
            {
                breakingView.Close();
            }
        }

        /// <summary>
        /// 重置掰片显示序号
        /// </summary>
        public bool ResetBreakingShow
        {
            set
            {
                if (value)
                {
                    // Clears both the browse index and every queued path, so the next ShowBreaking
                    // warns that the queue is empty until BreakingInQueue adds a path again.
                    curNeedShowBreakingID = -1;
                    taskEndedFilePaths.Clear();
                }
            }
        }

        public void Dispose()
        {

        }
        
        private bool isEnableBreaking = true;
        /// <summary>
        /// 是否启用掰片
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Mod.IsEnableBreaking,启用双屏显示辅助掰片}")]
        [Attr("Desc", "${LS:Mod.IsEnableBreaking_Desc,启用双屏显示辅助掰片，是: 启用；否: 不启用。}")]
        [Attr("Tag", "Manufacturer")]
        public bool IsEnableBreaking
        {
            get => isEnableBreaking;
            set
            {
                isEnableBreaking = value;
            }
        }

        private int breakingShowRote = 0;
        /// <summary>
        /// 辅助掰片显示角度
        /// </summary>
        [Param("Control")]
        [Attr("Name", "${LS:Mod.BreakingShowRote,辅助掰片显示旋转角度}")]
        [Attr("Desc", "${LS:Mod.BreakingShowRote_Desc,辅助掰片显示顺时针旋转角度，0：0°；1：90°；2：180°；3：270°。}")]
        [Attr("Tag", "Manufacturer")]
        [Attr("Check", "{LE = 0,GE = 3}")]
        public int BreakingShowRote
        {
            get => breakingShowRote;
            set
            {
                breakingShowRote = value;
                // Each assignment is also pushed to the BreakingViewModel singleton so the
                // displayed drawing follows the setting; per the Desc attribute, 0 to 3 mean
                // clockwise turns of 0°, 90°, 180° and 270°.
                BreakingViewModel.Instance.BreakingShowRote = value;
            }
        }

        #region ISerializableObject 成员
        /// <summary>
        /// 对象名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        public bool Load
        {
            set
            {
                if (!value)
                    return;
                //使用配置信息反序列化对象
                SerializationContext context = SerializationContext.GetContext(this);
                // Load writes the stored values returned by the persistence service for this
                // object into its parameters; false is ignored.
                context.Deserialize(PresistenceService.Load(this));
            }
        }

        public bool Save
        {
            set
            {
                if (!value)
                    return;

                //将当前对象序列化后保存到文件
                SerializationContext context = SerializationContext.GetContext(this);
                // Save serializes the current parameter values through the same context that Load
                // uses and passes the result to the persistence service.
                PresistenceService.Save(this, context.Serialize());
            }
        }
        #endregion
    }
}
