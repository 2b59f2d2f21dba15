/*
 * Coordinates servo monitoring and data collection as a singleton. Initialization builds a
 * Collector, one ServoMonitor slot per controller (null where the controller has none) and one
 * InnerMonitor per axis, and it picks the collection folder. Axis-indexed reads and option writes
 * go to the monitor at the axis's ControlIndex, using its TargetIndex. The active check looks only
 * at the first controller's monitor, while stopping covers every present monitor. The
 * work-coordinate delegate given to StartCollect is kept until collection stops, either through
 * StopCollect or when the collector reports 100 percent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.MotionControl;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace ControllerApp
{
    public class Monitor : IDisposable
    {
        /// <summary>
        /// 伺服监视器
        /// </summary>
        private Axes axes;
        private List<Controller> controllers;
        private ServoMonitor[] servoMonitor;

        private Collector collector;
        private InnerMonitor[] innerMonitor;

        /// <summary>
        /// The collector's Stop receives this delegate's result, so it has to be set whenever a
        /// collection is active.
        /// </summary>
        private Function GetWorkCoor;

        private static Monitor instance;
        public static Monitor Instance
        {
            get {
                if (instance == null) { instance = new Monitor(); }
                return instance;
            }
        }

        public InnerMonitor this[int index]
        {
            get { return innerMonitor[index]; }
        }

        public EventHandler<CollectorEventArg> CollectHandler
        {
            get;
            set;
        }

        public void Initialization(Axes axes, List<Controller> controllers)
        {
            collector = new Collector(axes, controllers);
            collector.CollectEventHandler += (o, arg) =>
            {
                this.ProgressValue = arg.ProgressValue;
                // At 100 percent or more the collection is finished here: the collector is stopped
                // with the current work coordinates, every present monitor is stopped and the
                // delegate is cleared, all before handlers see the final progress.
                if (ProgressValue >= 100)
                {
                    /* 完成设置*/
                    collector.Stop(GetWorkCoor());
                    /* 关闭采集工具 */
                    foreach (ServoMonitor monitor in servoMonitor)
                    {
                        monitor?.Stop();
                    }
                    GetWorkCoor = null;
                }
                CollectHandler?.Invoke(this, arg);
            };
            // Written after the collector exists, because this property and FilePath forward to
            // it.
            MaxCollectTime = 60;

            this.axes = axes;
            this.controllers = controllers;

            /* 程序第一次启动进行的数据采集文件路径 */
            DriveInfo[] drives = DriveInfo.GetDrives(); //获取驱动器名称
            // With two or more drives the second drive is used, so C:\ and D:\ give
            // D:\CollectedData\; with a single drive, the first one is used.
            if (drives.Length < 2)
            {
                FilePath = drives[0].Name + @"CollectedData\";
            }
            else
            {
                FilePath = drives[1].Name + @"CollectedData\";
            }

            // Indexed like controllers, so an axis's ControlIndex picks its monitor in this array.
            servoMonitor = new ServoMonitor[controllers.Count];
            for (int i = 0; i < controllers.Count; i++)
            {
                object app = controllers[i].GetApp("ServoMonitor");
                if (app != null)
                {
                    servoMonitor[i] = (ServoMonitor)app;
                }
                else
                {
                    /* 此处不需要增加错误处理和告警。因为此功能的显示判定也同步有用到-> IsMonitorActive */
                    servoMonitor[i] = null;
                }
            }

            // Built after servoMonitor, since the OnInitialized call below makes them read
            // snapshots through it.
            innerMonitor = new InnerMonitor[axes.Length];
            for (int i = 0; i < axes.Length; i++)
            {
                innerMonitor[i] = new InnerMonitor(i, axes[i]);
            }

            /* 注册事件 */
            Runtime.Instance.Initialized += this.OnInitialized;
            // Made after the runtime's initialization (the start's tocs load then): the bases are taken now.
            if (Runtime.Instance.IsInitialized) OnInitialized(this, EventArgs.Empty);
        }

        /// <summary>
        /// 数据采集保存文件路径
        /// </summary>
        public string FilePath
        {
            get { return collector.Path; }
            private set { collector.Path = value; }
        }

        /// <summary>
        /// 用于检查CollectedData文件大小和提示用户处理过大的文件
        /// </summary>
        public void CheckFileSize()
        {
            #region 判断是否文件太大
            /* 大于Int32.Max时，伺服面板无法绘图 */
            if (!Directory.Exists(FilePath)) { return; }
            DirectoryInfo thisDir = new DirectoryInfo(FilePath);

            long allSize = 0;
            foreach (FileInfo file in thisDir.GetFiles())
            {
                // Only files directly in the folder are counted, not those in subfolders.
                allSize += file.Length;
            }

            // Because the total is doubled, the warning appears from 1073741824 bytes (1 GiB)
            // upward.
            if (allSize * 2 < Int32.MaxValue) { return; }

            Log.Warning(string.Format(Localizer.LS("App.DataMonitorFileTooLarge", "数据采集文件过大请处理！")), null);
            #endregion
        }

        /// <summary>
        /// 数据采集的最大时间
        /// </summary>
        public int MaxCollectTime
        {
            get { return collector.MaxCollectTime; }
            set { collector.MaxCollectTime = value; }
        }

        public double ProgressValue
        {
            get;
            private set;
        }

        public bool IsMonitorActive
        {
            // Only the first controller's monitor decides whether monitoring is active.
            get { return servoMonitor[0] != null && servoMonitor[0].IsMonitoring; }
        }

        public bool IsCollectActive
        {
            get { return collector.IsActive; }
        }

        public bool StartMonitor()
        {
            if (IsMonitorActive || servoMonitor[0] == null) { return false; }

            // The non-short-circuit & calls Start even if SetOption reports false; passing null
            // starts monitoring without a collector.
            return SetOption() & servoMonitor[0].Start(null);
        }

        public bool StartCollect(Function getWorkCoor, string path = null)
        {
            if (IsMonitorActive || IsCollectActive || servoMonitor[0] == null) { return false; }

            /* 防止没有填充工作坐标的时候启动监控功能 */
            if (getWorkCoor == null) { throw new ArgumentNullException(nameof(getWorkCoor)); }
            GetWorkCoor = getWorkCoor;

            bool isCollectChann = false;
            foreach (InnerMonitor mon in innerMonitor)
            {
                // At least one axis must have IsCollect set; otherwise a warning is logged and
                // nothing starts.
                isCollectChann |= mon.IsCollect;
            }

            if (!isCollectChann)
            {
                Log.Warning(string.Format(Localizer.LS("APP.NoSelectedAxes", "未选中采集轴。")), null);
                return false;
            }

            isCollectChann &= SetOption();
            // The collector is handed to the first monitor so it receives the data; if either step
            // fails, the collector itself is not started.
            isCollectChann &= servoMonitor[0].Start(collector);
            if (!isCollectChann)
            {
                return false;
            }

            ProgressValue = 0;
            // Progress is reset before the collector starts, so the callback begins from 0.
            return collector.Start(GetWorkCoor(), path);
        }

        public bool StopMonitor()
        {
            // StopCollect already stops every present monitor, so the loop below only repeats
            // those calls when monitoring still reads as active.
            StopCollect();
            if (!IsMonitorActive) { return true; }

            bool isOk = true;
            foreach (ServoMonitor monitor in servoMonitor)
            {
                // A null slot counts as success; the result is false if any present monitor fails
                // to stop.
                isOk &= monitor == null || monitor.Stop();
            }
            return isOk;
        }

        public bool StopCollect()
        {
            bool isOk = true;
            if (IsCollectActive)
            {
                // Work coordinates are read only while a collection is active, which is when the
                // delegate is set.
                isOk = collector.Stop(GetWorkCoor());
            }
            // Stop is called on every present monitor even when no collection was active.
            foreach (ServoMonitor monitor in servoMonitor)
            {
                isOk &= monitor == null || monitor.Stop();
            }

            ProgressValue = 0;
            GetWorkCoor = null;
            return isOk;
        }

        private bool SetOption()
        {
            foreach (InnerMonitor mon in innerMonitor)
            {
                // Only slots 2 and 3 are sent, narrowed to byte, to the monitor of the axis's
                // controller at its TargetIndex.
                servoMonitor[axes[mon.Index].ControlIndex].SetOption(axes[mon.Index].TargetIndex, MONITOR_SLOT.OPTION2,
                                                                     (byte)mon.Options[2]);
                servoMonitor[axes[mon.Index].ControlIndex].SetOption(axes[mon.Index].TargetIndex, MONITOR_SLOT.OPTION3,
                                                                     (byte)mon.Options[3]);
            }

            return true;
        }

        public void Reset()
        {
            for (int mon = 0; mon < axes.Length; mon++)
            {
                // Writes 0xFF to slots 2 and 3 for every axis, leaving each InnerMonitor's Options
                // array unchanged.
                servoMonitor[axes[mon].ControlIndex].SetOption(axes[mon].TargetIndex, MONITOR_SLOT.OPTION2, 0xFF);
                servoMonitor[axes[mon].ControlIndex].SetOption(axes[mon].TargetIndex, MONITOR_SLOT.OPTION3, 0xFF);
            }
        }

        public int GetSnapshot(int index, MONITOR_SLOT option)
        {
            // Returns the last value the axis's controller monitor holds for that slot;
            // InnerMonitor uses it both for its option values and for its base.
            return servoMonitor[axes[index].ControlIndex].GetLastData(axes[index].TargetIndex, option);
        }

        /* 应该在初始化完成时才初始化 */
        private void OnInitialized(object sender, EventArgs e)
        {
            foreach (InnerMonitor inner in innerMonitor)
            {
                // Rebasing here ties each axis's Option1 reference to the position at runtime
                // initialization.
                inner.ResetBase();
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    innerMonitor = null;
                    controllers = null;
                    servoMonitor = null;
                    // The collector is disposed only on the explicit Dispose path; the finalizer
                    // path just marks the object disposed.
                    collector.Dispose();
                }

                disposedValue = true;
            }
        }

        ~Monitor()
        {
            // 不更改此代码。请将清理代码放入以下 Dispose(bool disposing) 中。
            Dispose(false);
        }

        // 添加此代码以正确实现可处置模式。
        public void Dispose()
        {
            // 请勿更改此代码。请将清理代码放入以下 Dispose(bool disposing) 中。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
