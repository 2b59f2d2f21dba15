using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Protocol;
using LuaNet;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    /// <summary>The parse-engine pipeline of one task, as TaskEngine drives it (see ParseEngineProxy).</summary>
    internal interface IParseEngine : IDisposable
    {
        IntPtr CmdIssuer { get; }
        IntPtr ReadPtr { get; }
        IntPtr GetDownFifoCountPtr { get; }
        IntPtr LastWorkerAddress { get; }
        int NumOfAxis { get; }
        object[] CallLuaFunction(string function, object[] inparams, int outparams);
        void NativeFree();
        bool PipeLineAbort();
        bool Reset();
        IntPtr ReadUpNcCode();
        bool PipeLineIsIdle();
        bool InitializePipeLine(string name);
        bool CanBackWard();
        bool SynSetting(TaskType type);
        void SetPeConfiguration(TaskType type);
        bool GetG00Frp(ref double value);
        bool GetGXXFrp(ref double value);
        bool SetG00Frp(double value);
        bool SetGXXFrp(double value);
        bool SetHWGearState(bool value);
        bool GetG00Frp100(ref bool value);
        bool SetG00Frp100(bool value);
        bool Map(IntPtr luastate);
        bool Map(int[] map, int axisCount);
        bool SetDir(int value);
        int GetState();
        bool Run(TaskType taskType);
        void SetSingleFlag(int flag);
        NcCmdIssuerState GetNcCmdIssuerState();
        bool Continue(TaskType taskType);
        bool Pause(TaskType taskType, IssuerPauseReason reason);
        bool Stop(TaskType taskType, bool isAbort);
        void BindIssuer(int channelId, int numOfAxis);
        PEDSC PEDiagnosis();
        NCCMD_DSC NccmdDiagnosis();
    }

    /// <summary>A Lua state that runs an engine script (EngineLua).</summary>
    public interface IEngineLua : IDisposable
    {
        IntPtr LuaState { get; }
        object[] CallLuaFunction(string function, object[] inparams = null, int outparams = 1);
        Delegate GetDelegate(string code, Type type);
    }

    /// <summary>A bare Lua state.</summary>
    public interface ICLua : IDisposable
    {
        IntPtr LuaState { get; }
    }

    /// <summary>
    /// A Lua state with the standard libraries in which the parse core's native Lua modules load through
    /// require (here from NativeParseCore, which stands in for them).
    /// </summary>
    public class CLuaProxy : CLua, ICLua
    {
        public CLuaProxy()
        {
            NativeParseCore.Register(LuaState);
        }
    }

    /// <summary>Creates the engine of one motion of a channel (the channel keeps one item per motion).</summary>
    public class ParseEngineSettingItem
    {
        public ParseEngineSettingItem(Type engineType, string name)
        {
            EngineType = engineType;
            Name = name;
        }

        /// <summary>JogEngine, IncreaseEngine, HandwheelEngine, TaskEngine or TrackEngine: each is built from its name.</summary>
        public Type EngineType { get; }

        public string Name { get; }

        public object CreateEngine()
        {
            return Activator.CreateInstance(EngineType, Name);
        }
    }

    /// <summary>A manual command issuer (jog, increase, handwheel) over the native library (V5) or the realtime kernel (V6).</summary>
    public interface IManualIssuer : ICmdContext, ICodeContext, IDisposable
    {
        bool Abort();
        void BindIssuer(int channelId, int numOfAxis);
        bool SetFrp(double frp);
        bool GetFrp(ref double frp);
        bool SetFrp(int index, double frp);
        bool GetFrp(int index, ref double frp);
        bool Initialize(IntPtr handleLua);
        bool IsIdle();
        bool Map(int[] map, int axisCount);
        bool ReadSetting(IntPtr lua);
        bool ReadSetting(string settingData, out string msg);
        bool WriteSetting(IntPtr lua);
    }

    // Hooks of the native pipeline, bound from the pointers its script returns (GetPointers).
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public delegate bool GetFrpDele(IntPtr worker, ref double value);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public delegate bool SetFrpDele(IntPtr worker, double value);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public delegate bool GetG00Frp100Dele(IntPtr worker, [MarshalAs(UnmanagedType.I1)] ref bool value);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public delegate bool SetG00Frp100Dele(IntPtr worker, [MarshalAs(UnmanagedType.I1)] bool value);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public delegate bool SetDirDele(IntPtr worker, int dir);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public delegate bool SetHWGearStateDele(IntPtr worker, [MarshalAs(UnmanagedType.I1)] bool value);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void NccmdDiagnosis(IntPtr worker, ref NCCMD_DSC dsc);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void PEDiagnosis(IntPtr worker, ref PEDSC dsc);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int GetState(IntPtr worker);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void NativeFree(IntPtr worker);

    /// <summary>Next up-buffer entry of the worker, or IntPtr.Zero when there is none.</summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate IntPtr ReadUpNcCodeDele(IntPtr worker);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    public delegate bool PipeLineIsIdleDele(IntPtr pipeline);

    /// <summary>Trace output of the engines: Info is a debug trace, Log goes to the product log.</summary>
    internal static class Tracing
    {
        public static void Info(string message)
        {
            System.Diagnostics.Debug.WriteLine(message);
        }

        public static void Log(string message)
        {
            LogService.Log.Inner(message);
        }
    }

    internal static class TaskHelper
    {
        public static readonly TaskFactory DefaultFactory = new TaskFactory(TaskScheduler.Default);
    }

    internal static class ConvertHelper
    {
        /// <summary>Fills map with the axis numbers of a map text such as "0,1,2" (the rest -1); false when it names none.</summary>
        public static bool ConvertMapToList(string mapString, ref int[] map)
        {
            MatchCollection numbers = Regex.Matches(mapString ?? string.Empty, @"-?\d+");
            for (int i = 0; i < map.Length; i++)
            {
                map[i] = i < numbers.Count ? int.Parse(numbers[i].Value) : -1;
            }
            return numbers.Count > 0;
        }
    }
}
