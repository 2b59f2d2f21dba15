/*
 * Exposes the stage 1 and stage 2 counts of the MachineAgingAxes entry at Index as bindable
 * properties that read and write that shared entry directly.
 */
using Bravevia;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Wood.UI.Controls.MachineAging
{
    internal partial class AxesData : ObservableObject
    {
        public int Stage1Counts
        {
            get => Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Stage1Counts;
            set
            {
                Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Stage1Counts = value;
                // Every write sets Save on the shared entry, even when the value is unchanged,
                // before change notification is raised.
                Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Save = true;
                OnPropertyChanged(nameof(Stage1Counts));
            }
        }

        public int Stage2Counts
        {
            // Follows the same pass-through pattern as Stage1Counts.
            get => Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Stage2Counts;
            set
            {
                Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Stage2Counts = value;
                Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Save = true;
                OnPropertyChanged(nameof(Stage2Counts));
            }
        }
    }
}
