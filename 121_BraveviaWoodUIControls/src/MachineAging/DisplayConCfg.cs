/*
 * Exposes the machine aging mode and per-axis aging rows to a view through one lazily created
 * shared instance. On creation it adds an AxesData row for each axis index that has a machine
 * aging axis, sets Load on that axis and subscribes to its AgingDataChanged event. The handler
 * forwards each change to the matching enabled row. Dispose sets Save on those axes, unsubscribes
 * and clears the instance, so the next Instance access rebuilds and reloads everything.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Timers;
using System.Windows;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Wood.UI.Controls.MachineAging
{
    using Phoenix = Bravevia.Phoenix.Framework.Phoenix;

    class DisplayConCfg : IDisposable
    {
        private static DisplayConCfg instance;

        /// <summary>
        /// True only while the shared mode is Time; setting false leaves the mode unchanged, so
        /// only selecting a mode switches it, as paired radio buttons need.
        /// </summary>
        public bool TimeModeChecked
        {
            get
            {
                if (Phoenix.G.MachineAging.AgingMode == AgingMode.Time)
                {
                    return true;
                }
                else
                    return false;
            }
            set
            {
                if (value)
                {
                    Phoenix.G.MachineAging.AgingMode = AgingMode.Time;
                }
            }
        }
        public bool CountsModeChecked
        {
            get
            {
                if (Phoenix.G.MachineAging.AgingMode == AgingMode.Counts)
                {
                    return true;
                }
                else
                    return false;
            }
            set
            {
                if (value)
                {
                    Phoenix.G.MachineAging.AgingMode = AgingMode.Counts;
                }
            }
        }
        /// <summary>
        /// Created on first access and again after Dispose has cleared the field.
        /// </summary>
        public static DisplayConCfg Instance
        {
            get 
            { 
                if (instance == null) 
                {
                    instance = new DisplayConCfg();
                }
                return instance; 
            }
        }
                                
        public ObservableCollection<AxesData> AgingDataSource { get; set; } = new ObservableCollection<AxesData>();

        private DisplayConCfg()
        {
            // Uses the Ch0 axis count as the index range for MachineAgingAxes; axes without an
            // aging entry get no row.
            for (int i = 0; i < Phoenix.G.Ch0.Axes.Length; i++)
            {
                if (Phoenix.G.MachineAgingAxes[i] != null)
                {
                    AxesData item = new AxesData(i);
                    this.AgingDataSource.Add(item);

                    MachineAgingAxis machineAgingAxis = Phoenix.G.MachineAgingAxes[i] as MachineAgingAxis;
                    machineAgingAxis.Load = true;
                    machineAgingAxis.AgingDataChanged += AgingDataChanged;
                }
            }
        }

        /// <summary>
        /// The index is the axis index stored in AxesData.Index; changes for unlisted or disabled
        /// axes are ignored.
        /// </summary>
        private void AgingDataChanged(int index)
        {
            AxesData item = AgingDataSource.FirstOrDefault(m => m.Index == index);
            if (item != null && item.IsEnabled)
            {
                item.RaiseCurrentTimesChanged();
            }
        }
        #region Dispose
        public void Dispose()
        {
            // Only axes that got a row in the constructor are saved and unsubscribed, the same set
            // that was subscribed.
            foreach(AxesData item in this.AgingDataSource)
            {
                MachineAgingAxis machineAgingAxis = Phoenix.G.MachineAgingAxes[item.Index] as MachineAgingAxis;
                machineAgingAxis.Save = true;
                machineAgingAxis.AgingDataChanged -= AgingDataChanged;
            }
            instance = null;
        }
        #endregion
    }
}
