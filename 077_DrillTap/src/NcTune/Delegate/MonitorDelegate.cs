using System;
using System.Linq;
using ControllerApp;
using Bravevia.Phoenix.MotionControl.Core;

namespace NcTune.Delegate
{
    /// <summary>
    /// The NcTune pads' access to the controller's servo monitor (ControllerApp.MonitorEx): per axis (by index) four
    /// slots whose Option is a MonitorOption code (0: not monitored); Start hands the set options to the monitor and
    /// starts it, the sampled frames come through DataDispatcher.
    /// </summary>
    public class MonitorDelegate
    {
        public MonitorDelegate()
        {
            Axes = Enumerable.Range(0, Bravevia.Phoenix.MotionControl.Core.Axes.Instance.Length).Select(i => new MonitorAxis()).ToArray();
        }

        public MonitorAxis[] Axes { get; private set; }

        public bool IsBusy
        {
            get { return MonitorEx.Instance.IsBusy; }
        }

        public event EventHandler<DataDispatcherEventArg> DataDispatcher;

        /// <summary>Clears every slot's option.</summary>
        public void Reset()
        {
            foreach (MonitorAxis axis in Axes)
                foreach (MonitorItem item in axis.Items)
                    item.Option = 0;
        }

        public ErrorCode Start()
        {
            for (int i = 0; i < Axes.Length; i++)
                for (int slot = 0; slot < Axes[i].Items.Length; slot++)
                {
                    int option = Axes[i].Items[slot].Option;
                    if (option == 0)
                        continue;
                    ErrorCode error = MonitorEx.Instance.SetOption(Bravevia.Phoenix.MotionControl.Core.Axes.Instance[i], (MonitorSlot)slot, (MonitorOption)option);
                    if (error != ErrorCode.None)
                        return error;
                }
            MonitorEx.Instance.DataDispatcher -= Forward;
            MonitorEx.Instance.DataDispatcher += Forward;
            return MonitorEx.Instance.Start();
        }

        public ErrorCode Stop()
        {
            MonitorEx.Instance.DataDispatcher -= Forward;
            return MonitorEx.Instance.Stop();
        }

        void Forward(object sender, DataDispatcherEventArg e)
        {
            DataDispatcher?.Invoke(this, e);
        }
    }

    public class MonitorAxis
    {
        public MonitorAxis()
        {
            Items = Enumerable.Range(0, 4).Select(i => new MonitorItem()).ToArray();
        }

        public MonitorItem[] Items { get; private set; }
    }

    public class MonitorItem
    {
        public int Option { get; set; }
    }
}
