namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// One axis row of the servo monitor: the latest command and feedback position, position
    /// error and load (%) read by MonitoringDiagnosisViewMode, the load limit, and the text colours
    /// that show whether capture runs.
    /// </summary>
    public class InnerDiagnosisFactorMonitor : NotifyPropertyChangedIMPL
    {
        public InnerDiagnosisFactorMonitor(string name)
        {
            Name = name;
        }

        /// <summary>
        /// A row for the axis of this index (MonitorinDiagnosisAddress[index]).
        /// </summary>
        public InnerDiagnosisFactorMonitor(int index) : this(index.ToString())
        {
        }

        public string Name { get; }

        private double currentSEND;
        public double CurrentSEND { get { return currentSEND; } set { currentSEND = value; NotifyChanged(() => CurrentSEND); } }

        private double currentFEED;
        public double CurrentFEED { get { return currentFEED; } set { currentFEED = value; NotifyChanged(() => CurrentFEED); } }

        private double currentPERR;
        public double CurrentPERR { get { return currentPERR; } set { currentPERR = value; NotifyChanged(() => CurrentPERR); } }

        private double currentTRQ;
        public double CurrentTRQ { get { return currentTRQ; } set { currentTRQ = value; NotifyChanged(() => CurrentTRQ); } }

        private int maxTRQ;
        public int MaxTRQ { get { return maxTRQ; } set { maxTRQ = value; NotifyChanged(() => MaxTRQ); } }

        private string monitorFEEDFGColor = "Gray";
        public string MonitorFEEDFGColor { get { return monitorFEEDFGColor; } set { monitorFEEDFGColor = value; NotifyChanged(() => MonitorFEEDFGColor); } }

        private string monitorOtherFGColor = "Gray";
        public string MonitorOtherFGColor { get { return monitorOtherFGColor; } set { monitorOtherFGColor = value; NotifyChanged(() => MonitorOtherFGColor); } }

        /// <summary>
        /// Clears the values read so far (capture stopped).
        /// </summary>
        public void ResetBuffer()
        {
            CurrentSEND = 0;
            CurrentFEED = 0;
            CurrentPERR = 0;
            CurrentTRQ = 0;
        }
    }
}
