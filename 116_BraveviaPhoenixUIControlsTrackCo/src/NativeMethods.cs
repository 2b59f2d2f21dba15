/*
 * Declares the P/Invoke entry points for a native track-drawing control: three user32 window
 * functions plus the exports of TrackControl.dll. Most TrackControl.dll functions take, as their
 * first argument, the opaque pointer returned by CreateTraceCtrl, so that pointer identifies one
 * native instance until DeleteTraceCtrl receives it; SetGetString, SetFreeGetStringPtr and MFCInit
 * take no such pointer. Many entries hand managed delegates to native code as callbacks, and the
 * rest are plain getters, setters and commands. Every TrackControl.dll entry is declared cdecl, so
 * the caller cleans the stack and the native exports must use the same convention.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Bravevia.Phoenix.UI.Controls.TrackControl
	{
	/// <summary>
	/// Without an access modifier the class is internal, so these raw entry points stay out of the
	/// assembly's public surface and are reached through managed wrappers inside the assembly.
	/// </summary>
	class NativeMethods
		{
		/// <summary>
		/// The DLL is located by the operating system's search order on the first call into it, not
		/// when the class loads; a missing file makes that first call throw DllNotFoundException,
		/// and since no EntryPoint is given, each method name must match an export or the call
		/// throws EntryPointNotFoundException.
		/// </summary>
		const string dllName = "TrackControl.dll";
		/// <summary>
		/// Returns IntPtr.Zero when the window has no parent or the call fails.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr GetParent(IntPtr hwnd);

		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool GetClientRect(IntPtr hwnd, ref Rect rect);

		/// <summary>
		/// Returns the previous parent window handle, or IntPtr.Zero if the call fails.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr SetParent(IntPtr hwnd, IntPtr parentHwnd);

		#region 轨迹控件API

		/// <summary>
		/// Pairs with DeleteTraceCtrl; once that pointer has been passed to DeleteTraceCtrl it must
		/// not be passed to any other function here.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern IntPtr CreateTraceCtrl();

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void DeleteTraceCtrl(IntPtr tracectrl);

		/// <summary>
		/// Both memory limits cross as unsigned 32-bit values, so a managed long or negative int
		/// has to be range-checked before it is cast to uint.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern uint SetMaxMemorySizeOfTrackRecord(IntPtr tracctrl, uint size);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern uint SetMaxMemorySizeOfTrackNode(IntPtr tracctrl, uint size);

		/// <summary>
		/// SetOperation, SetAction and SetProjectMode take raw ints with no managed enum to
		/// constrain them, so any value the caller passes reaches native code unchanged.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetOperation(IntPtr tracctrl, int opration);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetAction(IntPtr tracctrl, int action);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetProjectMode(IntPtr tracctrl, int projectmode);

		/// <summary>
		/// Position and size travel as four doubles in the order x, y, width, height; no rounding
		/// to integer pixels happens on this side.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetWindowPosition(IntPtr tracctrl, double x, double y, double width, double height);

		/// <summary>
		/// Takes a window handle as well as the instance pointer, the same HWND type that GetParent
		/// and SetParent work with.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void Create(IntPtr tracctrl, IntPtr hwnd);

		/// <summary>
		/// The delegate is marshaled to a native function pointer that remains valid only while the
		/// delegate object is alive; the runtime keeps it reachable only for the duration of this
		/// call, so the caller must hold a reference (for example in a field) for as long as native
		/// code may invoke it. The same rule applies to every delegate parameter below.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetGetCurPosition(IntPtr trackctrl, GetAxisDataCallback getcurposition);

		/// <summary>
		/// Shares GetAxisDataCallback with SetGetCurPosition, SetGetWorkcoorOrgin, SetGetAreaMin
		/// and SetGetAreaMax, so one delegate type serves all five axis queries.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetGetPreplse(IntPtr trackctrl, GetAxisDataCallback getpreplse);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetGetWorkcoorOrgin(IntPtr trackctrl, GetAxisDataCallback getworkcoororgin);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetGetAreaMin(IntPtr trackctrl, GetAxisDataCallback getareamin);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetGetAreaMax(IntPtr trackctrl, GetAxisDataCallback getareamax);

        /// <summary>
        /// GetDeviceDataCallback is also the type used by SetGetAxesNumber.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetGetDeviceT(IntPtr trackctrl, GetDeviceDataCallback getdevicet);

		/// <summary>
		/// GetStateDataCallback is shared by six registrations: this one, SetIsChangeAxisIndex,
		/// SetTrackIsIdle, SetIsLoadFile, SetIsIdleState and SetClearTrackEnable.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetIsSimulating(IntPtr trackctrl, GetStateDataCallback issimulating);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetIsChangeAxisIndex(IntPtr trackctrl, GetStateDataCallback ischangeaxisindex);

		/// <summary>
		/// Takes a plain parameterless Action rather than a custom delegate type; the keep-alive
		/// rule still applies.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void ResetAxisIndexState(IntPtr trackctrl, Action axisindexstate);

		/// <summary>
		/// Arguments are matched by position, so the caller must supply lp before wp exactly in the
		/// order declared here.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void WndProc(IntPtr trackctrl, IntPtr hwnd, int msg, IntPtr lp, IntPtr wp);

		/// <summary>
		/// The bool result has no MarshalAs, so it uses the default 4-byte Win32 BOOL marshaling
		/// and any nonzero value becomes true; cmdheader is a raw pointer whose memory the caller
		/// must keep valid at least for the call.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern bool AppendCommand(IntPtr trackctrl, IntPtr cmdheader);

		/// <summary>
		/// No path is passed to LoadFile or UnloadFile; both take only the instance pointer.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void LoadFile(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void UnloadFile(IntPtr trackctrl);

		/// <summary>
		/// Takes no instance pointer, so the registered callback cannot be tied to one control
		/// instance; SetFreeGetStringPtr below has the same shape.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetGetString(GetStringCallback getstring);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetFreeGetStringPtr(Action freeptr);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetLoadTrack(IntPtr trackctrl, Action loadtrack);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetClearTrack(IntPtr trackctrl, Action cleartrack);

        /// <summary>
        /// The node crosses as a raw pointer, so the caller builds and pins or allocates its memory
        /// before calling.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void AppendTrackNode(IntPtr trackctrl, IntPtr node);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetTrackIsIdle(IntPtr trackctrl, GetStateDataCallback trackisIdle);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetIsLoadFile(IntPtr trackctrl, GetStateDataCallback isLoadFile);

        /// <summary>
        /// PenLineType is marshaled as its underlying integer value, and the color is a single int
        /// whose packing is up to the caller and the native side.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetPensColor(IntPtr trackctrl, PenLineType pentype, int value);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetPensColor(IntPtr trackctrl, PenLineType pentype);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetTrackBkFrom(IntPtr trackctrl);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetLineNumberColor(IntPtr trackctrl);

        /// <summary>
        /// SetLineNumberColor, SetTrackBkFrom and SetTrackBkTo take one packed int, matching the
        /// int their getters return.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int SetLineNumberColor(IntPtr trackctrl, int value);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetTrackBkTo(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int SetTrackBkFrom(IntPtr trackctrl, int value);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int SetTrackBkTo(IntPtr trackctrl, int value);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int GetRulerBackColor(IntPtr trackctrl);

		/// <summary>
		/// Unlike the single-int setters, the ruler and inner-border setters take separate R, G and
		/// B ints, while their getters still return one int.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int SetRulerBackColor(IntPtr trackctrl, int R, int G, int B);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int GetInnerBorderColor(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern int SetInnerBorderColor(IntPtr trackctrl, int R, int G, int B);

		/// <summary>
		/// A bool parameter without MarshalAs is passed as a 4-byte Win32 BOOL, 1 for true and 0
		/// for false.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetDrawGrid(IntPtr trackctrl, bool value);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern bool GetDrawGrid(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetIsFileTrackFirst(IntPtr trackctrl, bool value);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern bool GetIsFileTrackFirst(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetIsShowLineNumber(IntPtr trackctrl, bool value);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern bool GetIsShowLineNumber(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetIsShowCoor(IntPtr trackctrl, bool value);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern bool GetIsShowCoor(IntPtr trackctrl);

		/// <summary>
		/// Read-only query; this class declares no setter for it.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern bool GetIsTrackNodeMaxSize(IntPtr trackctrl);

		/// <summary>
		/// CtrlClearTrack and ClearView take only the instance pointer.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void CtrlClearTrack(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void ClearView(IntPtr trackctrl);

		/// <summary>
		/// The four Move functions take no step size, so the step is set entirely by the native
		/// side.
		/// </summary>
		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void MoveRight(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void MoveLeft(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void MoveUp(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void MoveDown(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern bool GetInitPerDoc(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetInitPerDoc(IntPtr trackctrl, bool value);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern bool GetIsDrawWorkAreaFrame(IntPtr trackctrl);

		[DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		public static extern void SetIsDrawWorkAreaFrame(IntPtr trackctrl, bool value);

        /// <summary>
        /// Takes neither arguments nor an instance pointer.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void MFCInit();

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void ChannelFifoReset(IntPtr trackctrl);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetIsIdleState(IntPtr trackctrl, GetStateDataCallback isidlestate);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetClearTrackEnable(IntPtr trackctrl, GetStateDataCallback getcleartrackenable);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetGetAxisName(IntPtr trackctrl, GetStringDataCallback getaxisname);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetGetAxesNumber(IntPtr trackctrl, GetDeviceDataCallback getaxesnumber);

        /// <summary>
        /// Same keep-alive rule as the other callback registrations.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetGetAxisMappingString(IntPtr trackctrl, GetAxisMappingStringCallback getaxesnumber);

        /// <summary>
        /// Passed by value as a default-marshaled bool.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetHasContextMenu(IntPtr trackctrl, bool value);

        /// <summary>
        /// RegisterSaveFunctionCallback and RegisterExtCommandCallBack below are also delegates, so
        /// both need a live managed reference.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetSaveFunc(IntPtr trackctrl, RegisterSaveFunctionCallback save);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetUnitSystem(IntPtr trackctrl, int slu);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetExtCommand(IntPtr trackctrl, RegisterExtCommandCallBack fetchanchor);

        /// <summary>
        /// MenuCustomization is a type nested in TrackControl and is marshaled according to its own
        /// declaration.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void CustomizeMenu(IntPtr trackctrl, TrackControl.MenuCustomization Menus);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern bool IsQualityTuning(IntPtr trackctrl);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetQualityTuning(IntPtr trackctrl,bool enable);

        /// <summary>
        /// SetG00Style and GetG00Style round-trip a plain int.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetG00Style(IntPtr trackctrl, int g00_);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int GetG00Style(IntPtr trackctrl);

        /// <summary>
        /// The flags value is an unsigned mask; its bit meanings are not defined on this side.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetAnchorFlags(IntPtr trackctrl, uint flags, bool isopen);

        /// <summary>
        /// The option name and value are raw pointers, so CharSet.Unicode does not affect them; the
        /// caller must produce the strings itself, for example with Marshal.StringToHGlobalUni, and
        /// their encoding must match what the native side reads.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void SetOptions(IntPtr tracectrl, IntPtr szOption, IntPtr szValue);

        /// <summary>
        /// Native code writes into a buffer the caller allocates, with its capacity given as
        /// bufferSize; the caller must allocate at least that much and convert the result back into
        /// a managed string.
        /// </summary>
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void GetOptions(IntPtr tracectrl, IntPtr szOption, IntPtr buffer, int bufferSize);

		#endregion
	}
}
