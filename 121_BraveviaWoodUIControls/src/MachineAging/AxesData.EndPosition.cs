/*
 * Exposes one machine aging axis's end position, stored in metric; when unit system 1 is active
 * and the axis type isn't 1, reads convert it out of millimetres and writes convert back.
 */
using System;
using Newtonsoft.Json;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls.MachineAging
{
    internal partial class AxesData : ObservableObject
    {
    /// <summary>
    ///  机械老化轴终点
    /// </summary>
    public double EndPosition
    {
        get
        {
            if ((int)UnitService.UnitSystem == 1 && (int)Phoenix.Framework.Phoenix.G.Axes[Index].Type != 1)
            {
                // The converted value is rounded to four decimals.
                return Math.Round(UnitService.MetricToSLU(Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].EndPosition, "mm"), 4);
            }
            else
            {
                return Convert.ToDouble(Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].EndPosition);
            }
        }
        set
        {
            if ((int)UnitService.UnitSystem == 1 && (int)Phoenix.Framework.Phoenix.G.Axes[Index].Type != 1)
            {
                // Converts back to millimetres under the getter's same condition.
                value = UnitService.MetricFromSLU(value, "mm");
            }
            Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].EndPosition = value;
            // Flags the stored entry for saving before raising change notification.
            Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Save = true;
            OnPropertyChanged("EndPosition");
            }
    }

}
}
