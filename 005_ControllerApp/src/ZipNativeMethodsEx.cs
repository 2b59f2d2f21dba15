using System;
using System.Runtime.InteropServices;

namespace ControllerApp
{
    /// <summary>
    /// 数据记录器非托管接口（内部数据结构）
    /// </summary>
    internal static class ZipNativeMethodsEx
    {
        /// <summary>
        /// Same library and entry points as ZipNativeMethods; only the struct types passed differ.
        /// </summary>
        public const string DLL = "DataRecorder.dll";

        [DllImport(DLL, EntryPoint = "GetAxesDataRecoder", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        internal static extern IntPtr GetAxesDataRecoder();

        /// <summary>
        /// The name is marshalled as ANSI without best-fit substitution.
        /// </summary>
        [DllImport(DLL, EntryPoint = "OpenWriteZipFile", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool OpenWriteZipFile([In] IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string fileNmae);

        [DllImport(DLL, EntryPoint = "CloseWriteZipFile", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool CloseWriteZipFile([In] IntPtr handle);

        /// <summary>
        /// Binds the same export as ZipNativeMethods.WriteBeginXml, so InnerPositionInfo must have
        /// the same native layout as Collector.PosInfo.
        /// </summary>
        [DllImport(DLL, EntryPoint = "WriteBeginXml", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool WriteBeginXml([In] IntPtr handle, ref DataRecorder.InnerPositionInfo begainInfo);

        /// <summary>
        /// Likewise, InnerAxesInfo and Metadata must match Collector.AxesInfo and MetaInfo field
        /// for field.
        /// </summary>
        [DllImport(DLL, EntryPoint = "WriteMetaXml", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool WriteMetaXml([In] IntPtr handle, ref DataRecorder.InnerAxesInfo axesInfo, ref DataRecorder.Metadata metaInfo);

        /// <summary>
        /// periodNum's length is not passed, so the array must hold as many entries as the library
        /// reads.
        /// </summary>
        [DllImport(DLL, EntryPoint = "WriteEndXml", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool WriteEndXml([In] IntPtr handle, ref DataRecorder.InnerPositionInfo endPos, int[] periodNum);

        /// <summary>
        /// data must point to dataNum items that stay valid for the duration of the call.
        /// </summary>
        [DllImport(DLL, EntryPoint = "RecordData", CallingConvention = CallingConvention.Cdecl, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool RecordData([In] IntPtr handle, [In] int option, [In] IntPtr data, [In] int dataNum);
    }
}
