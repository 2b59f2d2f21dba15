using System;
using Bravevia.MotionControl;

namespace Bravevia.Phoenix.NcCore
{
    /// <summary>Controller generations and builds a member is meant for (documentation only).</summary>
    [Flags]
    public enum Scope
    {
        All = 0,
        Current = 1 << 0,
        Obsolete = 1 << 1,
        Unified = 1 << 2,
        V0 = 1 << 3,
        V1 = 1 << 4,
        V2 = 1 << 5,
        V5 = 1 << 6,
        MajorVersion = 1 << 7,
        BeforePhoenix6 = 1 << 8,
        LessThan6_0 = BeforePhoenix6,
        AfterPhoenix5 = 1 << 9,
        AfterPhoenix6 = 1 << 10,
        Phoenix6AndAbove = AfterPhoenix6,
        SixOrLater = AfterPhoenix6,
        Since600 = AfterPhoenix6,
        After601 = 1 << 11,
        Since620 = 1 << 12,
        V1_X_X_X_Last = 1 << 13,
        V2_0_0_0_Lastest = 1 << 14,
        InERverV1000 = 1 << 15,
        InERverV2000 = 1 << 16,
        ServiceV2_0 = 1 << 17,
        ClassLib = 1 << 18,
        ClassInstance = 1 << 19,
        Module = 1 << 20,
        MC = 1 << 21,
        m350 = 1 << 22,
        m360 = 1 << 23,
    }

    /// <summary>An object whose diagnostic snapshot a channel collects.</summary>
    public interface IChannelDiagnosticData<T>
    {
        T GetDiagnosticData();
    }

    /// <summary>Kinds of motion a channel runs.</summary>
    public enum MotionType
    {
        Auto,
        Jog,
        Increase,
        Handwheel,
        Track,
    }

    /// <summary>Marks the controller generations a member belongs to.</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public class VersionScopeAttribute : Attribute
    {
        public VersionScopeAttribute(Scope scope = Scope.All)
        {
            Scope = scope;
        }

        public Scope Scope { get; }
    }

    /// <summary>
    /// The controller the NC core runs on: V6 when a motion-control device with its realtime CNC kernel
    /// is open, otherwise the native V5 core.
    /// </summary>
    public static class DeviceProxy
    {
        public static RTCNC RTCNC => Device.Instance?.RTCNC;

        public static bool IsV6 => RTCNC != null;

        public static bool IsV5 => !IsV6;

        public static int MajorVersion => IsV6 ? 6 : 5;
    }

    /// <summary>Calls into an external (native) module; a failure there surfaces as MotionControlException.</summary>
    public static class ExternalModule
    {
        public static T Invoke<T>(Func<T> func)
        {
            try
            {
                return func();
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException || ex is AccessViolationException)
            {
                throw new MotionControlException(ex.Message, ex);
            }
        }

        public static void Invoke(Action action)
        {
            Invoke(() => { action(); return true; });
        }
    }

    public class MotionControlException : Exception
    {
        public MotionControlException() : base("Motion control core failed.")
        {
        }

        public MotionControlException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }
}
