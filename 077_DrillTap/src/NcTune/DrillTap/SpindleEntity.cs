/*
 * Holds one spindle's name with its sent and feedback pulse counts for display, and raises a
 * change notification on every set, even when the value is unchanged. RefreshPulse writes both
 * counts on each idle tick of the active channel.
 */
using GalaSoft.MvvmLight;

namespace NcTune.DrillTap
{
    public class SpindleEntity : ViewModelBase
    {
        private string name = "";
        private long sendPulse;
        private long feedPulse;
        public string Name
        {
            set
            {
                name = value;
                RaisePropertyChanged(() => Name);
            }
            get
            {
                return name;
            }
        }

        public long SendPulse
        {
            set
            {
                sendPulse = value;
                RaisePropertyChanged(() => SendPulse);
            }
            get
            {
                return sendPulse;
            }
        }

        public long FeedPulse
        {
            set
            {
                feedPulse = value;
                RaisePropertyChanged(() => FeedPulse);
            }
            get
            {
                return feedPulse;
            }
        }

        /// <summary>
        /// The int counts widen to long, and assigning through the properties raises notifications
        /// during construction.
        /// </summary>
        public SpindleEntity(string name, int sendPulse, int feedPulse)
        {
            Name = name;
            SendPulse = sendPulse;
            FeedPulse = feedPulse;
        }
    }


}
