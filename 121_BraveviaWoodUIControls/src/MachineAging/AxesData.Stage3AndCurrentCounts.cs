/*
 * Exposes one axis's aging counts by reading and writing the shared Phoenix.G.MachineAgingAxes
 * entry at this.Index: the stage 3 target count can be edited, while the current counts of stages
 * 1 to 3 are only read.
 */
using System;
using Bravevia.Phoenix.Framework;
namespace Bravevia.Wood.UI.Controls.MachineAging
{
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;

    internal partial class AxesData : ObservableObject
    {
        /// <summary>
        /// 老化次数
        /// </summary>
        public int Stage3Counts
        {
            get
            {
                return Phoenix.G.MachineAgingAxes[this.Index].Stage3Counts;
            }
            set
            { 
                Phoenix.G.MachineAgingAxes[this.Index].Stage3Counts = value;
                // Sets the entry's Save flag on every assignment, even when the new value equals
                // the old one.
                Phoenix.G.MachineAgingAxes[this.Index].Save = true;
                OnPropertyChanged("Stage3Counts");
            }  
        }
        /// <summary>
        /// These current-count properties have no setter and raise no change notification here.
        /// </summary>
        public int Stage1CurrentCounts
        {
            get
            {
                return Phoenix.G.MachineAgingAxes[this.Index].Stage1CurrentCounts;
            }
        }
        public int Stage2CurrentCounts
        {
            get
            {
                return Phoenix.G.MachineAgingAxes[this.Index].Stage2CurrentCounts;
            }
        }
        public int Stage3CurrentCounts
        {
            get
            {
                return Phoenix.G.MachineAgingAxes[this.Index].Stage3CurrentCounts;
            }
        }
    }
}
