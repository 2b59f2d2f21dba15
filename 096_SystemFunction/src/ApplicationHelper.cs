/*
 * Groups three helpers for the host application: starting or closing an external label-printing
 * tool, starting or closing the on-screen keyboard, and watching free disk space. The two show
 * properties are write-only switches: true launches the program, and false closes every process
 * with that name through KillProcess. Disk monitoring needs Initialize to be called after
 * CheckDriveString and MinMb are set. Initialize keeps only the drives that exist; then a
 * 60-second timer compares each one's free megabytes with MinMb and raises or clears a state
 * warning. Dispose detaches and closes that timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace SystemFunction
{
    /// <summary>
    /// 应用程序帮助类
    /// </summary>
    public class ApplicationHelper
    {
        /// <summary>
        /// Passed to the label tool as its only command-line argument, in the form
        /// l:&lt;language&gt;.
        /// </summary>
        private string language = string.Empty;
        /// <summary>
        /// 语言
        /// </summary>
        public string Language
        {
            get { return language; }
            set { language = value; }
        }
        /// <summary>
        /// 显示类型
        /// </summary>
        private int showType = 1;
        /// <summary>
        /// Chooses the label tool's window style: 0 hidden, 1 normal, 2 minimized, 3 maximized; any
        /// other value falls back to normal.
        /// </summary>
        public int ShowType
        {
            get { return showType; }
            set { showType = value; }
        }

        /// <summary>
        /// 标签打印界面
        /// </summary>
        public bool ShowPrintLabel{
            set {
                // False closes running label tools instead of starting one; true starts a new
                // instance using the current ShowType.
                if (!value)
                {
                    KillProcess("PrintLabel");
                    KillProcess("PrintLabel");
                    KillProcess("PrintLabel");
                    return;
                }
                DoShowPrintLabel(showType);
            }
        }
        private void DoShowPrintLabel(int showType) 
        {
            var ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
            // The parent directory is resolved from the process's current working directory, not
            // from the application base directory, so this first candidate depends on where the
            // program was started from.
            var PathParenter = System.IO.Path.GetFullPath(@"..");
            string exePath = System.IO.Path.Combine(PathParenter, @"Tools\PrintLabel\PrintLabel.exe");
            string exeDir = System.IO.Path.Combine(PathParenter, @"Tools\PrintLabel");
            // Falls back to Tools\PrintLabel under the application base directory. If the
            // executable is in neither place, the request is dropped without a log entry.
            if (!File.Exists(exePath))
            {
                ApplicationStartupPath = AppDomain.CurrentDomain.BaseDirectory;
                exePath = System.IO.Path.Combine(ApplicationStartupPath, @"Tools\PrintLabel\PrintLabel.exe");
                exeDir = System.IO.Path.Combine(ApplicationStartupPath, @"Tools\PrintLabel");
                if (!File.Exists(exePath))
                {
                    return;
                }
            }             
            Process process = new Process();
            process.StartInfo.FileName = exePath;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WorkingDirectory = exeDir;
            // Example: with Language set to en, the tool is started with the argument l:en.
            process.StartInfo.Arguments =
                $@"l:{language}";
            switch (showType)
            {
                case 0://隐藏
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    break;
                case 1://普通
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    break;
                case 2:
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                    break;
                case 3:
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                    break;
                default:
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    break;
            }
            // Close only releases this object's handle; the label tool keeps running, and it is
            // later stopped by name through KillProcess.
            process.Start();
            process.Close();
        }

        /// <summary>
        /// 显示虚拟键盘
        /// </summary>
        public bool ShowVirtualKeyboard
        {
            set
            {
                if (!value)
                {
                    KillProcess("osk");
                    return;
                }
                // Each true assignment starts another keyboard process from a fixed system path,
                // with no check for one already running.
                Process.Start("c:\\windows\\system32\\osk.exe");
            }
        }

        /// <summary>
        /// 清理进程
        /// </summary>
        /// <param name="processName_">进程名</param>
        private void KillProcess(string processName_)
        {
            Process proc = new Process();
            try
            {
                Process[] myproc = Process.GetProcessesByName(processName_);
                foreach (Process item in myproc)
                {
                    // A close request to the main window is tried first, and only processes
                    // without a main window, or that refuse the request, are killed. Any exception
                    // is swallowed, so callers get no failure signal.
                    if (!item.CloseMainWindow())
                    {
                        item.Kill();
                    }
                }
            }
            catch { }
        }

        #region 磁盘空间监控
        /// <summary>
        /// Comma-separated drive letters to watch, such as C,D. Items are not trimmed, so C, D
        /// yields the entry " D", which no drive matches and which is reported as invalid.
        /// </summary>
        public string CheckDriveString { get; set; } = "D";
        /// <summary>
        /// 磁盘警告最小空间
        /// </summary>
        public long MinMb { get; set; } = 100;

        private string hardDiskName = "C";
        /// <summary>
        /// 硬盘名称
        /// </summary>
        public string HardDiskName { get => hardDiskName; set => hardDiskName = value; }
        /// <summary>
        /// 获取硬盘的剩余空间
        /// </summary>
        public long GetHardDiskFreeSpace
        {
            get
            {
                // Returns -1 when HardDiskName does not name an existing drive.
                return GetDriveFreeSpace(HardDiskName);
            }
        }
        /// <summary>
        /// 获取磁盘的可用空间(MB)
        /// </summary>
        /// <param name="driveName">磁盘名</param>
        /// <returns>返回 获取磁盘的可用空间.当磁盘名不存在时，返回-1.</returns>
        private long GetDriveFreeSpace(string driveName)
        {
            // The name is upper-cased and matched against the root form DriveInfo reports, so d
            // matches D:\; a name that already has a colon, such as D:, becomes D::\ and is
            // treated as absent.
            driveName = driveName.ToUpper();
            long totalFreeSpace = -1;

            if (DriveInfo.GetDrives().Any(t => t.Name == string.Format(@"{0}:\", driveName)))
            {
                DriveInfo drive = new DriveInfo(driveName);
                // Bytes become whole megabytes by integer division: 5,368,709,120 bytes gives
                // 5120, and anything under 1 MB gives 0.
                totalFreeSpace = drive.TotalFreeSpace / 1024 / 1024;
            }

            return totalFreeSpace;
        }
        private List<string> driveList = new List<string>();
        /// <summary>
        /// 过程启动初始化
        /// </summary>
        public void Initialize()
        {
            if (string.IsNullOrWhiteSpace(CheckDriveString))
            {
                Log.Warning(Localizer.LS("SystemFunction.CheckDriveStringNullWarning", "输入的盘符组合为空，请重新输入！"));
                return;
            }
            List<string> driveNameList = CheckDriveString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // Only names that resolve to an existing drive are kept for the timer; each name's
            // free space is queried here and again for the invalid list below.
            driveList = driveNameList.Where(t => GetDriveFreeSpace(t) != -1).ToList();
            // If no name is usable, the timer is never started and no disk warnings will appear.
            if (driveList.Count() == 0)
            {
                Log.Warning(Localizer.LS("SystemFunction.CheckDriveStringUnusableWarning", "输入的盘符组合无效，请重新输入！"));
                return;
            }
            List<string> noExitListList = driveNameList.Where(t => GetDriveFreeSpace(t) == -1).ToList();
            if (noExitListList.Count > 0)
            {
                noExitListList.ForEach(t => Log.Warning(string.Format(Localizer.LS("SystemFunction.CheckDriveWarning", "输入的盘符{0}无效，请正确输入！"), t)));
            }
            // The timer starts only after validation, and each elapsed event checks the drives in
            // driveList.
            timer.Elapsed += CheckDriveFreeSpaceLessThanMinMb;
            timer.Enabled = true;
        }
        /// <summary>
        /// 系统释放
        /// </summary>
        public void Dispose()
        {
            timer.Elapsed -= CheckDriveFreeSpaceLessThanMinMb;
            timer.Close();
        }
        /// <summary>
        /// 计时器：60秒
        /// </summary>
        private Timer timer = new Timer(60000) { AutoReset = true };
        /// <summary>
        /// 日志Key列表
        /// </summary>
        private List<string> logKeyList = new List<string>();
        /// <summary>
        /// 检测磁盘空间小于最小限值
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void CheckDriveFreeSpaceLessThanMinMb(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread every 60 seconds. logKeyList acts as a latch per drive: the
            // warning is raised once when free space first drops below MinMb and cleared once when
            // it recovers. Example with MinMb 100 on drive D: 80 MB raises
            // CheckDDriveFreeSpaceWarning, a later 90 MB does nothing, and 150 MB removes the key
            // and clears the warning. A drive that disappears reports -1, which is below any
            // positive MinMb and so raises the warning.
            foreach (var driveName in driveList)
            {
                string logKey = string.Format("Check{0}DriveFreeSpaceWarning", driveName);
                if (GetDriveFreeSpace(driveName) < MinMb)
                {
                    if (!logKeyList.Contains(logKey))
                    {
                        logKeyList.Add(logKey);
                        Log.StateIn("Warning", logKey, string.Format(Localizer.LS("SystemFunction.CkeckDriveFreeSpaceWarning", "{0}盘空间已不足{1}Mb，请手动清理！"), driveName, MinMb));
                    }
                }
                else
                {
                    if (logKeyList.Contains(logKey))
                    {
                        logKeyList.Remove(logKey);
                        Log.StateOut("Warning", logKey, string.Format(Localizer.LS("SystemFunction.CkeckDriveFreeSpaceOk", "取消{0}盘空间不足警告"), driveName));
                    }
                }
            }
        }
        #endregion
    }
}
