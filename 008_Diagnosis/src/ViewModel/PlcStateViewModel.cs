/*
 * Tracks PLC timer state for the critical, normal and idle timer types plus one queue description,
 * and refreshes them on a shared timer. Initialize builds the entries once and subscribes to the
 * timer itself, so callers need AttachTimer only after a detach; a second subscription would
 * update everything twice per tick.
 */
using System;
using Diagnosis.Model;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.Framework;

namespace Diagnosis.ViewModel
{
    public class PlcStateViewModel : BaseViewModel
    {
        private ObservableCollection<Model.PlcState> plcStates;
        private bool isInitialized = false;
        private ObservableCollection<QueueDescription> queueDatas;
        public ObservableCollection<Model.PlcState> PlcStates
        {
            get { return plcStates; }
        }

        public ObservableCollection<QueueDescription> QueueDatas
        {
            get { return queueDatas; }
        }

        public PlcStateViewModel()
        {
            plcStates = new ObservableCollection<Model.PlcState>();
            queueDatas = new ObservableCollection<QueueDescription>();
        }

        public void AttachTimer()
        {
            Util.GeneralTimer.Instance.Tick += Update;
        }

        public void DetachTimer()
        {
            Util.GeneralTimer.Instance.Tick -= Update;
        }

        public void Initialize()
        {
            if (isInitialized == false) 
            {
                // One entry per TimerType, added in the enum's order from Critical to Idle.
                this.plcStates.Add(new PlcState(Model.TimerType.Critical));
                this.plcStates.Add(new PlcState(Model.TimerType.Normal));
                this.plcStates.Add(new PlcState(Model.TimerType.Idle));

                this.queueDatas.Add(new QueueDescription());

                this.AttachTimer();

                this.isInitialized = true;
            }
        }

        public void Update(object sender, EventArgs e)
        {
            foreach (var v in this.plcStates)
            {
                v.Update();
            }

            foreach (var v in this.queueDatas)
            {
                v.Update();
            }
        }
    }
}
