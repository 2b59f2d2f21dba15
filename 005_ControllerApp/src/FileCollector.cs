/*
 * Records monitor sample blocks to disk through the shared DataRecorder, for a bounded number of
 * blocks. A caller sets FileDir and CollectTime and hooks a monitor with Attach; the obsolete
 * Start hooks MonitorEx.Instance itself instead. The caller then calls StartCollect, which
 * validates the axis list, sizes the run as CollectTime divided by MotionControlCore.MCC.T, checks
 * free disk space and opens the recorder. Record writes each incoming block until that count is
 * reached, then stops collection itself. A monitor stop or a recorder save failure also ends
 * collection through StopCollect, and isStarted gates every entry point.
 */
using System;
using System.IO;

using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Core;

namespace ControllerApp
{
    public class FileCollector
    {
        /// <summary>
        /// Folder name appended to the root of the chosen drive when no directory has been set.
        /// </summary>
        private const string FOLDER = "CollectedData";
        /// <summary>
        /// Upper bound for CollectTime; larger requests are clamped to it rather than rejected.
        /// </summary>
        private const int MAX_COLLECT_TIME = 3600;      // maximum collect time, 60min

        /// <summary>
        /// Shared recorder that does the file writing; this class opens it, feeds it blocks and
        /// closes it.
        /// </summary>
        private DataRecorder dataRecorder = DataRecorder.Instance;
        /// <summary>
        /// recordedCount counts blocks written in the current run and totalCount is the run's
        /// target; totalCount starts at 1 so CollectProgress reads 0 before the first start.
        /// </summary>
        private int recordedCount = 0, totalCount = 1;
        private string fileDir = string.Empty;
        /// <summary>
        /// Default run length of 60, in the same units as MAX_COLLECT_TIME.
        /// </summary>
        private int collectTime = 60;

        /// <summary>
        /// True between a successful open and the next stop; Record ignores data while it is false,
        /// and both start methods return early while it is true.
        /// </summary>
        private bool isStarted = false;

        /// <summary>
        /// Monitor given to Attach, null after Detach; Record uses it to choose StopCollect over
        /// the obsolete Stop.
        /// </summary>
        private MonitorEx monitor;

        /// <summary>
        /// 数据采集文件夹
        /// </summary>
        public string FileDir
        {
            get { return fileDir; }
            set
            {
                try
                {
                    // Blank input is ignored and the previous directory is kept.
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        return;
                    }

                    // A relative path is resolved against the process's current directory at the
                    // moment it is set, so later directory changes do not move it.
                    fileDir = Path.GetFullPath(value);
                }
                catch (Exception ex)
                {
                    // An invalid path makes GetFullPath throw; the previous directory stays in use
                    // and only a warning is logged.
                    Log.Warning(string.Format(Localizer.LS("App.FileCollectorDirEx", "文件目录设置异常：{0}"), ex.Message));
                }
            }
        }

        /// <summary>
        /// 数据采集持续时间
        /// </summary>
        public int CollectTime
        {
            get { return collectTime; }
            set
            {
                // Zero or negative values are ignored, leaving the previous setting.
                if (value <= 0)
                {
                    return;
                }
                else if (value > MAX_COLLECT_TIME)
                {
                    // For example, a request of 5000 is stored as 3600.
                    collectTime = MAX_COLLECT_TIME;
                    return;
                }
                else
                {
                    collectTime = value;
                    return;
                }
            }
        }

        /// <summary>
        /// 数据采集进度
        /// </summary>
        public double CollectProgress
        {
            // Fraction of the target written so far, e.g. 1500 of 6000 blocks gives 0.25;
            // StartCollect resets recordedCount, so the value restarts at 0 with each run.
            get { return recordedCount / (double)totalCount; }
        }

        public FileCollector()
        {
            // fileDir still holds its empty initial value here, so this branch always picks a
            // default directory.
            if (string.IsNullOrWhiteSpace(fileDir))
            {
                // Picks the second drive only when more than two drives exist and the second one
                // is fixed; with drives C:, D:, E: and D: fixed this gives D:\CollectedData,
                // otherwise the first drive's root is used.
                DriveInfo[] dis = DriveInfo.GetDrives();
                if (dis.Length > 2 && dis[1].DriveType == DriveType.Fixed)
                {
                    fileDir = Path.Combine(dis[1].Name, FOLDER);
                }
                else
                {
                    fileDir = Path.Combine(dis[0].Name, FOLDER);
                }
            }

            // Subscribing here means a save failure from the shared recorder stops this collector
            // even when no monitor is attached.
            dataRecorder.SaveFailed += DataRecorder_SaveFailed;
        }

        /// <summary>
        /// 开启App的情况下可挂载使用
        /// </summary>
        /// <param name="mon">监视器</param>
        public void Attach(MonitorEx mon)
        {
            monitor = mon;

            // Removing before adding keeps a repeated Attach with the same monitor from delivering
            // each batch twice.
            monitor.DataDispatcher -= Record;
            monitor.DataDispatcher += Record;
            monitor.Stopped -= Instance_Stopped;
            monitor.Stopped += Instance_Stopped;
        }

