/*
 * Wraps one motion-control axis as a bindable row for the encoder tuning view. Its captions join
 * resource strings with the axis name, and its check-limit and per-pulse properties write straight
 * through to the Axis and set its Save flag. An optional command and its caption are fixed at
 * construction, while the calculate command is built lazily from the axis and the encoder type.
 * The owner calls UpdateChanged after the axis limit flag may have changed, and LanguageChanged
 * after the UI language changes, because those properties raise no change notification on their
 * own.
 */
using GalaSoft.MvvmLight;
using ICSharpCode.Core;
using System.ComponentModel;
using System.Windows.Input;
using Bravevia.Phoenix.MotionControl.Core;

namespace NcTune.Encoder {
    public class AllAxesData : ObservableObject, INotifyPropertyChanged {
        public string PerPulseShow {
            get { return string.Format("{0} {1}", ResourceService.GetString("NcTune.Encoder.PerPulseShow"),CurAxis.Name); }
        }


        public Axis CurAxis { get; private set; }

        public string CurIsCheckAxisName {
            // The resource string serves as the format pattern, so the axis name fills its {0}
            // placeholder.
            get { return string.Format(ResourceService.GetString("NcTune.Encoder.CheckLimitAxes"), CurAxis.Name); }
        }

        public string ShowTitle {
            get { return string.Format("{0} {1}", ResourceService.GetString("NcTune.Encoder.Calculate"), CurAxis.Name); }
        }

        public EncoderType Type { get; set; }
        private ICommand calulateDoing;

        public ICommand CalulateDoing {
            get {
                // Built on first read with the Type current at that moment; a later change to Type
                // does not reach a command that already exists.
                if (calulateDoing == null) {
                    calulateDoing = new CalulateCommand(CurAxis,Type);
                }
                return calulateDoing;
            }
            private set { calulateDoing = value; }
        }

        private ICommand command;
        private string showCommandTitle = "";

        public string ShowCommandTitle {
            get { return showCommandTitle; }
            private set { showCommandTitle = value; }
        }
        public AllAxesData(Axis axes, EncoderType type, ICommand command = null, string showCommand = "") {
            CurAxis = axes;
            Type = type;
            // Without a command, Command stays null and ShowCommandTitle stays empty, even if a
            // caption is passed.
            if(command!=null)
            {
                Command = command;
                showCommandTitle = showCommand;
            }
        }
        public ICommand Command {
            get { return command; }
            private set { command = value; }
        }
        public bool IsCheckLimit {
            get { return CurAxis.IsCheckLimit; }
            set {
                // Returning on an unchanged value keeps the axis from being marked for saving when
                // nothing changed.
                if (CurAxis.IsCheckLimit == value)
                    return;
                CurAxis.IsCheckLimit = value;
                CurAxis.Save = true;
            }
        }

        public string CurAxesPerPulse {
            // Builds a variable path from the axis index; for example, index 2 gives
            // Phoenix.G.Axes[2].PerPulse.
            get { return string.Format("Phoenix.G.Axes[{0}].PerPulse", CurAxis.Index); }
        }
        public double CurAxesPerPulseDisplay {
            get { return CurAxis.PerPulse; }
            set {
                // Unlike IsCheckLimit, this marks the axis for saving even when the value is
                // unchanged.
                CurAxis.PerPulse = value;
                CurAxis.Save = true;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        internal void UpdateChanged() {
            NotifyPropertyChanged("IsCheckLimit");
        }

        internal void LanguageChanged() {
            NotifyPropertyChanged("ShowTitle");
            NotifyPropertyChanged("PerPulseShow");
            NotifyPropertyChanged("CurIsCheckAxisName");
        }
    }
}
