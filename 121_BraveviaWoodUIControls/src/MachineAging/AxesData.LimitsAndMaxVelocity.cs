/*
 * Exposes the limits and a velocity ceiling of the axis at Index, reading each value from the
 * global Phoenix.G tables on every get, so nothing is cached.
 */
using System;
using System.Linq;
using System.Windows; 
using System.Windows.Threading; 
using Bravevia.Phoenix.Framework;

namespace Bravevia.Wood.UI.Controls.MachineAging
{
    partial class AxesData:ObservableObject
    {
        public double UpperLimit {
            get {
                return Bravevia.Phoenix.Framework.Phoenix.G.Axes[Index].UpperLimit; 
            }
        }


        public double MaxVelocity {
            get { 
                // Both speeds are multiplied by 60 and rounded to three decimals, and the smaller
                // one is returned; for example, 100 and 90 become 6000 and 5400, giving 5400.
                double speedLimit= Math.Round((double)Bravevia.Phoenix.Framework.Phoenix.G.Axes[Index].MaxVelocity * 60,3);
                double lookAheadVelocity = Math.Round((double)Bravevia.Phoenix.Framework.Phoenix.G.Pmts.Axis_Ch0.AxisG00Speed[Index] * 60,3);
                return Math.Min(speedLimit, lookAheadVelocity);
            }
        }

        public double LowerLimit {
            get {
                return Bravevia.Phoenix.Framework.Phoenix.G.Axes[Index].LowerLimit;
            }
        }
    }
}
