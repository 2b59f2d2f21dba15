/*
 * Keeps a timed machine aging run. Setting Enabled to true subscribes AgingTiming to the
 * application's major timer and StateChanged to every channel, then resets the run clock. Each
 * tick refreshes completedTime from the run start. In Time mode, each tick also advances the stage
 * once cumulative stage hours are passed, and ends the run after the total. Each finished or
 * stopped stage is passed through UpdateEvent, which Initialize connects to the history store
 * after loading persisted parameters. A channel that turns Idle or Estopped clears Enabled, which
 * removes the handlers and reports the stage in progress.
 */
using System;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.ParseEngine;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Wood.UI.Controls.MachineAging.HistoryPage;
using MOL = Bravevia.Phoenix.MotionControl.Channel;

namespace Bravevia.Wood.UI.Controls.MachineAging
{
    /// <summary>
    /// Machine aging run in up to three timed stages
    /// </summary>
    internal class MachineAging : IDisposable, ISerializableObject
    {
        /// <summary>
        /// Only the name is set here; persisted parameters arrive when Initialize assigns Load.
        /// </summary>
        public MachineAging(string name = "MachineAging")
        {
            this.Name = name;
        }

        /// <summary>
        /// Absolute time or period of time 
        /// </summary>
        [Param("Control")]
        public AgingMode AgingMode { get; set; }

        #region Fields
        /// <summary>
        /// Taken by StateChanged so that state callbacks from several channels switch Enabled off
        /// one at a time.
        /// </summary>
        readonly object stateLocker = new object(); // designed for thread

        private bool enabled;

        private double stage1Time = 1.0;
        private double stage2Time = 1.0;
        private double stage3Time = 1.0;

        /// <summary>
        /// Numbered from 1. StartAging resets it to 1, and only AgingTiming advances it, to at most
        /// 3.
        /// </summary>
        private int currentStage = 1;
        #endregion

