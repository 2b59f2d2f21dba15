/*
 * Holds one processing record with its size, times and counts, and derives display strings from
 * them. These are an area scaled down by a million, a price from that area, formatted start and
 * end times, the gap since the previous record ended, and the run time in three forms.
 * DateTime.MinValue marks a time as unset, and every value derived from an unset time comes out
 * empty or zero.
 */
using System;

namespace ProcessStatistic
{
    public class ProcessPara
    {
        private const string DefaultDateFormat = "yyyy-MM-dd HH:mm:ss";
        public int ID { get; set; }
        public string BarCode { get; set; } = string.Empty;       
        public string Status { get; set; } = string.Empty;  //Machined 状态
        public double Length { get; set; }
        public double Width { get; set; }
        public string Name { get; set; } = string.Empty;
        public double Thickness { get; set; }
        public string FilePath { get; set; } = string.Empty;
        public string Color { get; set; } = string.Empty;
        public string PlateType { get; set; } = string.Empty;
        public string SizeDescribe
        {
            // Joins the three dimensions with "*" in length, width, thickness order.
            get { return $"{this.Length}*{this.Width}*{this.Thickness}"; }
        }
        public double Area
        {
            // Example: a length of 2000 and a width of 1000 give an area of 2.
            get { return this.Length * this.Width / 1000000; }
        }
        public DateTime StartTime { get; set; }
        public string StartTimeStr
        {
            // An unset start shows as empty text rather than a date in year 1.
            get {  return StartTime == DateTime.MinValue ? string.Empty : StartTime.ToString(DefaultDateFormat); }
        }
        public DateTime EndTime { get; set; }
        public string EndTimeStr
        {
            get { return EndTime == DateTime.MinValue ? string.Empty : EndTime.ToString(DefaultDateFormat); }
        }
        public double UnitPrice { get; set; }
        public string Price
        {
            // Formatted to two decimals: a unit price of 50 on an area of 2 gives "100.00".
            get { return (this.UnitPrice * this.Area).ToString("#0.00"); }
        }
        public DateTime RecentEndTime { get; set; } = DateTime.MinValue;
        /// <summary>
        /// 本张和上一张工作区间
        /// </summary>
        public string Interval
        {
            // The previous record's end subtracted from this start, e.g. "00:05:30"; it is empty
            // if either time is unset.
            get { return RecentEndTime == DateTime.MinValue || StartTime==DateTime.MinValue ? string.Empty : (this.StartTime - RecentEndTime).ToString(); }
        }

        private enum ConsumingFormatType
        {
            Span,
            Seconds,
            Minutes
        }
        public string ProcessTimeConsumingStr
        {
            get { return GetFormatConsuming(ConsumingFormatType.Span); }
        }
        public string ProcessTimeSecondsConsuming
        {
            get { return GetFormatConsuming(ConsumingFormatType.Seconds); }
        }
        public string ProcessTimeMinutesConsuming
        {
            get { return GetFormatConsuming(ConsumingFormatType.Minutes); }
        }
        public TimeSpan ProcessTimeConsuming
        {
            get
            {
                // A zero span when either time is unset, so the string forms read "00:00:00", "0"
                // and "0.0".
                return EndTime == DateTime.MinValue || StartTime == DateTime.MinValue ? new TimeSpan()
                    : EndTime - StartTime;
            }
        }

        private string GetFormatConsuming(ConsumingFormatType type)
        {
            var time = ProcessTimeConsuming;
            switch (type)
            {
                case ConsumingFormatType.Span:
                    return time.ToString();
                case ConsumingFormatType.Seconds:
                    // Uses the default number format with no rounding, so 90.5 seconds gives
                    // "90.5".
                    return time.TotalSeconds.ToString();
                case ConsumingFormatType.Minutes:
                    // One decimal place: 90 seconds gives "1.5".
                    return time.TotalMinutes.ToString("F1");
                default:
                    return time.ToString();
            }
        }
        public int ProcessedCount { get; set; }
        public int TargetCount { get; set; }
        public int HoleCount { get; set; }
        public int SlotCount { get; set; }
        public int ChannelIndex { get; set; }
    }
}
