/*
 * Exposes an axis's stage-one aging speed as a bindable property that converts between the stored
 * mm/min value and display units on read and write.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;                     
using System;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls.MachineAging
{
    partial class AxesData : ObservableObject
    {
        public double Stage1Speed {
            get
            {
                // Converts only when the unit system is 1 and the axis type is not 1; otherwise
                // the stored value passes through.
                if ((int)UnitService.UnitSystem == 1 && (int)Bravevia.Phoenix.Framework.Phoenix.G.Axes[Index].Type != 1)
                {
                    // Rounded to four decimals, so a read-back can differ slightly from the stored
                    // value.
                    return Math.Round(UnitService.MetricToSLU(Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Stage1Speed, "mm/min"), 4);
                }
                else
                {
                    return Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Stage1Speed;
                }
            }
            set
            {
                if ((int)UnitService.UnitSystem == 1 && (int)Bravevia.Phoenix.Framework.Phoenix.G.Axes[Index].Type != 1)
                {
                    // Same test as the getter, so stored values stay in mm/min.
                    value = UnitService.MetricFromSLU(value, "mm/min");
                }
                Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Stage1Speed = value;

                // Flags the entry as changed once the new value is written.
                Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Save = true;
                OnPropertyChanged("Stage1Speed");
            }
        }
    }
}
