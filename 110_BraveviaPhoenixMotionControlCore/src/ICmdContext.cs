/*
 * Exposes native pointers for the command issuer, the reader and the down FIFO count, plus an auto
 * flag and mapping.
 */
using System;

namespace Bravevia.Phoenix.MotionControl.Core
{
    public interface ICmdContext
    {
        IntPtr CmdIssuer { get; }

        IntPtr ReadPtr { get; }

        IntPtr GetDownFifoCountPtr { get; }
        bool IsAuto { get; set; }
        bool Map(IntPtr lua);
    }

    public interface ICodeContext
    {
        bool ReadUpNcCode(IntPtr commandOut, uint size);
    }
}
