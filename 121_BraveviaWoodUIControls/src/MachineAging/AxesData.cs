/*
 * Wraps one machine-aging axis for binding: Index selects its entry in both global tables, which
 * hold the enabled flag and name.
 */
namespace Bravevia.Wood.UI.Controls.MachineAging
{
    using Bravevia.Phoenix.Framework;
    using System;

    internal partial class AxesData : ObservableObject
    {
        public bool IsEnabled
        {
            get
            {
                return Phoenix.G.MachineAgingAxes[Index].IsEnabled;
            }
            set
            {
                Phoenix.G.MachineAgingAxes[Index].IsEnabled = value;
                // Flags the entry for saving on every set, even if the value is unchanged.
                Phoenix.G.MachineAgingAxes[Index].Save = true;
                OnPropertyChanged("IsEnabled");
            }
        }

        public int Index { get; set; }

        public string Name
        {
            get
            {
                return Phoenix.G.Axes[Index].Name;
            }
        }

        public string FullName { get; set; }
    }
}
