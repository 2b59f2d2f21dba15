/*
 * Reads alarm data from a native alert object. The handle given at construction goes to each
 * NativeMethods call, and the native strings that come back are turned into managed strings. The
 * load-state and error-line queries report on the alarm library text, and the ID and info calls
 * read the latest alarm.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.BusServo
{
    class ServoAlertNative
    {
        readonly nint handle;

        //构造 伺服报警Ptr
        public ServoAlertNative(nint alertPtr)
        {
            handle = alertPtr;
        }

        //返回伺服报警库加载及语法解析结果
        public ServoAlertLibraryLoadResult GetOpenFileState()
        {
            return NativeMethods.Alert_GetOpenFileState(handle);
        }

        //获取出错文本行，如果文本有语法错误的话
        public string GetErrorLine(ref int line)
        {
            var data = NativeMethods.Alert_GetErrorLine(handle, ref line);
            return Marshal.PtrToStringAnsi(data);
        }

        //获取伺服最新报警ID
        public string GetAlertID() 
        {
           var ptr = NativeMethods.Alert_GetAlertID(handle);
           // A missing ID comes back as null here, whereas the info methods below return an empty
           // string for a null pointer.
           return ptr != IntPtr.Zero? Marshal.PtrToStringAnsi(ptr): null;
        }

        //获取伺服最新报警信息
        public unsafe string GetAlarmInfo() 
        {
            var ptr = NativeMethods.Alert_GetAlertInfoUTF8(handle);
            if (ptr == IntPtr.Zero) return String.Empty;

            byte* p = (byte*)ptr;
            int i = 0;
            // The bytes are counted up to the zero terminator so they can be decoded as UTF-8; for
            // the bytes 41 42 00 the loop stops at i = 2 and two bytes are copied.
            while (*(p + i) != 0) { i++; }
            byte[] bytes = new Byte[i];
            Marshal.Copy(ptr, bytes, 0, i);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        //获取伺服最新警告信息
        public unsafe string GetWarningInfo()
        {
            var ptr = NativeMethods.Alert_GetAlertInfoUTF8(handle);
            if (ptr == IntPtr.Zero) return string.Empty;

            byte* p = (byte*)ptr;
            int i = 0;
            while (p != null && *(p + i) != 0) { i++; }
            byte[] bytes = new Byte[i];
            Marshal.Copy(ptr, bytes, 0, i);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
    }
}
