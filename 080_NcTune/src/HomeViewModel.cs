using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;

namespace NcTune
{
    /// <summary>The home (reference return) view of a channel: its axes and the command that homes the channel.</summary>
    public class HomeViewModel : ViewModelBase
    {
        public HomeViewModel(Channel channel)
        {
            Channel = channel;
            HomeCommand = new RelayCommand(() => ModeManager.ToHome(Channel), () => Channel != null);
        }

        public Channel Channel { get; private set; }

        public Axis[] Axes
        {
            get { return Channel == null ? new Axis[0] : Channel.Axes; }
        }

        public ICommand HomeCommand { get; private set; }
    }
}
