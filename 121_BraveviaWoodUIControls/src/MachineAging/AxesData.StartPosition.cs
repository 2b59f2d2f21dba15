/*
 * Exposes the machine-aging start position of the axis at Index, kept in millimetres in shared
 * global state, and converts it to and from the user's unit system when that system is imperial.
 */
using System;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls.MachineAging
{
    internal partial class AxesData : ObservableObject
    {
        #region 启动偏移值
        public double StartPosition
        {
            get
            {
                // Only imperial mode with an axis whose Type is not 1 converts; other axes return
                // the stored value as is. The setter uses the same test, so reads and writes stay
                // symmetric.
                if (UnitService.UnitSystem == UnitType.Imperial && (int)Bravevia.Phoenix.Framework.Phoenix.G.Axes[Index].Type != 1)
                {
                    return Math.Round(UnitService.MetricToSLU(Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].StartPosition, "mm"), 4);
                }
                else
                {
                    return Convert.ToDouble(Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].StartPosition);
                }
            }
            set
            {
                if (UnitService.UnitSystem == UnitType.Imperial && (int)Bravevia.Phoenix.Framework.Phoenix.G.Axes[Index].Type != 1)
                {
                    // Turns the imperial input back into millimetres, so the stored value is
                    // always in the same unit as the getter expects.
                    value = UnitService.MetricFromSLU(value, "mm");
                }
                Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].StartPosition = value;
                // Sets the Save flag only after the new value is written, then raises the change
                // notification.
                Bravevia.Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Save = true;
                OnPropertyChanged("StartPosition");
            }
        }
        #endregion
    }
}
