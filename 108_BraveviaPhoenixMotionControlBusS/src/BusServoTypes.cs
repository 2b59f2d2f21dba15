using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>How a drive is reached, from its slave id: 0 none configured, 128 no bus communication.</summary>
    public enum CommMode
    {
        CommInvalid,
        CommNone,
        CommBus,
        /// <summary>The MECHATROLINK-II bus (the bus of these drives).</summary>
        CommMII = CommBus,
    }

    /// <summary>Jog block sent to a drive.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct JogParam
    {
        public int Speed;
        public int Acceleration;
        public int Deceleration;
    }

    /// <summary>What a monitor slot of a drive reports.</summary>
    public enum MonitorOption
    {
        MON_INVALID = -1,
        MON_POS,
        MON_MPOS,
        MON_PERR,
        MON_APOS,
        MON_LPOS,
        MON_IPOS,
        MON_TPOS,
        MON_FSPD,
        MON_CSPD,
        MON_TSPD,
        MON_TRQ,
        MON_SEND,
        MON_FEED,
    }

    /// <summary>Tuning request of a Yaskawa drive.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct AdjParam
    {
        public int Mode;
        public int Rigidity;
    }

    /// <summary>State of a drive's automatic tuning.</summary>
    public enum AdjState
    {
        Idle,
        Adjusting,
        Succeed,
        Failed,
    }

    public enum AdjErrorCode
    {
        None,
        SlaveLost,
        Aborted,
        Failed,
    }

    /// <summary>Log callback of the drive library (flag, content, source as ANSI strings).</summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void LogHook(IntPtr flag, IntPtr content, IntPtr source);

    /// <summary>Called by the drive library when a parameter's value has been read.</summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void GetValueHook(IntPtr paramController, IntPtr param, IntPtr hookData);

    /// <summary>Parameter backup operations (one drive or all).</summary>
    public enum BackUpAction
    {
        EXPORT,
        IMPORT,
        FACTORY_RESET,
        EXPORTALL,
        IMPORTALL,
        FACTORY_RESETALL,
    }

    /// <summary>When a parameter change takes effect.</summary>
    public enum EffectType
    {
        Now,
        Restart,
        PowerFailReboot,
        Immediately = Now,
        Reboot = Restart,
    }

    /// <summary>Display types of a parameter (ParamInfo.nValueType): decimal text, 4-digit hex.</summary>
    public static class ParamValueType
    {
        public const byte STRING = 0;
        public const byte UINT = 1;
    }

    /// <summary>Base of the bindable entities.</summary>
    public class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
