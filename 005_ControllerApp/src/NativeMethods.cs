/*
 * Declares the native PLC compiler entry point.
 */
using System;
using System.Runtime.InteropServices;

namespace ControllerApp
{
    /// <summary>
    /// PLC编译器非托管接口
    /// </summary>
    internal static class NativeMethods
    {
        private const string compilerDLL = "PlcCompiler.dll";

        /// <summary>
        /// Uses the C calling convention, and the native bool comes back as one byte. Both file
        /// arguments are raw pointers.
        /// </summary>
        [DllImport(compilerDLL, EntryPoint = "PLC_Compile", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool PLC_Compile(IntPtr pInFile, IntPtr pOutFile);
    }
}
