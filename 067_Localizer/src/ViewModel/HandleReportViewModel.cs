/*
 * Holds three flags for deciding how a report is handled: override, merge, and whether to generate
 * a report. Each setter raises PropertyChanged so two-way bindings stay in step.
 */
using GalaSoft.MvvmLight;

namespace Localizer.ViewModel
{
    public class HandleReportViewModel : ObservableObject
    {
        private bool overrideCheck;
        public bool OverrideChecked
        {
            get
            {
                return overrideCheck;
            }
            set
            {
                overrideCheck = value;
                RaisePropertyChanged(() => OverrideChecked);
            }
        }

        private bool mergeChecked;
        public bool MergeChecked
        {
            get
            {
                return mergeChecked;
            }
            set
            {
                mergeChecked = value;
                RaisePropertyChanged(() => MergeChecked);
            }
        }

        private bool generateReportChecked;
        public bool GenerateReportChecked
        {
            get
            {
                return generateReportChecked;
            }
            set
            {
                generateReportChecked = value;
                RaisePropertyChanged(() => GenerateReportChecked);
            }
        }

        /// <summary>
        /// Merge is the default choice; the report flag keeps bool's default of false.
        /// </summary>
        public HandleReportViewModel()
        {
            MergeChecked = true;
            OverrideChecked = false;
        }
    }
}
