/*
 * Wraps one servo drive parameter for WPF binding. Its name, unit, range and effect come from a
 * ServoParamInfo, and its value is read and written through the ServoParam collection by parameter
 * ID. Writing ValStr stores the new value and starts a 10 ms DispatcherTimer whose Tag holds the
 * previous value. Each tick re-reads the collection until the value differs from the Tag and is
 * not "--", then logs the change and raises PropertyChanged for ValStr. Reading "--" also starts
 * the timer, so the row refreshes when a real value arrives. ApplyCheck parses and range-checks
 * user input before assigning ValStr.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.BusServo;
using Bravevia.Phoenix.LogService;
using NcTune;
using ICSharpCode.Core;
using System.Windows.Threading;

namespace NcTune.BusAdjust
{
    /// <summary>
    /// 驱动器参数信息包装类
    /// </summary>
    public class DriverParameterInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// 参数ID
        /// </summary>
        private int id;
        /// <summary>
        /// 轴索引
        /// </summary>
        private int index;

        /// <summary>
        /// 伺服参数信息缓存对象
        /// </summary>
        private ServoParamInfo param;
        /// <summary>
        /// 伺服参数列表对象
        /// </summary>
        private ServoParam paramlist;
        /// <summary>
        /// 通道对象
        /// </summary>
        private Channel channel;

        /// <summary>
        /// 参数发生变化监视定时器
        /// </summary>
        private DispatcherTimer updateValueStrTimer;
        /// <summary>
        /// 参数发生变化监视定时器监视次数限制值
        /// </summary>
        private const int updateLimit = 150;
        /// <summary>
        /// 参数发生变化监视定时器监视次数
        /// </summary>
        private int updateCount;

        /// <summary>
        /// 是否被修改
        /// </summary>
        private bool isModify;
        /// <summary>
        /// 旧值
        /// </summary>
        private string oldValue = string.Empty;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="param">伺服参数</param>
        /// <param name="paramlist">伺服参数集合</param>
        /// <param name="channel">通道</param>
        public DriverParameterInfo(ServoParamInfo param, ServoParam paramlist, Channel channel)
        {
            this.paramlist = paramlist;
            this.param = param;
            this.id = param.ID;
            this.channel = channel;
            // DataBind priority runs the ticks at the same dispatcher priority as binding updates,
            // so the refresh does not run ahead of them.
            updateValueStrTimer = new DispatcherTimer(DispatcherPriority.DataBind);
            // Polls every 10 ms until it sees a change or reaches the tick limit.
            updateValueStrTimer.Interval = new TimeSpan(0, 0, 0, 0, 10);
            updateValueStrTimer.Tick += UpdateValueStrTimer_Tick;
        }

        /// <summary>
        /// 更新定时器计时方法
        /// </summary>
        /// <param name="sender">更新定时器</param>
        /// <param name="e">事件参数</param>
        void UpdateValueStrTimer_Tick(object sender, EventArgs e)
        {
            // The count is compared before it is incremented, so the timer gives up on the 152nd
            // tick (151 > 150). At the nominal interval that is roughly 1.5 seconds, and the
            // counter is reset for the next start.
            if (updateCount++ > updateLimit)
            {
                updateValueStrTimer.Stop();
                updateCount = 0;
                return;
            }

            // The Tag holds the value from before the change. While the collection still returns
            // that value or "--", the timer keeps waiting.
            string val = paramlist[id];
            if (val == updateValueStrTimer.Tag.ToString() || val == "--")
            {
                return;
            }

            // A change is logged only when both the old and new values are real. A move from "--"
            // to a value, as on first load, refreshes the display without a log entry.
            if (updateValueStrTimer.Tag.ToString() != "--" && val != "--")
            {
                // index is 0 unless the four-argument constructor set it, so the log names axis 0
                // of the channel in that case.
                Bravevia.Phoenix.LogService.Log.Inner(String.Format(ResourceService.GetString("NcTune.BusAdjust.ValueChangeMsg"), channel.Axes[index].Name, Name, IDStr, updateValueStrTimer.Tag.ToString(), paramlist[id]));
            }
            
            // Makes bound views re-read ValStr, which now returns the new value.
            OnPropertyChanged("ValStr");

            // Stops after the first detected change, so each start reports at most one update.
            updateValueStrTimer.Stop();
            updateCount = 0;
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="param">伺服参数</param>
        /// <param name="paramlist">伺服参数集合</param>
        /// <param name="channel">通道</param>
        /// <param name="index">轴索引</param>
        public DriverParameterInfo(ServoParamInfo param, ServoParam paramlist,Channel channel, int index)
            : this(param, paramlist, channel)
        {
            // Set after the chained constructor, which leaves index at its default of 0.
            this.index = index;
        }

        /// <summary>
        /// 参数ID
        /// </summary>
        public string IDStr
        {
            get { return param.IDStr; }
        }

        /// <summary>
        /// 参数名称
        /// </summary>
        public string Name
        {
            get { return param.Name; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return param.Unit; }
        }

        /// <summary>
        /// 参数的字符串值
        /// </summary>
        public string ValStr
        {
            get
            {
                var val =  paramlist[id];
                // A running timer is left alone, so a pending write's Tag, the old value, is not
                // overwritten by "--".
                if (val == "--" && !updateValueStrTimer.IsEnabled)
                {
                    updateValueStrTimer.Tag = "--";
                    updateValueStrTimer.Start();
                }
                return val;
            }
            set
            {
                // Values can only be written while the channel is Idle or Stopping. Otherwise a
                // warning is logged and the new value is dropped without raising any change.
                if (channel.State != ChannelState.Idle && channel.State != ChannelState.Stopping)
                {
                    Log.Warning(ResourceService.GetString("NcTune.BusAdjust.CanNotOperation"));
                    return;
                }

                // Assigning the current value does nothing and does not mark the row as modified.
                if (value == paramlist[id])               
                {
                    return;
                }

                // The previous value is captured before the write so that the timer can tell when
                // the collection reports something different.
                oldValue = paramlist[id];
                IsModify = true;
                paramlist[id] = value;
                // If the timer is already running, it keeps its earlier Tag and its tick count
                // continues rather than restarting.
                if (!updateValueStrTimer.IsEnabled)
                {
                    updateValueStrTimer.Tag = oldValue;
                    updateValueStrTimer.Start();
                }
            }
        }

        /// <summary>
        /// 驱动器状态中显示
        /// </summary>
        public bool Visibility
        {
            get { return param.Visibility; }
        }

        /// <summary>
        /// 生效条件
        /// </summary>
        public EffectType Effect
        {
            get { return param.Effect; }
        }

        /// <summary>
        /// 生效条件字符串
        /// </summary>
        public string EffectStr
        {
            get
            {
                // Any effect type other than these three yields an empty string.
                switch (Effect)
                {
                    case EffectType.Immediately: return ResourceService.GetString("NcTune.BusAdjust.WIE");
                    case EffectType.Reboot:
                        return ResourceService.GetString("NcTune.BusAdjust.Reboot");
                    case EffectType.PowerFailReboot: return ResourceService.GetString("NcTune.BusAdjust.PowerFailReboot");
                    default: return String.Empty;
                }
            }
        }

        /// <summary>
        /// 取值范围
        /// </summary>
        public string Range
        {
            get { return param.RangeStr; }
        }

        /// <summary>
        /// 是否修改
        /// </summary>
        public bool IsModify
        {
            get
            {
                return this.isModify;
            }
            set
            {
                // Raises the notification even when the value does not change.
                this.isModify = value;
                OnPropertyChanged("IsModify");
            }
        }

        /// <summary>
        /// 值应用校验方法
        /// </summary>
        /// <param name="value">值</param>
        /// <param name="msg">校验提示信息</param>
        /// <returns></returns>
        public bool ApplyCheck(object value, ref string msg)
        {
            // On every failure path except the catch, msg receives a localized reason and false is
            // returned.
            if (value == null)
            {
                msg = ResourceService.GetString("NcTune.BusAdjust.CanNotNull");
                return false;
            }

            try
            {
                int i = 0;
                // Only whole numbers pass. For example, "12.5" or "abc" fails with the WrongType
                // message.
                if (!Int32.TryParse(value.ToString(), out i))
                {
                    msg = ResourceService.GetString("NcTune.BusAdjust.WrongType");
                    return false;
                }

                // Both bounds are inclusive. With Min 0 and Max 100, an input of 150 fails, and
                // the message is formatted with 0 and 100.
                if (i < param.Min || i > param.Max)
                {
                    msg = String.Format(ResourceService.GetString("NcTune.BusAdjust.ParameterRange"), this.param.Min, this.param.Max);
                    return false;
                }

                // Returns true even when the ValStr setter silently skips the write because the
                // channel is busy or the value is unchanged.
                ValStr = i.ToString();
            }
            catch(Exception)
            {
                // An exception returns false and leaves msg unchanged.
                return false;
            }
            return true;
        }

        #region INotifyPropertyChanged 成员

        /// <summary>
        /// 属性变更通知事件对象
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 属性变更方法
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
