using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.Core
{
    /// <summary>How a member stands across the two core generations (see VersionInfo).</summary>
    internal enum Scope
    {
        /// <summary>Only in the Reg-RT core (V6).</summary>
        New,
        /// <summary>The same in both.</summary>
        Reusable,
        /// <summary>In both, each generation doing it its own way.</summary>
        MultiMode,
        /// <summary>Only in the old native core (V5).</summary>
        Removed
    }

    /// <summary>
    /// Generation of the motion-control core: V6 (Reg-RT) runs in the opened motion-control device
    /// (Bravevia.MotionControl.Device with its RTCNC); without one, the core is the native MCC library of V5.
    /// </summary>
    internal static class VersionInfo
    {
        public static bool IsV6
        {
            get { return Bravevia.MotionControl.Device.Instance?.RTCNC != null; }
        }

        public static bool IsV5
        {
            get { return !IsV6; }
        }
    }

    /// <summary>Marks a parameter the controller's RTPLC can reach by its port address (ProxyPort.Address).</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    internal class RTPLCCompatibleAttribute : Attribute
    {
    }

    /// <summary>
    /// A value of the motion-control core reached through its proxy: getter, setter (null: read-only) and the
    /// address under which the controller keeps it (empty when it has none); the indexed form binds an axis index.
    /// </summary>
    internal class ProxyPort<T>
    {
        private readonly Func<T> getter;
        private readonly Action<T> setter;
        private readonly Func<string> address;

        public ProxyPort(Func<T> get_func, Action<T> set_acts, Func<string> getAddress)
        {
            getter = get_func;
            setter = set_acts;
            address = getAddress;
        }

        public ProxyPort(Func<int, T> get_func, Action<int, T> set_acts, Func<int, string> getAddress, int index)
            : this(get_func == null ? null : (Func<T>)(() => get_func(index)),
                  set_acts == null ? null : (Action<T>)(v => set_acts(index, v)),
                  getAddress == null ? null : (Func<string>)(() => getAddress(index)))
        {
        }

        public string Address
        {
            get { return address == null ? string.Empty : address(); }
        }

        public bool HasAddress
        {
            get { return !string.IsNullOrEmpty(Address); }
        }

        public T Value
        {
            get { return getter == null ? default(T) : getter(); }
            set
            {
                if (setter == null)
                    throw new InvalidOperationException("read-only port");
                setter(value);
            }
        }
    }

    /// <summary>A member the running core generation does not have.</summary>
    public class VersionRemovedException : NotSupportedException
    {
        public VersionRemovedException(string member)
            : base(member + " is not supported by this motion-control core version")
        {
        }
    }

    public class HomeChangedEventArges : EventArgs
    {
        public int Index { get; set; }
        public bool Value { get; set; }
    }

    public enum RotaryType
    {
        Line,
        Rotary
    }

    /// <summary>One record of the Reg-RT core's raw feedback FIFO: its cycle, then the feedback of each axis
    /// (the first here, 8 bytes for each further one).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RawFeedbackCmd
    {
        public long Cycle;
        public double Feedback;
    }

    /// <summary>A command after decoration, as the native core hands it to the post adjusters (only passed on by pointer).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct PX_NCCMD
    {
    }
}
