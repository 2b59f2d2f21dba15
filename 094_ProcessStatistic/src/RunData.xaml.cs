/*
 * Keeps per-day run statistics for one motion channel in a data-bound model. Initialize finds the
 * channel's Auto object and starts a one-minute timer. Each tick adds time to power-on and to the
 * bucket for the current channel state, and resets all figures when the date changes. Finished
 * real runs are counted from task-end events, and Dispose unhooks both handlers and saves the
 * model.
 */
using System;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;
using Bravevia.Phoenix.Framework;

namespace ProcessStatistic
{
    /// <summary>
    /// RunData.xaml 的交互逻辑
    /// </summary>
    public partial class RunData : UserControl
    {
        private Auto auto;
        private Channel ch;
        private Timer timer = new Timer(60000) { AutoReset = true };
        private RunDateModel runDateModel;
        /// <summary>
        /// Added on each one-minute tick, so sixty ticks add 1.02 to a running total.
        /// </summary>
        const double TIMEADD = 0.017;
        public RunData(Channel ch = null)
        {
            InitializeComponent();

            this.ch = ch;
        }

        public void Initialize()
        {
            if (ch != null)
            {
                auto = ch["Auto"] as Auto;
            }
            else
            {
                auto = Phoenix.GetObject("#Ch0.Auto") as Auto;
            }
            // Without an Auto object nothing is created or subscribed, and the model stays null.
            if (auto == null) return;
            // When no channel was passed in, use the channel that owns the globally found Auto
            // object.
            ch = ch ?? auto.OwnerChannel;

            // The key includes the channel index, for example RunDate0 for channel 0.
            runDateModel = new RunDateModel("RunDate" + ch.Index);
            this.DataContext = runDateModel;
            auto.TaskEnded += Auto_TaskEnded;
            timer.Elapsed += Timer_Elapsed;
            timer.Enabled = true;

            // An immediate tick applies any date reset at once and counts the first minute without
            // waiting for the timer.
            Timer_Elapsed(null, null);
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            //到了新的日期时进行重置
            if(runDateModel.CurDate != DateTime.Now.ToString("yyy-MM-dd"))
            {
                runDateModel.CurDate = DateTime.Now.ToString("yyy-MM-dd");
                runDateModel.ResetData();
            }

            runDateModel.PowerDuration += TIMEADD;//上电时间   
            // Other states add only power-on time.
            switch (ch.State)
            {
                case ChannelState.Idle:
                    runDateModel.IdleDuration += TIMEADD;//待机时间
                    break;
                case ChannelState.Running:
                    runDateModel.ProcesDuration += TIMEADD;//加工时间
                    break;
                case ChannelState.Paused:
                    runDateModel.PauseDuration += TIMEADD;//暂停时间
                    break;
                case ChannelState.Estopped:
                    runDateModel.EStopDuration += TIMEADD;//急停时间
                    break;
            }
        }

        private void Auto_TaskEnded(bool isSimu)//正常完成一次自动运行
        {
            if (isSimu) return;
            // Simulation runs return above; a real run counts only if it stopped normally.
            runDateModel.ComplateDuration += auto.IsStoppedNormal ? 1 : 0;
        }

        public void Dispose()
        {
            if (auto != null)
            {
                auto.TaskEnded -= Auto_TaskEnded;
                timer.Elapsed -= Timer_Elapsed;
                timer.Close();
            }
            if (runDateModel != null)
            {
                runDateModel.Save();
            }
        }
    }
}
