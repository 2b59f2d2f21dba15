using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using Bravevia.Phoenix.MotionControl.BusServo;
using Bravevia.Phoenix.MotionControl.Channel;

namespace NcTune.BusAdjust
{
    /// <summary>
    /// The drive parameter pad of one bus axis: the bus axes, the parameter rows of the selected axis's drive and the
    /// refresh / import / export commands. Tag is set while an import or export runs (the view shows its progress).
    /// </summary>
    public class DriverParameterViewModel : ViewModelBase
    {
        private readonly ServoManager servos;
        private readonly Channels channels;
        private BusAxisEntity selectedBusAxis;

        public DriverParameterViewModel(ServoManager servos, Channels channels)
        {
            this.servos = servos;
            this.channels = channels;
            BusAxes = new List<BusAxisEntity>();
            Parameters = new ObservableCollection<DriverParameterInfo>();
            foreach (object temp in servos)
                if (temp is ServoServices servo && servo.Comm.IsBusAxisEnabled())
                    BusAxes.Add(new BusAxisEntity(servo.Axis.Index, servo.Axis.Name));
            Refresh = new RefreshCommand(this, servos);
            Import = new ImportCommand(this, servos, channels);
            Export = new ExporttCommand(this, servos, channels);
            SelectedBusAxis = BusAxes.FirstOrDefault();
        }

        public List<BusAxisEntity> BusAxes { get; private set; }

        public ObservableCollection<DriverParameterInfo> Parameters { get; private set; }

        public BusAxisEntity SelectedBusAxis
        {
            get { return selectedBusAxis; }
            set
            {
                selectedBusAxis = value;
                Parameters.Clear();
                if (value != null)
                {
                    ServoServices servo = servos[value.Index];
                    Channel channel = GetChannel(servo, channels);
                    foreach (ServoParamInfo param in servo.Param.Params)
                        Parameters.Add(new DriverParameterInfo(param, servo.Param, channel, value.Index));
                }
                RaisePropertyChanged("SelectedBusAxis");
            }
        }

        public bool Tag { get; set; }

        public ICommand Refresh { get; private set; }
        public ICommand Import { get; private set; }
        public ICommand Export { get; private set; }

        /// <summary>The channel that holds the servo's axis, or null.</summary>
        internal Channel GetChannel(ServoServices servo, Channels channels)
        {
            for (int i = 0; i < channels.Count; i++)
                if (channels[i].Axes.Any(a => a.Index == servo.Axis.Index))
                    return channels[i];
            return null;
        }
    }
}