        /// <summary>
        /// 开启数据采集
        /// </summary>
        /// <param name="axesInfo">采集数据对应的轴信息</param>
        /// <returns>是否开启成功</returns>
        public bool StartCollect(AxisInfo[] axesInfo)
        {
            try
            {
                // A second start while running succeeds without reopening the recorder or
                // resetting the counters.
                if (isStarted)
                {
                    return true;
                }

                // A null array or any null element rejects the whole request; an empty array
                // passes these checks but fails the AllowCollect test below.
                if (axesInfo == null)
                {
                    Log.Warning(Localizer.LS("App.FileCollectorNoInfo", "轴信息为空，请检查！"));
                    return false;
                }

                foreach (AxisInfo ai in axesInfo)
                {
                    if (ai == null)
                    {
                        Log.Warning(Localizer.LS("App.FileCollectorNoInfo", "轴信息为空，请检查！"));
                        return false;
                    }
                }

                // At least one axis must have AllowCollect set, otherwise there is nothing to
                // record.
                bool canRecord = false;
                for (int i = 0; i < axesInfo.Length; i++)
                {
                    if (axesInfo[i].AllowCollect)
                    {
                        canRecord = true;
                        break;
                    }
                }

                if (!canRecord)
                {
                    Log.Warning(Localizer.LS("App.FileCollectorNoOption", "未设置采集轴，请检查！"));
                    return false;
                }

                recordedCount = 0;
                // Must be set before CheckFreeSpace, which sizes its estimate from totalCount; the
                // int cast truncates, so a quotient of 60000.9 gives 60000 blocks.
                totalCount = (int)(CollectTime / MotionControlCore.MCC.T);

                // 检查磁盘空间
                if (!CheckFreeSpace(axesInfo))
                {
                    Log.Warning(Localizer.LS("App.FileCollectorNoSpace", "磁盘空间不足，请检查！"));
                    return false;
                }

                // Opened only after the space check passes; isStarted is raised only once the
                // recorder is open, so a failed open leaves the collector stopped.
                if (!dataRecorder.Open(axesInfo, FileDir))
                {
                    Log.Warning(Localizer.LS("App.FileCollectorOpenFailed", "采集文件开启失败，请检查！"));
                    return false;
                }

                // StartCollect subscribes to no monitor; blocks arrive only if Attach has been
                // called.
                isStarted = true;
                return true;
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("App.FileCollectorStartEx", "开启采集异常：{0}"), ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 停止数据采集
        /// </summary>
        /// <returns>是否停止成功</returns>
        public bool StopCollect()
        {
            try
            {
                if (!isStarted)
                {
                    return true;
                }

                // Cleared before Close so Record drops further batches even if Close fails or
                // throws.
                isStarted = false;

                // The result reports whether the recorder closed; the collector counts as stopped
                // either way.
                return dataRecorder.Close();
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("App.FileCollectorStopEx", "停止采集异常：{0}"), ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 数据采集分离
        /// </summary>
        public void Detach()
        {
            // Does nothing when no monitor is attached; it does not end a running collection, so
            // StopCollect is still needed to close the file.
            if (monitor != null)
            {
                monitor.DataDispatcher -= Record;
                monitor.Stopped -= Instance_Stopped;
                monitor = null;
            }
        }

        /// <summary>
        /// 开启数据采集
        /// <para>[Deprecated. For the prerequisite of data monitoring for more general scenes, this method is useless.
        /// Use the <see cref="StartCollect(AxisInfo[])"/> method instead.]</para>
        /// </summary>
        /// <param name="axesInfo">采集数据对应的轴信息</param>
        /// <returns>是否开启成功</returns>
        [Obsolete("Using StartCollect instead")]
        public bool Start(AxisInfo[] axesInfo)
        {
            try
            {
                if (isStarted)
                {
                    return true;
                }

                // 检查监视器是否已经开启
                if (!MonitorEx.Instance.IsBusy)
                {
                    Log.Warning(Localizer.LS("App.FileCollectorMonitor", "监视器未开启，请检查！"));
                    return false;
                }

                if (axesInfo == null)
                {
                    Log.Warning(Localizer.LS("App.FileCollectorNoInfo", "轴信息为空，请检查！"));
                    return false;
                }

                foreach (AxisInfo ai in axesInfo)
                {
                    if (ai == null)
                    {
                        Log.Warning(Localizer.LS("App.FileCollectorNoInfo", "轴信息为空，请检查！"));
                        return false;
                    }
                }

                bool canRecord = false;
                for (int i = 0; i < axesInfo.Length; i++)
                {
                    if (axesInfo[i].AllowCollect)
                    {
                        canRecord = true;
                        break;
                    }
                }

                if (!canRecord)
                {
                    Log.Warning(Localizer.LS("App.FileCollectorNoOption", "未设置采集轴，请检查！"));
                    return false;
                }

                recordedCount = 0;
                totalCount = (int)(CollectTime / MotionControlCore.MCC.T);

                // 检查磁盘空间
                if (!CheckFreeSpace(axesInfo))
                {
                    Log.Warning(Localizer.LS("App.FileCollectorNoSpace", "磁盘空间不足，请检查！"));
                    return false;
                }

                if (!dataRecorder.Open(axesInfo, FileDir))
                {
                    Log.Warning(Localizer.LS("App.FileCollectorOpenFailed", "采集文件开启失败，请检查！"));
                    return false;
                }

                isStarted = true;

                // Handlers are hooked only after the recorder is open, and are removed first so
                // repeated starts do not double-subscribe.
                MonitorEx.Instance.DataDispatcher -= Record;
                MonitorEx.Instance.DataDispatcher += Record;

                MonitorEx.Instance.Stopped -= Instance_Stopped;
                MonitorEx.Instance.Stopped += Instance_Stopped;

                return true;
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("App.FileCollectorStartEx", "开启采集异常：{0}"), ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 停止数据采集
        /// <para>[Deprecated. For the prerequisite of data monitoring for more general scenes, this method is useless.
        /// Use the <see cref="StopCollect()"/> method instead.]</para>
        /// </summary>
        /// <returns>是否停止成功</returns>
        [Obsolete("Using StopCollect instead")]
        public bool Stop()
        {
            try
            {
                if (!isStarted)
                {
                    return true;
                }

                isStarted = false;

                // Unhooks from the singleton monitor directly, regardless of any monitor given to
                // Attach.
                MonitorEx.Instance.DataDispatcher -= Record;
                MonitorEx.Instance.Stopped -= Instance_Stopped;

                return dataRecorder.Close();
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("App.FileCollectorStopEx", "停止采集异常：{0}"), ex.Message));
                return false;
            }
        }

        private void Record(object sender, DataDispatcherEventArg e)
        {
            // Batches that arrive before a start or after a stop are ignored.
            if (!isStarted)
            {
                return;
            }

            // A batch may carry several blocks, and the target is checked before each write. With
            // totalCount 3 and a batch of 5 blocks, three are written, the fourth triggers the
            // stop, and the rest are dropped. The stop only happens when a block arrives after the
            // target is reached.
            foreach (int[,] data in e.Data)
            {
                if (recordedCount >= totalCount)
                {
                    // 采集完成，停止采集
                    // Only the obsolete Start path (no monitor attached) unhooks its handlers here.
                    if (!(monitor != null ? StopCollect() : Stop()))
                    {
                        Log.Warning(Localizer.LS("App.FileCollectorColseFailed", "采集文件关闭失败！"));
                    }
                    return;
                }

                dataRecorder.Record(data);
                recordedCount++;
            }
        }

        private bool CheckFreeSpace(AxisInfo[] axesInfo)
        {
            // Counts every active monitor option across the collecting axes at 4 bytes per block.
            // For example, two axes with two active options each give openNum 4, and with
            // totalCount 60000 the estimate is 4 * 4 * 60000 = 960000 bytes.
            int openNum = 0;
            // 检查磁盘空间是否足够，开启数 * 4字节 * 循环次数
            for (int i = 0; i < axesInfo.Length; i++)
            {
                if (axesInfo[i].AllowCollect)
                {
                    foreach (MonitorOption op in axesInfo[i].MonitorOptions)
                    {
                        if (op != MonitorOption.MON_INVALID)
                        {
                            openNum++;
                        }
                    }
                }
            }
            int totalByte = openNum * 4  * totalCount;

            // Free space is read from the root drive of FileDir, and the drive must have strictly
            // more free bytes than the estimate.
            DriveInfo driveDir = new DriveInfo(Path.GetPathRoot(FileDir));
            if (driveDir.TotalFreeSpace > totalByte)
            {
                return true;
            }
            return false;
        }

        private void Instance_Stopped(ErrorCode errorCode)
        {
            // Collection is stopped first, then the reason the monitor stopped is logged.
            StopCollect();

            // DataError and InvalidController get their own messages; every other code is reported
            // as a plain monitor shutdown.
            if (errorCode == ErrorCode.DataError)
            {
                Log.Warning(Localizer.LS("App.FileCollectorDataError", "监视数据错误！采集已停止。"));
            }
            else if (errorCode == ErrorCode.InvalidController)
            {
                Log.Warning(Localizer.LS("App.FileCollectorInvalidController", "控制器断开连接！采集已停止。"));
            }
            else
            {
                Log.Warning(Localizer.LS("App.FileCollectorMonitorStopped", "监视器关闭！采集已停止。"));
            }
        }

        private void DataRecorder_SaveFailed()
        {
            // A save failure ends the run, so Record writes no further blocks until collection is
            // started again.
            StopCollect();
            
            Log.Warning(Localizer.LS("App.FileCollectorSaveError", "数据保存错误！采集已停止。"));
        }
    }
}