        #region Properties
        [Param("Control")]
        public bool UIIsEnable { get; set; } = true;
        /// <summary>
        /// Start or stop runs only on an actual change, so repeated false assignments (several
        /// channels going idle) stop aging once. StartAging or StopAging runs before enabled is
        /// updated, and UIIsEnable is kept as the opposite of Enabled.
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                if (value != this.enabled)
                {
                    if (value)
                    {
                        StartAging();
                    }
                    else
                    {
                        StopAging();
                    }
                    this.UIIsEnable = !value;
                    this.enabled = value;
                }
            }
        }

        /// <summary>
        /// Aging time of first stage
        /// </summary>
        [Param("Control")]
        [Attr("Unit", "h")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{ L = 0, GE = 99999}")]
        public double Stage1Time
        {
            get { return this.stage1Time; }
            set
            {
                if (value != this.stage1Time)
                {
                    this.stage1Time = value;
                }
            }
        }

        /// <summary>
        /// Aging time of second stage
        /// </summary>
        [Param("Control")]
        [Attr("Unit", "h")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{ L = 0, GE = 99999}")]
        public double Stage2Time
        {
            get { return this.stage2Time; }
            set
            {
                if (value != this.stage2Time)
                {
                    this.stage2Time = value;
                }
            }
        }


        /// <summary>
        /// Aging time of third stage
        /// </summary>
        [Param("Control")]
        [Attr("Unit", "h")]
        [Attr("Format", "%f3")]
        [Attr("Check", "{ L = 0, GE = 99999}")]
        public double Stage3Time
        {
            get { return this.stage3Time; }
            set
            {
                if (value != this.stage3Time)
                {
                    this.stage3Time = value;
                }
            }
        }


        /// <summary>
        /// Current aging stage
        /// </summary>
        public int CurrentStage { get => this.currentStage; private set => this.currentStage = value; }


        /// <summary>
        /// Stage1 is enable or not
        /// </summary>

        private bool isStage1Enabled = true;
        [Param("Control")]
        public bool IsStage1Enabled
        {
            get { return this.isStage1Enabled; }
            set
            {
                if (value != this.isStage1Enabled)
                {
                    this.isStage1Enabled = value;
                }
            }
        }

        /// <summary>
        /// Stage2 is enable or not
        /// </summary>
        private bool isStage2Enabled = true;
        [Param("Control")]
        public bool IsStage2Enabled
        {
            get { return this.isStage2Enabled; }
            set
            {
                if (value != this.isStage2Enabled)
                {
                    this.isStage2Enabled = value;
                }
            }
        }

        /// <summary>
        ///  Stage3 is enable or not
        /// </summary>
        private bool isStage3Enabled = true;
        [Param("Control")]
        public bool IsStage3Enabled
        {
            get { return this.isStage3Enabled; }
            set
            {
                if (value != this.isStage3Enabled)
                {
                    this.isStage3Enabled = value;
                }
            }
        }


        /// <summary>
        /// Time of aging completed
        /// </summary>
        public string CompletedTimeString
        {
            get
            {
                // Splits whole seconds into hours, minutes and seconds. For example, 3725 gives 1
                // h, (3725 - 3600) / 60 = 2 min and 125 - 120 = 5 s, shown as "01:02:05". Hours of
                // 100 or more print with more than two digits.
                if (this.completedTime <= 0)
                {
                    return "00:00:00";
                }

                int hour = this.completedTime / 3600;
                int minute = (this.completedTime - 3600 * hour) / 60;
                int second = this.completedTime - 3600 * hour - 60 * minute;

                return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
            }
        }

        public string Name { get; private set; }

        /// <summary>
        /// Write-only trigger. Assigning true deserializes the stored data for this object into it;
        /// assigning false does nothing.
        /// </summary>
        public virtual bool Load
        {
            set
            {
                if (value)
                {
                    SerializationContext con = SerializationContext.GetContext(this);
                    con.Deserialize(PresistenceService.Load(this));
                }
            }
        }

        /// <summary>
        /// Write-only trigger. Assigning true serializes this object and hands the result to
        /// PresistenceService; assigning false does nothing.
        /// </summary>
        public virtual bool Save
        {
            set
            {
                if (value)
                {
                    SerializationContext con = SerializationContext.GetContext(this);
                    PresistenceService.Save(this, con.Serialize());
                }
            }
        }



        /// <summary>
        /// completedTime holds whole seconds since agingStartTime as of the last tick.
        /// stageStartTime and endTime bound the stage that SaveStageData reports next.
        /// </summary>
        int completedTime;
        DateTime stageStartTime;
        DateTime agingStartTime;
        DateTime endTime;

        /// <summary>
        /// Raised for each finished or stopped stage with its start and end time, its stage number
        /// and the mode.
        /// </summary>
        public delegate void HistoryParamHandler(DateTime startTime, DateTime endTime, int stage, AgingMode mode);
        public event HistoryParamHandler UpdateEvent;
        #endregion

        #region Methods
        /// <summary>
        /// Called only from the Enabled setter on a false-to-true change, so each run adds one
        /// timer handler and one handler per channel.
        /// </summary>
        void StartAging()
        {
            Phoenix.LogService.Log.Information(Localizer.LS("MachineAging.StartAging", "开始老化"), null);

            Phoenix.Framework.Runtime.Instance.Application.MajorTimer.Tick += AgingTiming;
            for (int i = 0; i < Phoenix.Framework.Phoenix.G.Channels.Count; i++)
            {
                MOL.Channel ch = Phoenix.Framework.Phoenix.G.Channels[i] as MOL.Channel;
                ch.StateChanged += StateChanged;
            }

            // All three times start equal, so a stop before the first tick reports a stage of zero
            // length.
            stageStartTime = DateTime.Now;
            this.agingStartTime = stageStartTime;
            this.endTime = stageStartTime;

            this.completedTime = 0;
            this.currentStage = 1;
        }

        /// <summary>
        /// Removes the handlers StartAging added, then reports the stage in progress up to the
        /// endTime of the last tick.
        /// </summary>
        void StopAging()
        {
            Phoenix.LogService.Log.Information(Localizer.LS("MachineAging.StopAging", "停止老化"), null);

            Phoenix.Framework.Runtime.Instance.Application.MajorTimer.Tick -= AgingTiming;

            for (int i = 0; i < Phoenix.Framework.Phoenix.G.Channels.Count; i++)
            {
                MOL.Channel ch = Phoenix.Framework.Phoenix.G.Channels[i] as MOL.Channel;
                ch.StateChanged -= StateChanged;
            }

            SaveStageData(this.currentStage);
        }


        /// <summary>
        /// In Time mode, stage limits are cumulative hours converted to seconds. With every stage
        /// at 1.0 h, stage 2 begins once completedTime exceeds 3600, stage 3 once it exceeds 7200,
        /// and aging stops when it reaches 10800. In any other mode nothing here changes the stage,
        /// and the run lasts until Enabled is cleared.
        /// </summary>
        void AgingTiming(object sender, EventArgs e)
        {
            if (this.AgingMode == AgingMode.Time)//周期老化
            {
                // These checks see completedTime from the previous tick, because it is refreshed
                // at the end of this method.
                if (this.completedTime > this.stage1Time * 3600 && this.currentStage == 1)
                {
                    this.currentStage = 2;
                    Phoenix.LogService.Log.Information(string.Format(Localizer.LS("MachineAging.StageChange", "切换至第{0}阶段"), this.currentStage), null);
                    SaveStageData(1);
                }

                // Can fire in the same tick as the stage 1 switch, so a stage 2 time of 0 records
                // a zero-length stage 2.
                if (this.completedTime > this.stage1Time * 3600 + this.Stage2Time * 3600 && this.currentStage == 2)
                {
                    this.currentStage = 3;
                    Phoenix.LogService.Log.Information(string.Format(Localizer.LS("MachineAging.StageChange", "切换至第{0}阶段"), this.currentStage), null);
                    SaveStageData(2);
                }

                // Returning skips the refresh below, so the last stage reported by StopAging ends
                // at the previous tick's endTime.
                if (this.Stage1Time * 3600 + this.Stage2Time * 3600 + this.Stage3Time * 3600 <= this.completedTime)
                {
                    this.Enabled = false;
                    return;
                }
            }

            this.endTime = DateTime.Now;
            // Truncated to whole seconds and measured from the run start, not the stage start.
            this.completedTime = (int)(endTime - this.agingStartTime).TotalSeconds;
        }

        /// <summary>
        /// The next stage begins exactly where this one ended, so consecutive history records share
        /// their boundary times.
        /// </summary>
        void SaveStageData(int stage)
        {
            this.UpdateEvent?.Invoke(this.stageStartTime, this.endTime, stage, this.AgingMode);
            this.stageStartTime = this.endTime;
        }

        private void StateChanged(object sender, ChannelStateChangedEventArgs e)
        {
            lock (this.stateLocker)
            {
                // Idle or Estopped on any channel ends the run; other states are ignored.
                if (e.NewValue == MOL.ChannelState.Idle || e.NewValue == MOL.ChannelState.Estopped)
                {
                    this.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Loads persisted parameters before preparing the history database. Removing Insert before
        /// adding it keeps a single subscription when Initialize runs more than once, as long as
        /// GetInstance returns the same object.
        /// </summary>
        public void Initialize()
        {
            this.Load = true;

            HistoryDataTransfer.GetInstance().CreateDBAccess();
            this.UpdateEvent -= HistoryDataTransfer.GetInstance().Insert;
            this.UpdateEvent += HistoryDataTransfer.GetInstance().Insert;
        }
        #endregion

        #region IDisposable Members
        private bool disposed = false;
        /// <summary>
        /// Sets disposed on the first call; later calls change nothing.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (!this.disposed)
            {

                this.disposed = true;
            }
        }

        public void Dispose()
        {
            // 不要更改此代码。将清理代码放入上面的 Dispose(bool disposing)中。 
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
