/*
 * Backs a dialog that picks the start and end program lines for a partial automatic run on the
 * current channel. The view model binds StartLine, EndLine and TotalLine, and fills them from the
 * Auto task info when it is built and again after each analysis. Confirm checks the range and
 * writes it back into the task info. It then calls a Lua start function and closes the dialog only
 * if that call reports success.
 */
using GalaSoft.MvvmLight;
using ICSharpCode.Core;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;


namespace NcTune.MotionControl
{
    class ChoseOperationViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private Channel channel;
        private Auto auto;
        private uint startLine;
        private uint endLine;
        /// <summary>
        /// This is a copy for display only, because Confirm reads the line count again from Auto.
        /// </summary>
        private uint totalLine;

        public ChoseOperationViewModel()
        {
            channel = ChannelManager.CurrentChannel;
            // Construction fails with an exception when the current channel has no Auto motion.
            auto = ChannelManager.CurrentChannel["Auto"] as Auto;
            if (auto == null) { throw new System.NullReferenceException("Phoenix.G.Auto 为nil"); }
            // After each analysis, the fields are refreshed from the task info and the new line
            // count.
            auto.Analysised += PreAnalysisedHandler;
        }

        void PreAnalysisedHandler(object sender, System.EventArgs e)
        {
            Initialize();
        }

        public uint StartLine 
        { 
            get { return startLine; }
            set 
            {
                startLine = value; 
                NotifyPropertyChanged("StartLine");
            }
        }

        public uint EndLine
        { 
            get { return endLine; }
            set
            {
                endLine = value;
                NotifyPropertyChanged("EndLine");
            }
        }

        public uint TotalLine
        { 
            get { return totalLine; }
            set
            {
                totalLine = value;
                NotifyPropertyChanged("TotalLine");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public void Confirm(ChoseOperationDialog dialog)
        {
            uint totalLine = auto.TotalLineCount;
            if (channel.State != ChannelState.Idle)
            {
                Log.Warning(ResourceService.GetString("NcTune.MotionControl.HistoryFile.NonIdle"));
                return;
            }

            // Lines are unsigned, so the lower check rejects only 0, and the valid range is 1 to
            // totalLine.
            if (StartLine <= 0 || StartLine > totalLine)
            {
                Log.Warning(string.Format(ResourceService.GetString("NcTune.MotionControl.ChoseOperation.StartValue"), totalLine));
                return;
            }

            if (EndLine <= 0 || EndLine > totalLine)
            {
                Log.Warning(string.Format(ResourceService.GetString("NcTune.MotionControl.ChoseOperation.EndValue"), totalLine));
                return;
            }

            // For example, StartLine 10 with EndLine 5 passes both range checks but is rejected
            // here.
            if (StartLine > EndLine)
            {
                Log.Warning(ResourceService.GetString("NcTune.MotionControl.ChoseOperation.StartLessEnd"));
                return;
            }

            {
                // The range is stored in the task info before the Lua call, which receives only
                // the channel index.
                var info = auto.TaskInfo;
                info.From = StartLine;
                info.To = EndLine;
                // The first value returned by the Lua function is cast to bool, and that value
                // decides whether the run started.
                var started = (bool)Runtime.Instance.MainLua.CallFunction("Target.AdvAuto.ChoseOperationStart",new object[] { channel.Index})[0];
                if (started)
                {
                    // On failure the dialog stays open so the range can be changed.
                    System.Windows.Window.GetWindow(dialog).Close();
                }
            }
        }

        public void Reset()
        {
            StartLine = 1;
            EndLine = auto.TotalLineCount;
        }

        public void Initialize()
        {
            StartLine = auto.TaskInfo.From;
            EndLine = auto.TaskInfo.To;
            TotalLine = auto.TotalLineCount;
        }
    }
}
