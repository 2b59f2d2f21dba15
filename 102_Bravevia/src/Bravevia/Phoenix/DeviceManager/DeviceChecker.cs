/*
 * Watches the registration time limit of one Device and warns as it runs out. Initialize must run
 * first: it ends the process when a physical device's board does not match, computes the display
 * text and registers the TimeWarning log flag. Launch shows one warning when under seven days
 * remain and subscribes to the application's MajorTimer. Each tick keeps Security.SecurityRule in
 * step with the expiry state and writes throttled countdown logs. Terminate unsubscribes.
 */
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.MotionControl;
using System.Diagnostics;
using System.Windows.Forms;

namespace Bravevia.Phoenix.DeviceManager
{
    public class DeviceChecker
    {
        #region Fields
        private Device device;
        private DeviceManager owner;
        /// <summary>
        /// Set in Initialize: true makes ShowTimeLeft show a message box, false makes it write a
        /// warning log instead.
        /// </summary>
        private bool isDialogPrompt;

        /// <summary>
        /// Remaining whole days pick the log interval in MajorTimer_Tick. At 7 or more days there
        /// is no countdown log; at 3 to 6 days one every 6 hours; at 1 to 2 days one every 2 hours;
        /// under 1 day one every hour.
        /// </summary>
        private const int NoneLogDay = 7;
        private const int SixHourLogDay = 3;
        private const int TwoHourLogDay = 1;

        /// <summary>
        /// Measures time since the last countdown log. It is created on the first tick within seven
        /// days and dropped when expiry is reached.
        /// </summary>
        Stopwatch remainWatch;
        #endregion

        #region Properties
        static string logFlag = "TimeWarning";
        bool isLaunched;
        string displayRemainTime;
        public string DisplayRemainTime
        {
            get { return displayRemainTime; }
        }

        /// <summary>
        /// The days and hours last shown, used to detect when the display text needs refreshing;
        /// both are 0 when unlimited or expired.
        /// </summary>
        int leftHours;
        int leftDays;
        #endregion

