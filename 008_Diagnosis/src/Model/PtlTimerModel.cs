/*
 * Timer priority levels, and a flags set holding the same levels as separate bits.
 */
using System;

namespace Diagnosis.Model
{
    public enum TimerType
    {
        Critical = 1,
        Normal = 2,
        Idle = 3
    }

    [Flags]
    public enum NLevel
    {
        idle = 1,
        normal = 2,
        critical = 4
    }

    
}
