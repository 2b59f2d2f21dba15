/*
 * Holds an optional datum-cancel command and builds its localized caption for display. The caption
 * is built from the resource strings on every read, so LanguageChanged only has to raise a
 * notification for bindings to pick up the new language.
 */
using GalaSoft.MvvmLight;
using ICSharpCode.Core;
using System.ComponentModel;
using System.Windows.Input;

namespace NcTune.Encoder
{
    public class AllAxesDatum : ObservableObject, INotifyPropertyChanged
    {
        private ICommand command;
        private string showCommandTitle = "";

        public string ShowCommandTitle
        {
            get
            {
                // The literal All selects a single caption for the cancel-everything entry. Any
                // other value is appended to the cancel prefix; for example, X gives the
                // CancelDatum text followed by a space and X.
                if (showCommandTitle == "All")
                    return ResourceService.GetString("NcTune.Encoder.CancelDatumAll");

                return string.Format("{0} {1}",
                    ResourceService.GetString("NcTune.Encoder.CancelDatum"),
                    showCommandTitle);
            }
            private set { showCommandTitle = value; }
        }

        public AllAxesDatum(ICommand command = null, string showCommand = "")
        {
            if (command != null)
            {
                Command = command;
                showCommandTitle = showCommand;
            }
        }
        public ICommand Command
        {
            get { return command; }
            private set { command = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this,new PropertyChangedEventArgs(propertyName));
            }
        }

        internal void LanguageChanged()
        {
            NotifyPropertyChanged("ShowCommandTitle");
        }
    }
}
