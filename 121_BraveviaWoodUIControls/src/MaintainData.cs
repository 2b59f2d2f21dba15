/*
 * Describes one maintenance item as stored and shown, including its period and unit, remaining
 * time, last maintenance time, timing type, machine and accumulated timing. Only ItemNo, RestTime
 * and LastTime raise PropertyChanged; the other properties change without notifying bound views. A
 * new item starts with a 20-day period, a remaining time of 20, and its creation moment as the
 * last time. IsAlarm is left out of Json.NET serialization.
 */
using System;

namespace Bravevia.Wood.UI.Controls
{
    public class MaintainData: ObservableObject
    {
        public int ItemNo
        {
            get
            {
                return itemNo;
            }
            set
            {
                // The value is stored and PropertyChanged is raised even when it is unchanged.
                itemNo = value;
                this.OnPropertyChanged("ItemNo");
            }
        }
        /// <summary>
        /// 保养项目
        /// </summary>
        public string ProjectName { get; set; } = string.Empty;
        /// <summary>
        /// 保养周期
        /// </summary>
        public int Period { get; set; } = 20;
        /// <summary>
        /// Starts equal to the default Period, so a new item begins with a full period; changing
        /// Period does not update it.
        /// </summary>
        private int restTime = 20;
        /// <summary>
        /// 周期时间单位
        /// </summary> 
        public TimeUnit Unit { get; set; } = TimeUnit.Day;

        /// <summary>
        /// 剩余保养时间
        /// </summary>
        public int RestTime
        {
            get
            {
                return restTime;
            }
            set
            {
                restTime = value;
                this.OnPropertyChanged("RestTime");
            }
        }

        /// <summary>
        /// 最近保养时间
        /// </summary>
        private string lastTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        /// <summary>
        /// Holds text, not a DateTime; the default uses the "yyyy-MM-dd HH:mm" format captured at
        /// construction.
        /// </summary>
        public string LastTime
        {
            get
            {
                return lastTime;
            }
            set
            {
                lastTime = value;
                this.OnPropertyChanged("LastTime");
            }
        }

        /// <summary>
        /// 保养说明
        /// </summary>
        public string Notes { get; set; } = string.Empty;

        /// <summary>
        /// 保养时间的判断指标（ON OFF）
        /// </summary>
        public TimingType TimingType { get; set; } = TimingType.ON;
        /// <summary>
        /// 保养设备（多机床显示，编辑）
        /// </summary>
        public Machine Machine { get; set; } = new Machine();

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnable { get; set; } = true;
        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImagePath { get; set; } = string.Empty;
        /// <summary>
        /// 是否预警
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsAlarm { get; set; } = false;


        /// <summary>
        /// 累积时间
        /// </summary>
        public TimeSpan AccumulatedTimeSpan { get; set; } = TimeSpan.FromSeconds(0);
        /// <summary>
        /// 累积时间（秒）
        /// </summary>
        public int AccumulatedTime { get; set; } = 0;
        /// <summary>
        /// 最后一次on状态记录时间
        /// </summary>
        public DateTime StartOnTime { get; set; } = DateTime.MinValue;
        /// <summary>
        /// 是否按日计时
        /// </summary>
        public bool IsTimeByDay = false;

        /// <summary>
        /// Backing field for ItemNo, starting at 0.
        /// </summary>
        private int itemNo = 0;
    }
}
