/*
 * Holds one source axis's entry in a redistribution map: its source index, its destination axes
 * and an on/off switch whose changes are sent to native code. The native group number for the
 * switch is this entry's position in the owner's DistributeMap, not SrcIndex.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Diagnostics;
using System.Runtime.Remoting.Lifetime;

namespace Distribute
{
    public class AxesRedist
    {
        Distribute Owner;
        private bool _switch = true;
        public bool Switch {
            get
            {
                return _switch;
            }
            set
            {
                // Native code is called only on a real change, so setting the same value again
                // does nothing.
                if (_switch != value)
                {
                    _switch = value;
                    NativeMethods.SetSwitchSingle(value, Owner.DistributeMap.IndexOf(this));
                }
            }
        }

        public int SrcIndex { get; private set; }
        public List<int> DestAxes { get; private set; }


        /// <summary>
        /// Switch starts true and DestAxes starts empty; Distribute.Initialization fills it.
        /// </summary>
        public AxesRedist(int srcindex, Distribute owner) {
            SrcIndex = srcindex;
            DestAxes = new List<int>();
            Owner = owner;
        }
    }
}
