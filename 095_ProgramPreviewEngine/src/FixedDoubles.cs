namespace ProgramPreviewEngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 维度轴类型
    /// </summary>
    public enum AxisType
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 3维轴
        /// </summary>
        ThreeAxis = 1,

        /// <summary>
        /// 6维轴
        /// </summary>
        SixAxis = 2,

        /// <summary>
        /// 9维轴
        /// </summary>
        NineAxis = 3,

        /// <summary>
        /// 16维轴
        /// </summary>
        SixteenAxis = 4,
    }

    /// <summary>
    /// Sequential layout with 8-byte packing keeps the field order and offsets fixed for native
    /// interop.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
    [Serializable]
    public unsafe struct FixedDoubles
    {
        /// <summary>
        /// 维度数
        /// </summary>
        public int NumofAxis;

        /// <summary>
        /// 轴类型
        /// </summary>
        public AxisType Type;

        /// <summary>
        /// Holds six values whatever NumofAxis or Type say, so larger axis types do not fit here.
        /// </summary>
        private fixed double Value[6];

        public double this[int index]
        {
            get
            {
                fixed (double* p = this.Value)
                {
                    // No bounds check: an index outside 0 to 5 reads memory beyond the struct.
                    return p[index];
                }
            }
        }
    }
}
