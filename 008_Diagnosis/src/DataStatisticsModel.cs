/*
 * Bindable statistics for the data view: fixed text fields for counts, percentages and the
 * recording time range. Three thresholds have search results that are counted on demand from the
 * matching series in FifoEntities. Setting a threshold raises change notification for both the
 * threshold and its result, so bound views recount.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System;
using Diagnosis.Model;

namespace Diagnosis
{
    /// <summary>
    /// 数据统计模型
    /// </summary>
    public class DataStatisticsModel : BaseModel
    {
        #region 成员变量 
        /// <summary>
        /// 数据总数
        /// </summary>
        public string TotalCount { get; set; } = "0";
        /// <summary>
        /// 数据记录开始时间
        /// </summary>
        public string StartTime { get; set; } = string.Empty;
        /// <summary>
        /// 数据记录结束时间
        /// </summary>
        public string EndTime { get; set; } = string.Empty;
        /// <summary>
        /// MMT数量
        /// </summary>
        public string MMTCount { get; set; } = "0";
        /// <summary>
        /// MMT比例
        /// </summary>
        public string MMTPercentage { get; set; } = "0%";
        /// <summary>
        /// MCC数量
        /// </summary>
        public string MCCCount { get; set; } = "0";
        /// <summary>
        /// MCC比例
        /// </summary>
        public string MCCPercentage { get; set; } = "0%";
        /// <summary>
        /// 电压数量
        /// </summary>
        public string PECount { get; set; } = "0";
        /// <summary>
        /// 电压比例
        /// </summary>
        public string PEPercentage { get; set; } = "0%";

        #region 阈值选择
        /// <summary>
        /// mmt阈值
        /// </summary>
        private int mmtThreshold = 8;
        /// <summary>
        /// mcc阈值
        /// </summary>
        private int mccThreshold = 5;
        /// <summary>
        /// Thresholds start at 8 for MMT and 5 for MCC and PE. MMT counts points above its
        /// threshold, while MCC and PE count points below theirs.
        /// </summary>
        private int peThreshold = 5;

        public int MMTThreshold
        {
            get
            {
                return mmtThreshold;
            }
            set
            {
                // Assigning the current value returns early, so no change events fire for it.
                if (mmtThreshold == value)
                    return;
                mmtThreshold = value;
                NotifyPropertyChanged("MMTThreshold");
                NotifyPropertyChanged("MMTSearchResult");
            }
        }
        public int MMTSearchResult
        {
            get
            {
                if (FifoEntities == null)
                    return 0;
                // Counts points strictly greater than the threshold in the series named MMT; First
                // throws when FifoEntities has no such series. Example: values 3, 9 and 12 with
                // threshold 8 give 2.
                return FifoEntities.First(o => o.Name == "MMT").YCollection.Count(o => o > MMTThreshold);
            }
        }
        public int MCCThreshold
        {
            get
            {
                return mccThreshold;
            }
            set
            {
                if (mccThreshold == value)
                    return;
                mccThreshold = value;
                NotifyPropertyChanged("MCCThreshold");
                NotifyPropertyChanged("MCCSearchResult");
            }
        }
        public int MCCSearchResult
        {
            get
            {
                if (FifoEntities == null)
                    return 0;
                // Strictly below: with threshold 5, values 3, 5 and 7 give 1, because 5 itself is
                // not counted.
                return FifoEntities.First(o => o.Name == "MCC").YCollection.Count(o => o < MCCThreshold);
            }
        }
        public int PEThreshold
        {
            get
            {
                return peThreshold;
            }
            set
            {
                if (peThreshold == value)
                    return;
                peThreshold = value;
                NotifyPropertyChanged("PEThreshold");
                NotifyPropertyChanged("PESearchResult");
            }
        }
        public int PESearchResult
        {
            get
            {
                if (FifoEntities == null)
                    return 0;
                // Same rule as MCC, applied to the series named PE.
                return FifoEntities.First(o => o.Name == "PE").YCollection.Count(o => o < PEThreshold);
            }
        }
        #endregion

        /// <summary>
        /// Results are computed on each read. Replacing this collection raises no notification
        /// here, so bound results refresh only when a threshold changes.
        /// </summary>
        public ObservableCollection<DataEntity> FifoEntities { get; set; }
        #endregion 成员变量        

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataStatisticsModel()
        {
            // Both ends of the range start at construction time, in local time with milliseconds.
            string nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            StartTime = nowTime;
            EndTime = nowTime;
        }
    }
}
