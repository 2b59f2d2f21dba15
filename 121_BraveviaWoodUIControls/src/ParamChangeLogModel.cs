/*
 * A grid row that LogSqlService fills from one log entry; the strings default to empty so unset
 * columns show blank.
 */
using System;

namespace Bravevia.Wood.UI.Controls
{
    public class ParamChangeLogModel
    {
        public string ChangeTime
        {         
            // DateTime.MinValue marks a time that could not be parsed, and it displays as an empty
            // string.
            get { return Time == DateTime.MinValue ? string.Empty : Time.ToString("yyyy-MM-dd HH:mm:ss"); }
        }

        public DateTime Time { get; set; }

        public string Type { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Attr Node pathname
        /// </summary>
        public string GPath { get; set; } = string.Empty;

        /// <summary>
        /// Attr Node description
        /// </summary>
        public string Desc { get; set; } = string.Empty;

        public string Before { get; set; } = string.Empty;
        public string After { get; set; } = string.Empty;
    }
}
