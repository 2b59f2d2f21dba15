/*
 * Command codes and fixed-layout records for preview path segments. Line and move records carry
 * one FixedDoubles end point, while arc records add a centre, a spiral pitch and start and end
 * radii. Sequential layout with 8-byte packing fixes each record's field order and alignment in
 * memory.
 */
using System.Runtime.InteropServices;

namespace ProgramPreviewEngine
{
    public enum PreviewNcCode
    {
        Begin = 0x1000,
        End = 0x1001,
        MoveTo = 0x1004,
        LineTo = 0x1005,
        CwArcTo = 0x1006,
        CcwArcTo = 0x1007
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
    public unsafe struct NcLineTo
    {
        public int nTag;
        public int NOP;
        public FixedDoubles End;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
    public unsafe struct NcMoveTo
    {
        public int nTag;
        public int NOP;
        public FixedDoubles End;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
    public unsafe struct NcArcTo
    {
        public int nTag;
        public int NOP;
        public FixedDoubles End;
        public FixedDoubles Center;
        public double SpiralPitch;
        public double StartRadius;
        public double EndRadius;
        public bool IsEndAfterSplit;
    }
}
