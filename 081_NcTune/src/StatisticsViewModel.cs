/*
 * Presents a channel's Auto statistics as read-only properties grouped under one category for
 * property-grid display. StatisticsInfo holds the Statistics object of one channel's Auto motion
 * and reads it on each property get, so every read shows current values. Lengths are rounded, and
 * converted from millimetres when UnitService.UnitSystem is 1. Array values are formatted as
 * bracketed lists. StatisticsViewModel keeps one StatisticsInfo per channel and points Source at
 * the one for the current channel.
 */
using System.Collections.Generic;
using ICSharpCode.Core;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.MotionControl.Core;
using GalaSoft.MvvmLight;
using Bravevia.Phoenix.Framework;
using System;
using Bravevia.Phoenix.LogService;
using System.ComponentModel;

namespace NcTune
{
    public class StatisticsInfo
    {
        /// <summary>
        /// Taken once in the constructor. StatisticsInfo raises no change events itself, so a
        /// display sees new values only when it reads the properties again.
        /// </summary>
        private Statistics statistics;
        private Channel channel;

        public StatisticsInfo(Channel channel)
        {
            this.channel = channel;
            // Uses the channel's "Auto" motion and keeps its Statistics object for all later
            // reads.
            Auto auto = channel["Auto"] as Auto;
            statistics = auto.Statistics;
        }
        #region Time

        /// <summary>
        /// 是否可以统计
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CanStatistics")]
        [ReadOnly(true)]
        public bool CanStatistics
        {
            get
            {
                return statistics.CanStatistics;
            }
        }
        /// <summary>
        /// 程序已处理的代码行
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CompletedCount")]
        [ReadOnly(true)]
        public int CompletedCount
        {
            get
            {
                return statistics.CompletedCount;
            }
        }
        /// <summary>
        /// 当前代码行
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CurrentLineNo")]
        [ReadOnly(true)]
        public int CurrentLineNo
        {
            get
            {
                // The statistics value is cast to int for display.
                return (int)statistics.CurrentLineNo;
            }
        }
        /// <summary>
        /// 总切削长度
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CuttingLength")]
        [ReadOnly(true)]
        public double CuttingLength
        {
            get
            {                ///切削长度单位为mm
                // The stored length is in millimetres and is shown with 3 decimals. When
                // UnitSystem is 1, it is converted with MetricToSLU and shown with 4 decimals. For
                // example, 12.34567 mm is shown as 12.346 in the default case.
                var place = 3;
                double cuttingLength = statistics.CuttingLength;

                if (UnitService.UnitSystem == 1)
                {
                    place += 1;
                    cuttingLength = UnitService.MetricToSLU(cuttingLength, "mm");
                }

                // The G00, G01, G02 and G03 length getters below follow this same
                // round-and-convert pattern.
                return Math.Round(cuttingLength, place);
            }
        }
        /// <summary>
        /// 切削长度的最大值
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CuttingMax")]
        [ReadOnly(true)]
        public object CuttingMax
        {
            get
            {
                // CuttingMax, CuttingMin and CuttingScope are returned as formatted strings rather
                // than raw arrays. A value that is not an array becomes an empty string.
                return ArrayToString(statistics.CuttingMax);
            }
        }
        /// <summary>
        /// 切削长度的最小值
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CuttingMin")]
        [ReadOnly(true)]
        public object CuttingMin
        {
            get
            {
                return ArrayToString(statistics.CuttingMin);
            }
        }
        /// <summary>
        /// 切削长度的范围
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CuttingScope")]
        [ReadOnly(true)]
        public object CuttingScope
        {
            get
            {
                return ArrayToString(statistics.CuttingScope);
            }

        }
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.CuttingTimeString")]
        [ReadOnly(true)]
        public string CuttingTimeString
        {
            get { return statistics.CuttingTimeString; }
        }
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.ElapsedTime")]
        [ReadOnly(true)]
        public string ElapsedTimeString
        {
            get { return statistics.ElapsedTimeString; }
        }
        /// <summary>
        /// 启动时间
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.StartTime")]
        [ReadOnly(true)]
        public DateTime StartTime
        {
            get
            {
                return statistics.StartTime;
            }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.EndTime")]
        [ReadOnly(true)]
        public DateTime EndTime
        {
            get
            {
                return statistics.EndTime;
            }
        }
        #endregion

        #region Statistics

        /// <summary>
        /// 快速运动路径总长度
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.G00Length")]
        [ReadOnly(true)]
        public double G00Length
        {
            get
            {
                // Same rule as CuttingLength: 3 decimals in millimetres, or conversion and 4
                // decimals when UnitSystem is 1.
                var place = 3;
                double g00Length = statistics.G00Length;

                if (UnitService.UnitSystem == 1)
                {
                    place += 1;
                    g00Length = UnitService.MetricToSLU(g00Length, "mm");
                }

                return Math.Round(g00Length, place);
            }
        }
        /// <summary>
        /// 直线插补路径总长度
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.G01Length")]
        [ReadOnly(true)]
        public double G01Length
        {
            get
            {
                var place = 3;
                double g01Length = statistics.G01Length;

                if (UnitService.UnitSystem == 1)
                {
                    place += 1;
                    g01Length = UnitService.MetricToSLU(g01Length, "mm");
                }

                return Math.Round(g01Length, place);
            }
        }
        /// <summary>
        /// 顺圆插补路径总长度
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.G02Length")]
        [ReadOnly(true)]
        public double G02Length
        {
            get
            {
                var place = 3;
                double g02Length = statistics.G02Length;

                if (UnitService.UnitSystem == 1)
                {
                    place += 1;
                    g02Length = UnitService.MetricToSLU(g02Length, "mm");
                }

                return Math.Round(g02Length, place);
            }
        }
        /// <summary>
        /// 逆圆插补路径总长度
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.G03Length")]
        [ReadOnly(true)]
        public double G03Length
        {
            get
            {
                var place = 3;
                double g03Length = statistics.G03Length;

                if (UnitService.UnitSystem == 1)
                {
                    place += 1;
                    g03Length = UnitService.MetricToSLU(g03Length, "mm");
                }

                return Math.Round(g03Length, place);
            }
        }
        /// <summary>
        /// 是否开始统计，用于程序里面
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.IsInNcCoding")]
        [ReadOnly(true)]
        public bool IsInNcCoding
        {
            get
            {
                return statistics.IsInNcCoding;
            }
        }
        /// <summary>
        /// 各轴的最大值
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.MotionMax")]
        [ReadOnly(true)]
        public object MotionMax
        {
            get
            {
                // MotionMax, MotionMin and MotionScope use the same array-to-string formatting.
                return ArrayToString(statistics.MotionMax);
            }
        }
        /// <summary>
        /// 各轴的最小值
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.MotionMin")]
        [ReadOnly(true)]
        public object MotionMin
        {
            get
            {
                return ArrayToString(statistics.MotionMin);
            }
        }
        /// <summary>
        /// 各轴的范围
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.MotionScope")]
        [ReadOnly(true)]
        public object MotionScope
        {
            get
            {
                return ArrayToString(statistics.MotionScope);
            }
        }
        /// <summary>
        /// 统计名称
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.Name")]
        [ReadOnly(true)]
        public string Name
        {
            get
            {
                return statistics.Name;
            }
        }
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.Percent")]
        [ReadOnly(true)]
        public int Percent
        {
            get { return statistics.Percent; }
        }
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.ProcessTimeString")]
        [ReadOnly(true)]
        public string ProcessTimeString
        {
            get { return statistics.ProcessTimeString; }
        }
        /// <summary>
        /// 剩余时间
        /// </summary>
        [Category(@"AddIns.Pad.Statistics")]
        [DisplayName("AddIns.Statistics.RemainingTime")]
        [ReadOnly(true)]
        public string RemainingTimeString
        {
            get
            {
                return statistics.RemainingTimeString;
            }
        }

        /// <summary>
        /// Turns an array into a bracketed, comma-separated list, with each element shown to three
        /// decimals. An element whose text does not parse as a double leaves an empty slot. For
        /// example, {1, 2.5, null} becomes "[1.000, 2.500, ]" and an empty array gives "[]".
        /// </summary>
        private string ArrayToString(object obj)
        {
            Array array;
            // Returns an empty string for null and for any value that is not an Array.
            if (obj == null || (array = obj as Array) == null)
            {
                return string.Empty;
            }
            var str = "[";
            for (int i = 0; i < array.Length; i++)
            {
                // The separator is written before the element check, so an element that cannot be
                // parsed still keeps its position between commas.
                if (i != 0) str += ", ";
                var o = array.GetValue(i);
                double d;
                // Each element goes through ToString and Double.TryParse, which accepts any
                // element type whose text reads as a number.
                if (o != null && Double.TryParse(o.ToString(), out d))
                {
                    str += d.ToString("F3");
                }
            }
            str += "]";
            return str;
        }
        #endregion

    }

