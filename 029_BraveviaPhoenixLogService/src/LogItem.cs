using System;

namespace Bravevia.Phoenix.LogService
{
    /// <summary>
    /// One log entry as written by Log and read back by Query.
    /// </summary>
    public class LogItem
    {
        public string Flag { get; set; }
        public LogType Type { get; set; }
        public string StateId { get; set; }
        public string Source { get; set; }
        public string Text { get; set; }
        /// <summary>Local time as "yyyy-MM-dd HH:mm:ss".</summary>
        public string CreateTime { get; set; }
        public long CreateTicks { get; set; }
        /// <summary>Set by Query for rows written before the current run (or before SetHistoryID).</summary>
        public bool IsHistory { get; set; }

        /// <summary>Other spelling of StateId used by older callers.</summary>
        public string StateID { get { return StateId; } set { StateId = value; } }

        /// <summary>The moment of the entry, from CreateTicks.</summary>
        public DateTime Monent { get { return new DateTime(CreateTicks); } }
    }
}
