/*
 * Declares the same DataRecorder.dll functions as ZipNativeMethods, with the position, axes and
 * metadata arguments typed as DataRecorder structures instead of Collector ones.
 */
using System;
using System.Runtime.InteropServices;

namespace ControllerApp
{
    /// <summary>
    /// 数据记录器非托管接口（内部数据结构）
    /// </summary>
    internal static partial class ZipNativeMethodsEx
    {
        public const string DLL = "DataRecorder.dll";

        internal static partial IntPtr GetAxesDataRecoder();

        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool OpenWriteZipFile([In] IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string fileNmae);

        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool CloseWriteZipFile([In] IntPtr handle);

        /// <summary>
        /// The structures are passed by reference, so their layout must match what the native side
        /// reads.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool WriteBeginXml([In] IntPtr handle, ref DataRecorder.InnerPositionInfo begainInfo);

        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool WriteMetaXml([In] IntPtr handle, ref DataRecorder.InnerAxesInfo axesInfo, ref DataRecorder.Metadata metaInfo);

        /// <summary>
        /// periodNum is passed as a plain int array with no length argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool WriteEndXml([In] IntPtr handle, ref DataRecorder.InnerPositionInfo endPos, int[] periodNum);

        /// <summary>
        /// data is an unmanaged pointer, and dataNum gives the item count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        internal static partial bool RecordData([In] IntPtr handle, [In] int option, [In] IntPtr data, [In] int dataNum);
    }
}
