/*
 * Plain data holder for an NC step: step-length array and flags.
 */
using Bravevia.Phoenix.MotionControl.Core;

namespace Bravevia.Wood.UI.Controls
{
    class NcStepInfo
    {
        public double[] nxStepLength;
        public bool IsGxx;
        public bool IsG00;
    }
}
