/*
 * Declares the Windows kernel32 imports for loading a library and finding an export by name, which
 * JogIssuer uses to fetch a function pointer, plus one import from Engine.dll.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Bravevia.Phoenix.MotionControl.ParseEngine
{
    class SafeNativeMethods
    {
        /// <summary>
        /// With ExactSpelling, only the exact name GetProcAddress is bound, with no A or W suffix
        /// search.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi,BestFitMapping=false, ExactSpelling=true, SetLastError=true,ThrowOnUnmappableChar=true)]
        public static extern IntPtr GetProcAddress(IntPtr module, [MarshalAs(UnmanagedType.LPStr), In] string procName);

        [DllImport("kernel32", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr), In] string libFileName);

        /// <summary>
        /// Without MarshalAs, the return uses the default four-byte BOOL marshaling.
        /// </summary>
        [DllImport("Engine.dll")]
        public static extern bool IsEng55x(string fileName);
    }
}
