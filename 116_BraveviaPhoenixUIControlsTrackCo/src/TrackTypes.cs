using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.UI.Controls.TrackControl
{
    // Callbacks the native track control calls (Cdecl, as every TrackControl.dll entry point).

    /// <summary>Value of the axis with the given index (position, area limit, pulse, work origin).</summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate double GetAxisDataCallback(uint axis);

    /// <summary>Value of the device (tool number, number of axes).</summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate double GetDeviceDataCallback();

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool GetStateDataCallback();

    /// <summary>Name of the axis with the given index.</summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.LPWStr)]
    public delegate string GetStringDataCallback(uint axis);

    /// <summary>Writes the axis mapping text into the native buffer.</summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool GetAxisMappingStringCallback(IntPtr buffer);

    /// <summary>Writes the text of the key into the native buffer (see TrackComponent.GetManagerString).</summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void GetStringCallback(IntPtr key, IntPtr value);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void RegisterSaveFunctionCallback();

    /// <summary>A customized menu item was clicked: its id and the native parameters.</summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void RegisterExtCommandCallBack(int cmd, int param1, IntPtr param2);

    /// <summary>The pens whose colour can be set.</summary>
    public enum PenLineType
    {
        G00 = 0,
        G01,
        G02,
        G03,
        G00Simu,
        G01Simu,
        G02Simu,
        G03Simu,
        Coor,
        CoorDarken,
        Grid,
        Ruler,
    }

    /// <summary>Win32 RECT (GetClientRect).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Rect
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public partial class TrackUi
    {
        /// <summary>Mouse operation of the view.</summary>
        internal enum Operation
        {
            ZoomOut = 0,
            ZoomIn,
            Move,
            ZoomReset,
        }

        /// <summary>One-off view action (a nested name: System.Action stays the delegate elsewhere).</summary>
        internal enum Action
        {
            WindowType = 0,
            MileageKay,
            Current,
            Clear,
            Update,
        }

        /// <summary>Projection of the view.</summary>
        internal enum ProjectMode
        {
            NW = 0,
            NE,
            SW,
            SE,
            left,
            Top,
            Right,
            Bottom,
            Forward,
            Back,
        }
    }
}
