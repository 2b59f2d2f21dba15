using System;
using System.Runtime.InteropServices;

namespace ControllerApp
{
    /// <summary>
    /// 数据记录器非托管接口
    /// </summary>
    internal static class ZipNativeMethods
    {
        public const string DLL = "DataRecorder.dll";

        /// <summary>
        /// Returns the handle that every other call in this class takes as its first argument.
        /// </summary>
        [DllImport(DLL, EntryPoint = "GetAxesDataRecoder", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        internal static extern IntPtr GetAxesDataRecoder();

        /// <summary>
        /// The name is marshalled as ANSI with best-fit mapping off, so characters with no ANSI
        /// equivalent are not swapped for look-alikes.
        /// </summary>
        [DllImport(DLL, EntryPoint = "OpenWriteZipFile", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool OpenWriteZipFile([In] IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string fileNmae);

        [DllImport(DLL, EntryPoint = "CloseWriteZipFile", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool CloseWriteZipFile([In] IntPtr handle);

        /// <summary>
        /// ref structs are passed as pointers, so Collector.PosInfo and the other structs must keep
        /// the layout the library expects.
        /// </summary>
        [DllImport(DLL, EntryPoint = "WriteBeginXml", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool WriteBeginXml([In] IntPtr handle, ref Collector.PosInfo begainInfo);

        [DllImport(DLL, EntryPoint = "WriteMetaXml", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool WriteMetaXml([In] IntPtr handle, ref Collector.AxesInfo axesInfo, ref Collector.MetaInfo metaInfo);

        /// <summary>
        /// Only the array's address reaches the library and its length is not passed, so the array
        /// must hold as many entries as the library reads.
        /// </summary>
        [DllImport(DLL, EntryPoint = "WriteEndXml", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool WriteEndXml([In] IntPtr handle, ref Collector.PosInfo endPos, int[] periodNum);

        /// <summary>
        /// data must point to dataNum items and stay valid until the call returns.
        /// </summary>
        [DllImport(DLL, EntryPoint = "RecordData", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool RecordData([In] IntPtr handle, [In] int option, [In] IntPtr data, [In] int dataNum);
    }
}
