/*
 * Lists three run states with explicit values zero to two.
 */
namespace NcTune.DrillTap
{
    internal enum DebugState
    {
        Normal = 0,
        DebugRunning = 1,
        RotationRunning = 2
    }
}
