/*
 * Holds the display timing for each log flag and the items built from it; each ViewItem takes a
 * log entry plus its scope's MinTime and DefaultTime, which CLogBar compares with elapsed seconds.
 */
using Bravevia.Phoenix.LogService;

namespace Bravevia.TcpServer
{
    public class ViewScope
    {
        public string Flag { get; set; }

        public double MinTime { get; set; }

        public double DefaultTime { get; set; }

        public ViewScope()
        {
            this.Flag = string.Empty;
            this.MinTime = 0;
            this.DefaultTime = 0;
        }
    }

    public class ViewItem
    {
        public const double SwitchInterval = 1;
        public bool IsStatus { get; set; }

        private LogItem item;

        public LogItem Item
        {
            get { return this.item; }
            set { this.item = value; }
        }

        public double MinTime { get; set; }

        public double DefaultTime { get; set; }

        public ViewItem()
        {
        }

        /// <summary>
        /// Timings are copied, so later changes to the scope do not affect items already built;
        /// status marks an entry that joins the rotation.
        /// </summary>
        public ViewItem(LogItem item, ViewScope presentation, bool status = false)
        {
            this.IsStatus = status;
            this.Item = item;
            this.MinTime = presentation.MinTime;
            this.DefaultTime = presentation.DefaultTime;
        }
    }
}
