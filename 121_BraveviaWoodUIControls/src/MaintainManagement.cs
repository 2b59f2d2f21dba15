/*
 * Keeps a persisted list of machine maintenance items and counts, for each one, how much power-on,
 * running or cutting time it has used, in days or hours. The list is loaded once, in the
 * constructor, into a single shared instance. After that, a 2-second dispatcher timer recomputes
 * each item's used and remaining time and raises an alarm when the remaining time reaches zero.
 * Channel state events open and close run and cut sessions, and Add, Delete, Reset and Terminate
 * change the list and then save it. Initialization must run before channel events arrive, because
 * it subscribes to them. The two converters turn the timing enums into localized labels.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Data;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// 机床保养管理ViewModel
    /// </summary>
    public class MaintainManagementViewModel : ObservableObject, IDisposable
    {
        /// <summary>
        /// 保存路径中含json文件的相对路径
        /// </summary>
        private const string path = @"Maintain\Maintain.json";

        /// <summary>
        /// 保养项目定时更新的计时器
        /// </summary>
        private DispatcherTimer timer = null;

        /// <summary>
        /// 机床列表,加载机床对应通道的保养项目
        /// </summary>
        public List<Machine> Machines { get; set; } = null;

        /// <summary>
        /// 保养项目列表
        /// </summary>
        public ObservableCollection<MaintainData> DisplayItems { get; set; } = null;

        /// <summary>
        /// 选中的项目索引
        /// </summary>
        private int selectIndex = -1;

        /// <summary>
        /// 默认检查密码
        /// </summary>
        public bool IsCheckPassword { get; set; } = true;

        /// <summary>
        /// 是否显示编辑保养项目控件
        /// </summary>
        private bool isShowEdit = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MaintainManagementViewModel()
        {
            // Machines starts empty and is filled only by Initialization.
            Machines = new List<Machine>();
            DisplayItems = new ObservableCollection<MaintainData>();

            string saveP = ConfigPath.GetSavePath(path);
            string tempP = saveP.Replace(".json", "_Temp.json");
            // A temp file left by Save is tried first, because it holds the newest data. It is
            // promoted only when it exists and deserialized to a non-null list.
            DisplayItems = JsonSerialization.ReadFromJsonFile<ObservableCollection<MaintainData>>(tempP);
            if (File.Exists(tempP) && DisplayItems != null)
            {
                if (File.Exists(saveP))
                {
                    // The old save file is deleted first so that the move can take its name.
                    File.Delete(saveP);
                }
                FileInfo fileInfo = new FileInfo(tempP);
                fileInfo.MoveTo(saveP);
            }
            else
            {
                // A temp file that exists but could not be read is discarded before falling back
                // to the normal read path.
                if (File.Exists(tempP))
                {
                    File.Delete(tempP);
                }
                //通过优先级来确定读取的路径
                string readP = ConfigPath.GetReadPath(path);
                DisplayItems = JsonSerialization.ReadFromJsonFile<ObservableCollection<MaintainData>>(readP);
            }
            
            // Guarantees a non-null collection even when no file could be read, so later code
            // never has to check DisplayItems for null.
            if (DisplayItems == null)
            {
                DisplayItems = new ObservableCollection<MaintainData>();
            }

            // The DispatcherTimer raises Tick on the dispatcher thread that created it, so
            // Timer_Tick can update the bound items directly.
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 2000);//2秒
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        /// <summary>
        /// 单例实例
        /// </summary>
        public static MaintainManagementViewModel Instance
        {
            get
            {
                if (instance == null)
                    return instance = new MaintainManagementViewModel();
                else
                    return instance;
            }
        }

        /// <summary>
        /// The field initializer builds the single instance when the type is first used, so the
        /// null branch in Instance does not run in normal use.
        /// </summary>
        private static MaintainManagementViewModel instance = new MaintainManagementViewModel();

        /// <summary>
        /// 选中的项目索引
        /// </summary>
        public int SelectIndex
        {
            get => selectIndex;
            set
            {
                selectIndex = value;
                OnPropertyChanged("SelectIndex");
            }
        }

        /// <summary>
        /// 添加保养项目
        /// </summary>
        /// <param name="itemData"></param>
        public void Add(MaintainData itemData)
        {
            // A null item is ignored without raising an error.
            if (itemData == null)
            {
                return;
            }
            if (DisplayItems.Count < 1)
            {
                itemData.ItemNo = 1;
            }
            else
            {
                // The new number is one more than the highest existing number, not more than the
                // count. For example, items numbered 1, 2 and 5 give the new item number 6.
                itemData.ItemNo = DisplayItems.OrderBy(i => i.ItemNo).Last().ItemNo + 1;
            }

            // A new item starts with its whole period remaining. Timer_Tick then reduces it.
            itemData.RestTime = itemData.Period;
            DisplayItems.Add(itemData);
            SelectIndex = DisplayItems.Count - 1;

            // Starts power-on timing right away. For run and cut items, timing waits for channel
            // activity.
            RecordStartupTime(itemData);
            Save();
        }

        /// <summary>
        /// 删除保养项目
        /// </summary>
        public void Delete()
        {
            // Nothing happens when there is no selection.
            if (SelectIndex == -1)
            {
                return;
            }
            int index = SelectIndex;
            // An item with an active alarm cannot be deleted. It has to be Reset first, so that
            // its alarm state is closed under its own key.
            if (DisplayItems[index].IsAlarm)
            {
                Log.Warning(Localizer.LS("Maintain.MaintainAlarm", "当前保养项目到达保养时间报警，请先重置保养再删除该项。"), null);
                return;
            }

            DisplayItems.RemoveAt(index);

            //遍历更改项目的序号
            foreach (var data in DisplayItems)
            {
                // Numbering depends on ItemNo being 1..n in list order. For example, deleting
                // index 1 (ItemNo 2) from items 1, 2, 3, 4 leaves 1, 3, 4, and the items above 1
                // shift down to give 1, 2, 3.
                if (data.ItemNo > index)
                {
                    if (data.IsAlarm)
                    {
                        // The alarm key contains ItemNo. An active alarm is therefore closed under
                        // its old number and reopened under the new one, so the state log stays
                        // matched.
                        Log.StateOut("Information",
                                    "MaintainAlarm" + data.ItemNo.ToString(),
                                    string.Format(Localizer.LS("Maintain.ExitMaintainAlarm", "退出保养项目[{0}]到达保养时间报警。"), data.ProjectName), null);
                    }
                    data.ItemNo--;
                    if (data.IsAlarm)
                    {
                        Log.StateIn("Warning",
                                    "MaintainAlarm" + data.ItemNo.ToString(),
                                    string.Format(Localizer.LS("Maintain.ResetMaintain", "保养项目[{0}]到达保养时间，请保养并重置！"), data.ProjectName), null);
                    }
                }
            }
            //定位到选中项
            if (index == DisplayItems.Count) //删除的是最后一项
            {
                // After the last item is deleted, the selection moves to the new last item. It
                // becomes -1 when the list is now empty.
                SelectIndex = DisplayItems.Count - 1;
            }
            else //删除的非最后一项
            {
                // The same index now points to the item that followed the deleted one.
                SelectIndex = index;
            }

            Save();
        }

        /// <summary>
        /// 重置保养
        /// </summary>
        public void Reset()
        {
            // Reset needs a selected item and does nothing without one.
            if (SelectIndex == -1)
            {
                return;
            }

            int index = SelectIndex;

            if (DisplayItems[index].IsAlarm)
            {
                //退出保养报警
                Log.StateOut("Information",
                            "MaintainAlarm" + DisplayItems[index].ItemNo.ToString(),
                            string.Format(Localizer.LS("Maintain.ExitMaintainAlarm", "退出保养项目[{0}]到达保养时间报警。"), DisplayItems[index].ProjectName), null);
                // Clearing IsAlarm lets Timer_Tick count this item again.
                DisplayItems[index].IsAlarm = false;
            }

            // Records the time of the reset as the item's last maintenance time, to the minute.
            DisplayItems[index].LastTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            DisplayItems[index].RestTime = DisplayItems[index].Period;

            // Counters and session start are cleared. ON timing starts again at once; hour RUN
            // and CUT timing stay stopped until the channel runs again.
            DisplayItems[index].AccumulatedTimeSpan = TimeSpan.FromSeconds(0);
            // AccumulatedTime is cleared as well as the span, so the remaining time is correct
            // even before the next tick recomputes it.
            DisplayItems[index].AccumulatedTime = 0;

            // IsTimeByDay and StartOnTime are reset so that day timing and hour timing both start
            // a new session instead of going on from the old one.
            DisplayItems[index].IsTimeByDay = false;
            DisplayItems[index].StartOnTime = DateTime.MinValue;
            RecordStartupTime(DisplayItems[index]);
            

            Save();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            // Always writes to the temp file. The next construction moves it over the main file.
            string saveP = ConfigPath.GetSavePath(path);
            JsonSerialization.WriteToJsonFile(saveP.Replace(".json", "_Temp.json"), DisplayItems, false);
        }
        /// <summary>
        /// 计时器走动刷新界面元素
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Items that are disabled or already alarmed are skipped, so their counters stay
            // frozen until Reset clears the alarm.
            foreach (var data in DisplayItems)
            {
                //保养项目启用并且没有报警时,计算保养时间
                if (data.IsEnable && !data.IsAlarm)
                {
                    if (data.Unit == TimeUnit.Day)
                    {
                        //统计开机天数
                        if (data.TimingType == TimingType.ON)
                        {
                            DateTime now = DateTime.Now;
                            // Adds one day when the calendar date differs from the session start,
                            // then starts a new session. A gap of several days still adds only 1
                            // per tick.
                            if (data.StartOnTime != DateTime.MinValue && data.StartOnTime.Date != now.Date)
                            {
                                data.AccumulatedTime += 1;
                                data.StartOnTime = DateTime.Now;
                            }
                        }
                        //统计切削天数
                        else if (data.TimingType == TimingType.CUT)
                        {
                            // A cutting-time statistic above zero is taken to mean the channel is
                            // currently cutting.
                            double lastRunTime = TryGetObject<double>($"Phoenix.G.Ch{data.Machine.ChIndex}.Auto.Statistics.CuttingTime");

                            if (lastRunTime > 0) //正在切削
                            {
                                AccumulatedRunCutDay(data);
                            }
                        }
                        //统计运行天数
                        else if (data.TimingType == TimingType.RUN)
                        {
                            ChannelState state = TryGetObject<ChannelState>($"Phoenix.G.Ch{data.Machine.ChIndex}.State");
                            if (state == ChannelState.Running)
                            {
                                AccumulatedRunCutDay(data);
                            }
                        }
                    }
                    else if (data.Unit == TimeUnit.Hour)
                    {
                        if (data.TimingType == TimingType.ON)
                        {
                            // Hours are the stored span plus the open session, truncated. For
                            // example, a span of 3h30m and a session that started 45 min ago give
                            // 4h15m, so 4.
                            if (data.StartOnTime != DateTime.MinValue)
                                data.AccumulatedTime = (int)(data.AccumulatedTimeSpan + (DateTime.Now - data.StartOnTime)).TotalHours;
                        }
                        else if (data.TimingType == TimingType.CUT)
                        {
                            //获取已耗费的切削时间，计入保养累计时间
                            double lastRunTime = TryGetObject<double>($"Phoenix.G.Ch{data.Machine.ChIndex}.Auto.Statistics.CuttingTime");

                            // The current cutting-time statistic is read as seconds and added to
                            // the stored span.
                            data.AccumulatedTime = (int)(data.AccumulatedTimeSpan + TimeSpan.FromSeconds(lastRunTime)).TotalHours;
                        }
                        else if (data.TimingType == TimingType.RUN)
                        {
                            ChannelState state = TryGetObject<ChannelState>($"Phoenix.G.Ch{data.Machine.ChIndex}.State");
                            // The count is updated only during a running session. Between runs,
                            // the value from the last tick stays in place until OnStateChanged
                            // folds the session into the span.
                            if (state == ChannelState.Running && data.StartOnTime != DateTime.MinValue)
                                data.AccumulatedTime = (int)(data.AccumulatedTimeSpan + (DateTime.Now - data.StartOnTime)).TotalHours;
                        }
                    }

                    //计算保养剩余时间
                    data.RestTime = data.Period - data.AccumulatedTime;
                    // Remaining time is Period minus AccumulatedTime, both in the item's unit, and
                    // it is clamped at zero when the usage goes past the period.
                    if (data.RestTime < 0)
                    {
                        data.RestTime = 0;
                    }

                    //需要保养时，进行报警
                    if (data.RestTime == 0 && !data.IsAlarm)
                    {
                        //保养报警
                        Log.StateIn("Warning",
                                    "MaintainAlarm" + data.ItemNo.ToString(),
                                    string.Format(Localizer.LS("Maintain.ResetMaintain", "保养项目[{0}]到达保养时间，请保养并重置！"), data.ProjectName), null);
                        // Setting IsAlarm makes the next ticks skip this item, so the warning is
                        // raised only once per maintenance cycle.
                        data.IsAlarm = true;
                    }
                }
            }
        }

        /// <summary>
        /// 统计切削或者运行时间(天)
        /// </summary>
        /// <param name="data">保养数据MaintainData</param>
        void AccumulatedRunCutDay(MaintainData data)
        {
            // The first call while the channel is active opens a day session. Later calls keep the
            // existing start.
            if (!data.IsTimeByDay)
            {
                data.StartOnTime = DateTime.Now;
                data.IsTimeByDay = true;
            }

            DateTime now = DateTime.Now;

            // A day is counted only when activity is seen on a later date than the session start.
            // Days with no running or cutting add nothing.
            if (data.StartOnTime != DateTime.MinValue && data.StartOnTime.Date != now.Date)
            {
                data.AccumulatedTime += 1;
                data.StartOnTime = DateTime.Now;
            }
        }
        /// <summary>
        /// 记录时间开始(累计开机)
        /// </summary>
        /// <param name="data"></param>
        private void RecordStartupTime(MaintainData data)
        {
            // Only enabled, non-alarmed power-on items are started here. Run and cut hour items
            // start in OnStateChanged.
            if (data.TimingType == TimingType.ON && data.IsEnable && !data.IsAlarm)
            {
                if (data.Unit == TimeUnit.Day)
                {
                    // A day session that is already open is kept, so calling this again, for
                    // example from Initialization, does not lose the day in progress.
                    if (!data.IsTimeByDay)
                    {
                        data.StartOnTime = DateTime.Now;
                        data.IsTimeByDay = true;
                    }
                }
                else if (data.Unit == TimeUnit.Hour)
                {
                    // Hour sessions always restart from now. Earlier elapsed time has to be in
                    // AccumulatedTimeSpan already, which Terminate stores.
                    data.StartOnTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// 订阅通道状态变化，更改保养时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStateChanged(object sender, ChannelStateChangedEventArgs e)
        {
            //当通道进入运行状态，记录通道进入运行状态时间，一旦退出运行状态，按计时类型累加保养开机时间
            if (e.NewValue == ChannelState.Running)
            {
                // Opens a session only for run and cut hour items on the channel that raised the
                // event. Power-on items have their own timing.
                foreach (var data in DisplayItems)
                {
                    if (data.IsEnable && !data.IsAlarm)
                    {
                        if (data.Unit == TimeUnit.Hour && data.Machine.ChIndex == (sender as Channel).Index)
                        {
                            if (data.TimingType != TimingType.ON)
                            {
                                data.StartOnTime = DateTime.Now;
                            }
                        }
                    }
                }
            }
            else if (e.NewValue == ChannelState.Idle || e.NewValue == ChannelState.Invalid)
            {
                foreach (var data in DisplayItems)
                {
                    // Leaving RUN folds the finished session into AccumulatedTimeSpan once:
                    // StartOnTime is cleared here, and the next RUN sets it again.
                    if (data.IsEnable && (data.Unit == TimeUnit.Hour && data.Machine.ChIndex == (sender as Channel).Index)
                        && data.TimingType != TimingType.ON && data.StartOnTime != DateTime.MinValue)
                    {
                        // A cut session adds the channel's cutting-time statistic, in seconds. A
                        // run session adds the wall-clock time since the session start.
                        if (data.TimingType == TimingType.CUT)
                        {
                            double lastRunTime = TryGetObject<double>($"Phoenix.G.Ch{data.Machine.ChIndex}.Auto.Statistics.CuttingTime");

                            data.AccumulatedTimeSpan += TimeSpan.FromSeconds(lastRunTime);
                        }
                        else if (data.TimingType == TimingType.RUN)
                        {
                            data.AccumulatedTimeSpan += DateTime.Now - data.StartOnTime;
                        }
                        data.StartOnTime = DateTime.MinValue;
                    }
                }
                // Saving happens on every Idle or Invalid change, even when no item was updated.
                // Other states change nothing.
                Save();
            }
        }
        /// <summary>
        /// 获取目标属性值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <returns></returns>
        private T TryGetObject<T>(string s)
        {
            // When the lookup fails, the error is logged and default(T) is returned, which is 0
            // for double. Callers then treat the channel as not cutting. When the lookup succeeds,
            // the unboxing cast requires the stored object to be exactly of type T.
            if (Bravevia.Phoenix.Framework.Phoenix.TryGetObject(s, out object value))
            {
                return (T)value;
            }
            Log.Error($"获取寻址{s}失败！", null);
            return default(T);
        }

        /// <summary>
        /// 初始化加载机床对应的通道
        /// </summary>
        /// <param name="chCount"></param>
        /// <param name="machineNames"></param>
        public void Initialization(int chCount = 1, params string[] machineNames)
        {
            //单机台时取默认机床名称
            if (chCount == 1)
            {
                // With one channel, any names passed in are replaced by one empty name. With more
                // channels, machineNames needs at least chCount entries.
                machineNames = new string[] { "" };
            }
            for (int i = 0; i < chCount; i++)
            {
                // Machines are appended to the list. Calling this again adds duplicates and
                // subscribes to the same channels a second time.
                Machines.Add(new Machine { ChIndex = i, MachineName = machineNames[i] });
            }
            foreach (var m in Machines)
            {
                // Channels are looked up by "#Ch" plus the index. A channel that is missing gets
                // no state subscription.
                Channel channel = (Channel)Bravevia.Phoenix.Framework.Phoenix.GetObject($"#Ch{m.ChIndex}");
                if (channel != null)
                {
                    channel.StateChanged += OnStateChanged;
                }
            }
            //在Initialization 这里启动计时,用来弥补通道状态时间可能产生的差距
            foreach (var data in DisplayItems)
            {
                RecordStartupTime(data);
                // The stored image path is reduced to its file name and looked up under
                // Maintain\Image. The path is replaced only when that file exists.
                string readP = ConfigPath.GetReadPath($@"Maintain\Image\{Path.GetFileName(data.ImagePath)}");
                if (File.Exists(readP))
                {
                    data.ImagePath = readP;
                }
            }
        }
        /// <summary>
        /// 界面释放
        /// </summary>
        public void Dispose()
        {
            // Detaches the refresh handler, so Timer_Tick stops updating the items.
            timer.Tick -= Timer_Tick;
        }

        /// <summary>
        /// 程序退出保存时间
        /// </summary>
        public void Terminate()
        {
            foreach (var data in DisplayItems)
            {
                // Only hour-based power-on items have an open session to store. Other timing types
                // are stored as their sessions end or through their day counters.
                if (data.IsEnable && data.TimingType == TimingType.ON && data.Unit == TimeUnit.Hour)
                {
                    if (data.StartOnTime != DateTime.MinValue)
                    {
                        data.AccumulatedTimeSpan += DateTime.Now - data.StartOnTime;
                    }
                }
            }
            Save();
        }

        /// <summary>
        /// 是否显示编辑保养项目控件
        /// </summary>
        public bool IsShowEdit
        {
            get { return isShowEdit; }
            set
            {
                isShowEdit = value;
                OnPropertyChanged("IsShowEdit");
            }
        }
    }

    /// <summary>
    /// 计时类型转化器
    /// </summary>
    public class TimingTypeConvert : IValueConverter
    {
        /// <summary>
        /// Maps a TimingType to its localized label. Null or undefined values give an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string res = string.Empty;
            if (value == null || !Enum.IsDefined(typeof(TimingType), value))
            {
                return res;
            }
            switch (value)
            {
                case TimingType.ON:
                    res = Localizer.LS("Maintain.StartOn", "开机");
                    break;

                case TimingType.RUN:
                    res = Localizer.LS("Maintain.Running", "运行");
                    break;

                case TimingType.CUT:
                    res = Localizer.LS("Maintain.Cutting", "切削");
                    break;
            }
            return res;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is passed back unchanged, not parsed into an enum.
            return value;
        }
    }

    /// <summary>
    /// 计时单位时间转换器
    /// </summary>
    public class TimingUnitConvert : IValueConverter
    {
        /// <summary>
        /// Maps a TimeUnit to its localized label. Null or undefined values give an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string res = string.Empty;
            if (value == null || !Enum.IsDefined(typeof(TimeUnit), value))
            {
                return res;
            }
            switch (value)
            {
                case TimeUnit.Day:
                    res = Localizer.LS("Maintain.Day", "天");
                    break;

                case TimeUnit.Hour:
                    res = Localizer.LS("Maintain.Hour", "小时");

                    break;
            }
            return res;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is passed back unchanged.
            return value;
        }
    }
}
