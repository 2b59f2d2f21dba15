/*
 * Holds the settings for a connection that binds two axes by index, with a PGFDR value per axis,
 * an advance time, a mode and a channel.
 */
using System;
namespace Bravevia.MotionControl
{
    public struct NanoMicroConnectionConfig
    {
        public NanoMicroConnectionConfig(uint axis0PGFDR, uint axis1PGFDR, ushort advanceTime, byte axisIndex0, byte axisIndex1, byte mode, byte channel)
        {
            Axis0PGFDR = axis0PGFDR;
            Axis1PGFDR = axis1PGFDR;
            AdvanceTime = advanceTime;
            AxisIndex0 = axisIndex0;
            AxisIndex1 = axisIndex1;
            Mode = mode;
            Channel = channel;
        }

        public uint Axis0PGFDR;
        public uint Axis1PGFDR;
        public UInt16 AdvanceTime;
        public byte AxisIndex0;
        public byte AxisIndex1;
        public byte Mode;
        public byte Channel;
    }

    /// <summary>
    /// Pairs a configuration with a flag recording whether the operation on it succeeded.
    /// </summary>
    class NanoMicroConnectionConfigPara
    {
        public NanoMicroConnectionConfig Config { get; set; }

        public bool Result { get; set; }//操作成功失败
    }
}
