using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>
    /// 装饰器下发轴控命令类型 MCC(Motion Control Command)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public unsafe struct NCCMD_MCC
    {
        /* Fields */
        int Type;//MCC_TYPE_T
        /// <summary>
        /// Native-owned pointers; the struct only carries them across the boundary, and Pack = 4
        /// must match the native layout.
        /// </summary>
        public double* Displacement;
        public byte* SynOutMap;
        public byte* SynData;
    }
}
