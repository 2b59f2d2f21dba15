/*
 * Keeps a record's size and times for totals, giving the area scaled down by a million and the run
 * time in seconds, which is 0 when either time is DateTime.MinValue.
 */
using System;

namespace ProcessStatistic
{
    public class ProcessParaData
    {
        public double Length { get; set; }
        public double Width { get; set; }
        public double Area
        {
            get { return this.Length * this.Width / 1000000; }
        }

        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public double ProcessTimeConsuming
        {
            get { return EndTime==DateTime.MinValue||StartTime==DateTime.MinValue ? 0 : (EndTime - StartTime).TotalSeconds; }
        }
    }
}
