/*
 * Exposes one machine-aging axis's settings for binding by reading and writing the shared global
 * axis entry selected by Index, and raises change notifications when values change.
 */
using System;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls.MachineAging
{
    partial class AxesData : ObservableObject
    {       
        public int ChangeMoveDirectionDelay
        { 
            get => Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].ChangeMoveDirectionDelay; 
            // Flags the global entry for saving after writing it, then notifies bindings.
            set { Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].ChangeMoveDirectionDelay = value; Phoenix.Framework.Phoenix.G.MachineAgingAxes[Index].Save = true; OnPropertyChanged("ChangeMoveDirectionDelay"); }
        }


        /// <summary>
        /// The index must fit MachineAgingAxes, because every accessor indexes with it.
        /// </summary>
        public AxesData(int index)
        {
            Index = index;
        }

        /// <summary>
        /// Re-notifies the three current-count properties so bindings read them again.
        /// </summary>
        public void RaiseCurrentTimesChanged()
        {
            OnPropertyChanged("Stage1CurrentCounts");
            OnPropertyChanged("Stage2CurrentCounts");
            OnPropertyChanged("Stage3CurrentCounts");
        }
    }
}
