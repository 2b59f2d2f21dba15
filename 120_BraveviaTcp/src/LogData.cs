/*
 * A plain record for one row of the TcpLog table, filled by Load and used by Insert.
 */
using System;

namespace Bravevia.Tcp
{
    public class LogData
    {
        public int ID { get; set; }
        public DateTime CreateTime { get; set; }
        public string Flag { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
    }
}
