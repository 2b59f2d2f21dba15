/*
 * Defines ClearAxis, whose two members, XY and All, carry the negative values -1 and -2.
 */
namespace NcTune
{
    public enum ClearAxis
    {
        XY = -1,
        All = -2,
    }
}
