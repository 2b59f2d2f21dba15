/*
 * Exposes one axis's stage-3 aging speed, stored in mm/min; when UnitService.UnitSystem is 1 and
 * the axis type is not 1, the getter converts it with MetricToSLU and the setter converts it back
 * before storing, setting Save and raising a change notice.
 */
using System;

namespace Bravevia.Wood.UI.Controls.MachineAging {
    using Bravevia.Phoenix.Framework;

    partial class AxesData : ObservableObject {
        public double Stage3Speed {
            get {
                if (UnitService.UnitSystem == 1 && (int)Phoenix.G.Axes[Index].Type != 1) {
                    // Rounding to 4 decimals means reading back may differ slightly from the value
                    // just set.
                    return Math.Round(UnitService.MetricToSLU(Phoenix.G.MachineAgingAxes[Index].Stage3Speed, "mm/min"), 4);
                } else {
                    return Phoenix.G.MachineAgingAxes[Index].Stage3Speed;
                }
            }
            set {
                if (UnitService.UnitSystem == 1 && (int)Phoenix.G.Axes[Index].Type != 1) {
                    value = UnitService.MetricFromSLU(value, "mm/min");
                }
                Phoenix.G.MachineAgingAxes[Index].Stage3Speed = value;
                Phoenix.G.MachineAgingAxes[Index].Save = true;
                OnPropertyChanged("Stage3Speed");
            }
        }
    }
}
