using System.Diagnostics;

namespace ServoDriverRS232
{
    /// <summary>Reads a received frame (little-endian).</summary>
    public interface IBufferRead
    {
        byte ReadByte();
        short ReadInt16();
        int ReadInt32();
    }

    /// <summary>Builds a frame to send (little-endian).</summary>
    public interface IBufferWrite
    {
        void WriteByte(byte value);
        void WriteInt16(short value);
        void WriteInt32(int value);
    }

    /// <summary>An exchange with the drive: sends the request and takes the reply.</summary>
    public interface IUpdateDevice
    {
        bool Update();
    }

    /// <summary>Whether a data block property is sent, received or both.</summary>
    public enum CommuicationDirection
    {
        Send,
        Receiver,
        SendAndReceiver,
    }

    /// <summary>How a parameter is entered: a number, or one of the Inputs choices.</summary>
    public enum ParameterInputType
    {
        Number,
        Combo,
    }

    /// <summary>A controller whose drives the USB link serves.</summary>
    public class ControllerInfo
    {
    }

    public enum LogLevel
    {
        Information,
        Warning,
        Error,
    }

    /// <summary>Communication log of the drive link, written to the program's trace listeners.</summary>
    public static class LogManager
    {
        public static void WriteLog(LogLevel level, string source, string text)
        {
            Trace.WriteLine(string.Format("[{0}] {1}: {2}", level, source, text));
        }
    }
}
