/*
 * Declares the inputs for writing a memory dump: a marker saying whether exception information is
 * present and a set of combinable option flags. Both feed two Write overloads, one taking an open
 * SafeHandle and the other a dump path.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;
using Bravevia.Phoenix.Messages;
using Bravevia.Phoenix.Messaging;
using System.Runtime.CompilerServices;

namespace Bravevia.Phoenix.Framework
{
    public static class MiniDumpHelper
    {
        /// <summary>
        /// Inside MiniDumpHelper this nested enum hides the Framework ExceptionInfo class, so the
        /// name in the first Write overload's parameter refers to the enum.
        /// </summary>
        public enum ExceptionInfo
        {
            None,
            Present = 1
        }

        /// <summary>
        /// Flags combine by bitwise OR, e.g. WithDataSegs | WithHandleData = 5; ValidTypeFlags is
        /// 262143, which has every bit from 1 through 131072 set.
        /// </summary>
        [Flags]
        public enum Option : uint
        {
            Normal = 0U,
            WithDataSegs = 1U,
            WithFullMemory = 2U,
            WithHandleData = 4U,
            FilterMemory = 8U,
            ScanMemory = 16U,
            WithUnloadedModules = 32U,
            WithIndirectlyReferencedMemory = 64U,
            FilterModulePaths = 128U,
            WithProcessThreadData = 256U,
            WithPrivateReadWriteMemory = 512U,
            WithoutOptionalData = 1024U,
            WithFullMemoryInfo = 2048U,
            WithThreadInfo = 4096U,
            WithCodeSegs = 8192U,
            WithoutAuxiliaryState = 16384U,
            WithFullAuxiliaryState = 32768U,
            WithPrivateWriteCopyMemory = 65536U,
            IgnoreInaccessibleMemory = 131072U,
            ValidTypeFlags = 262143U
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Write(
         SafeHandle fileHandle,
         Option options,
         ExceptionInfo exceptionInfo)
        {


            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Write(string dmpPath, Option dumpType)
        {


            return true;
        }
    }
}
