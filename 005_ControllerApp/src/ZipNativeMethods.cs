/*
 * Declares the DataRecorder.dll functions that write recorded axis data to a zip file, using the
 * Collector structures for position, axes and metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace ControllerApp
{
    /// <summary>
    /// 数据记录器非托管接口
    /// </summary>
    internal static partial class ZipNativeMethods
    {
        public const string DLL = "DataRecorder.dll";

        /// <summary>
        /// Returns the recorder handle that every other function here takes as its first argument.
        /// </summary>
        internal static partial IntPtr GetAxesDataRecoder();

        /// <summary>
        /// Every result here is a native one-byte boolean, and the file name is marshalled as an
        /// ANSI string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool OpenWriteZipFile([In] IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string fileNmae);

        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool CloseWriteZipFile([In] IntPtr handle);

        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool WriteBeginXml([In] IntPtr handle, ref Collector.PosInfo begainInfo);

        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool WriteMetaXml([In] IntPtr handle, ref Collector.AxesInfo axesInfo, ref Collector.MetaInfo metaInfo);

        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool WriteEndXml([In] IntPtr handle, ref Collector.PosInfo endPos, int[] periodNum);

        /// <summary>
        /// Passes a raw pointer to the data with dataNum as its item count and an option code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool RecordData([In] IntPtr handle, [In] int option, [In] IntPtr data, [In] int dataNum);
    }
}
