using System.Runtime.InteropServices;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// Head of an entry of the NC up-buffer (Auto.NcCmdDispatch's code): its code (NcCode) and
    /// whether the entry is a motion step (an NcStep).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NcPart
    {
        public int Code;
        public bool IsStep;
    }

    /// <summary>
    /// A motion step of the NC up-buffer as MultiBlowExtend reads it: the travel of each axis in
    /// this step, and whether it is an interpolated (Gxx) or a rapid (G00) move.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct NcStep
    {
        public NcPart Part;
        public bool IsGxx;
        public bool IsG00;
        public fixed double nxStepLength[16];
    }
}