    /// <summary>
    /// 统计面板数据
    /// </summary>
    public class StatisticsViewModel : ViewModelBase
    {
        /// <summary>
        /// Caches one StatisticsInfo per channel, so returning to a channel reuses the wrapper
        /// built earlier.
        /// </summary>
        private Dictionary<Channel,StatisticsInfo> statisticsInfoCollection;

        /// <summary>
        /// An auto-property that raises nothing by itself. The channel handler raises "Source"
        /// after it assigns a new value.
        /// </summary>
        public object Source { get; set; }

        public StatisticsViewModel()
        {
            this.statisticsInfoCollection = new Dictionary<Channel, StatisticsInfo>();
            // With no current channel the channel change handler builds the info later.
            if (ChannelManager.CurrentChannel != null)
            {
                // The initial Source is set inside the constructor, before the view assigns the
                // DataContext, so no change notification is needed here.
                var info = new StatisticsInfo(ChannelManager.CurrentChannel);
                this.statisticsInfoCollection.Add(ChannelManager.CurrentChannel, info);
                Source = info;
            }
            ChannelManager.CurrentChannelChanged += ChannelManager_ChannelChangedEventHandler;
        }

        /// <summary>
        /// Switches Source to the StatisticsInfo for e.NewChannel, creating and caching it on the
        /// first visit.
        /// </summary>
        private void ChannelManager_ChannelChangedEventHandler(object o, ChannelChangedEventArgs e)
        {
            Channel channel = e.NewChannel;
            if (statisticsInfoCollection.ContainsKey(channel))
            {
                Source = statisticsInfoCollection[channel];
            }else
            {
                StatisticsInfo statistics = new StatisticsInfo(channel);
                statisticsInfoCollection.Add(channel, statistics);
                Source = statistics;
            }
            // Needed because Source has no notifying setter. Without this, the pad would keep
            // showing the previous channel.
            RaisePropertyChanged("Source");
        }
    }
}
