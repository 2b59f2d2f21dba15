/*
 * Collects log entries of selected kinds and periodically flattens them into one string for other
 * code to read. CaseLog receives each log item from the log service and queues those whose flag is
 * in ShowFlag. A timer started in the constructor drains the queue every CommunicationCycle
 * milliseconds and writes the joined text to LogContent. The queue is shared by both paths and
 * guarded by queueLocker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using System.Text;
using System.Threading;

namespace SystemFunction
{
    public class StoreLog
    {
        #region 发送数据
        /// <summary>
        /// 定时器
        /// </summary>
        private System.Timers.Timer timer;
        private int communicationCycle = 2 * 1000;
        /// <summary>
        /// Static, so the overlap guard in Timer_Elapsed is shared by every instance.
        /// </summary>
        private static int intTimer = 0;
        public int CommunicationCycle
        {
            get
            {
                return communicationCycle;
            }
            set
            {
                timer.Stop();
                // Values of zero or less keep the timer on its current interval.
                timer.Interval = value > 0 ? value : CommunicationCycle;
                timer.Start();
                communicationCycle = value;
            }
        }
        #endregion

        #region 日志过滤规则配置
        public string[] ShowFlag { get; set; } = new string[] { "Error", "Information", "Warning" };//显示类型
        public string LogContent { get; set; } = "";
        public string MsgSeparate { get; set; } = @"|_|";

        public string KVSeparate { get; set; } = @":_:";
        #endregion

        public StoreLog()
        {
            Log.LogItemCallBack += CaseLog;
            timer = new System.Timers.Timer();
            timer.Interval = CommunicationCycle;
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }

        /// <summary>
        /// 计时器事件，发送数据
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Only one elapsed callback runs at a time; a tick that arrives while another is still
            // running is skipped, not queued.
            if (Interlocked.Exchange(ref intTimer, 1) != 0)
            {
                return;
            }
            if (logCache.Count > 0)
            {
                List<LogItem> logs = new List<LogItem>();
                lock (queueLocker)
                {
                    logs.AddRange(logCache.ToArray());
                    // Copying and clearing under the lock means items logged during formatting go
                    // into the next batch.
                    logCache.Clear();
                }
                StringBuilder sb = new StringBuilder("");
                for (int i = 0; i < logs.Count; i++)
                {
                    // Each item becomes Flag, KVSeparate, Text, MsgSeparate; for example, an Error
                    // "a" and a Warning "b" give Error:_:a|_|Warning:_:b|_|.
                    sb.Append($"{logs[i].Flag}{KVSeparate}{logs[i].Text}{MsgSeparate}");
                }
                // LogContent is replaced only when new items arrived; otherwise it keeps the last
                // batch.
                LogContent = sb.ToString();
            }
            Interlocked.Exchange(ref intTimer, 0);
        }

        private Queue<LogItem> logCache = new Queue<LogItem>();

        private object queueLocker = new object();
        /// <summary>
        /// 日志过滤规则
        /// </summary>
        /// <param name="item">日志项目</param>
        private void CaseLog(LogItem item)
        {
            lock (queueLocker)
            {
                // Flags are compared exactly and case-sensitively, so by default only Error,
                // Information and Warning pass.
                if (ShowFlag.Contains(item.Flag))
                {
                    logCache.Enqueue(item);
                }
            }
        }
    }
}
