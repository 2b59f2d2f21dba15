/*
 * Exposes one axis's stage-2 aging speed as a bindable property, reading and writing the shared
 * per-axis record chosen by Index and converting between the stored metric value and imperial
 * display units where they apply.
 */
using System;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls.MachineAging
{
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;

    internal partial class AxesData: ObservableObject
    {
        public double Stage2Speed
        {
            get 
            {
                // Converts via mm/min only under imperial units and for axis types other than 1;
                // shown values are rounded to 4 places.
                if (UnitService.UnitSystem == UnitType.Imperial &&
                    (int)Phoenix.G.Axes[Index].Type!=1)
                        return Math.Round(UnitService.MetricToSLU(
                        Phoenix.G.MachineAgingAxes[Index].Stage2Speed, "mm/min"), 4);
                
                else
                    return Phoenix.G.MachineAgingAxes[Index].Stage2Speed; 
            }
            set 
            {
                // This is the same test as the getter, so an imperial entry is turned back into
                // mm/min before it is stored.
                if (UnitService.UnitSystem == UnitType.Imperial &&
                    (int)Phoenix.G.Axes[Index].Type != 1)
                    value = UnitService.MetricFromSLU(value, "mm/min");
                Phoenix.G.MachineAgingAxes[Index].Stage2Speed = value;
                Phoenix.G.MachineAgingAxes[Index].Save = true;
                // This is raised after storing, so listeners that reread the getter get the new
                // value converted back.
                OnPropertyChanged("Stage2Speed"); 
            }
        }
    }
}