        #region Construction
        public DeviceChecker(Device d, DeviceManager da)
        {
            device = d;
            owner = da;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Stays silent for unlimited, expired, or seven or more remaining days, so the warning
        /// only appears in the last week.
        /// </summary>
        void ShowTimeLeft()
        {
            if (!device.RegInfo.IsLimited)
            {
                return;
            }
            if (device.RegInfo.IsExpired)
            {
                return;
            }
            if (device.RegInfo.RemainTime.Days >= 7)
            {
                return;
            }

            if (isDialogPrompt)
            {
                MessageBox.Show(Localizer.LS("DeviceManager.Reg_Log_Prefix", "软件将要过期，剩余使用时间：") + DisplayRemainTime + Localizer.LS("DeviceManager.Reg_Log_Postfix", "，请与供应商联系！"), "MelroRix",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
            else
            {
                Log.Warning(Localizer.LS("DeviceManager.Reg_Log_Prefix", "软件将要过期，剩余使用时间：") + DisplayRemainTime + Localizer.LS("DeviceManager.Reg_Log_Postfix", "，请与供应商联系！"));
            }
        }

        /// <summary>
        /// 定时器，信息推送
        /// </summary>
        private void MajorTimer_Tick(object o, EventArgs e)
        {
            
            if (!device.RegInfo.IsLimited)
            {
                // An unlimited registration lifts any Expired rule and closes its log state.
                if (Security.SecurityRule == SecurityRules.Expired)
                {
                    Security.SecurityRule = SecurityRules.Normal;
                    Log.StateOut("Information", "Expired");
                }
                UpdateDisplayRemainTime();
                return;
            }

            //已经过期
            if (device.RegInfo.IsExpired)
            {
                // The state entry and rule change happen once; later ticks return early while the
                // rule stays Expired.
                if (Security.SecurityRule == SecurityRules.Expired)
                {
                    return;
                }
                UpdateDisplayRemainTime();
                Log.StateIn("Warning", "Expired", Localizer.LS("DeviceManager.Reg_Log_Expired", "软件已经过期，请与供应商联系！"));
                Security.SecurityRule = SecurityRules.Expired;
                if (remainWatch != null)
                {
                    remainWatch.Stop();
                    remainWatch = null;
                }
                return;
            }

            // The remaining time is valid again, so an earlier Expired rule is lifted.
            if (Security.SecurityRule == SecurityRules.Expired)
            {
                Security.SecurityRule = SecurityRules.Normal;
                Log.StateOut("Information", "Expired");
            }
            //没过期但时间发生变化
            if (device.RegInfo.RemainTime.Days != leftDays || device.RegInfo.RemainTime.Hours != leftHours
                || ((leftDays == 0 && leftHours == 0) && !ReferenceEquals(device.RegInfo.RemainTime,0)))
            {
                UpdateDisplayRemainTime();
            }

            //升级到一周内，久停后重启也要检查
            if (device.RegInfo.RemainTime.Days >= NoneLogDay)
            {
                return;
            }
            //首次
            if (remainWatch == null)
            {
                remainWatch = new Stopwatch();
                remainWatch.Start();
            }
            //日志间隔判断
            if (device.RegInfo.RemainTime.Days >= SixHourLogDay)
            {
                if (remainWatch.Elapsed.TotalHours < 6)
                {
                    return;
                }
            }
            else if (device.RegInfo.RemainTime.Days >= TwoHourLogDay)
            {
                if (remainWatch.Elapsed.TotalHours < 2)
                {
                    return;
                }
            }
            else
            {
                if (remainWatch.Elapsed.TotalHours < 1)
                {
                    return;
                }
            }
            // RemainTime is refreshed only when a log is due; between logs, ticks compare against
            // the last value.
            device.RegInfo.UpdateRemainTime();
            UpdateDisplayRemainTime();
            remainWatch.Restart();
            Log.Write(logFlag, Localizer.LS("DeviceManager.Reg_Log_Prefix", "软件将要过期，剩余使用时间：") + DisplayRemainTime, string.Format("RawTime = {0} h", device.RegInfo.RemainTime.TotalHours));
        }

        /// <summary>
        /// Shows whole days when at least one day remains, otherwise whole hours, otherwise the
        /// less-than-one-hour text. For example, 2 days 5 hours shows 2 days, and 0 days 5 hours
        /// shows 5 hours.
        /// </summary>
        void UpdateDisplayRemainTime()
        {
            if (!device.RegInfo.IsLimited)
            {
                displayRemainTime = Localizer.LS("DeviceManager.Reg_Unlimited", "无限期");
                leftHours = 0;
                leftDays = 0;
                return;
            }
            if (device.RegInfo.IsExpired)
            {
                displayRemainTime = Localizer.LS("DeviceManager.Reg_Expired", "已过期");
                leftHours = 0;
                leftDays = 0;
                return;
            }
            leftHours = device.RegInfo.RemainTime.Hours;
            leftDays = device.RegInfo.RemainTime.Days;
            if (leftDays > 0)
            {
                displayRemainTime = leftDays.ToString() + Localizer.LS("DeviceManager.Key_Day", "天");
                return;
            }
            if (leftHours > 0)
            {
                displayRemainTime = leftHours.ToString() + Localizer.LS("DeviceManager.Key_Hour", "小时");
                return;
            }
            displayRemainTime = Localizer.LS("DeviceManager.Reg_LessOneHour", "小于1小时");
        }

        public void Initialize(bool isDialogPrompt)
        {
            // For a physical device whose registration does not match the board, the current
            // process is killed before anything else runs.
            if (device.IsPhysicalDevice)
            {
                if (!device.RegInfo.IsBoardMatched)
                {
                    Process.GetCurrentProcess().Kill();
                }
            }

            UpdateDisplayRemainTime();
            this.isDialogPrompt = isDialogPrompt;
            Log.AddFlag(new LogFlag() { Flag = logFlag, TraceStack = false });
        }

        /// <summary>
        /// 试用时间即将结束时给出提醒。
        /// </summary>
        public void Launch()
        {
            // The isLaunched guard keeps the handler from being attached twice, which would run
            // each tick twice.
            if (isLaunched)
            {
                return;
            }
            ShowTimeLeft();
            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
            isLaunched = true;
        }

        /// <summary>
        /// 停止计时器
        /// </summary>
        public void Terminate()
        {
            // Resetting isLaunched lets a later Launch attach the handler again.
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
            isLaunched = false;
        }

        public void Dispose()
        {
        }
        #endregion
    }
}
