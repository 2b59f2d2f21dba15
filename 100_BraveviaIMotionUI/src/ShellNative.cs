/*
 * Wraps the Win32 calls that subscribe forms to device-change notifications and read the
 * asynchronous key state. RegisterDeviceNotification(Form) passes a device-interface filter for
 * one fixed interface class to the native call. It keeps the resulting handle in a static
 * dictionary keyed by form. UnRegisterDeviceNotification disposes that handle and drops the entry.
 * Disposing a SafeNotifyHandle runs ReleaseHandle, which calls the native unregister, so the
 * dictionary owns each subscription until it is removed.
 */
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.UI
{
    public class ShellNative
    {
        // Virtual Keys
        public const int VK_CONTROL = 0x11;
        public const int VK_ALT = 0x12;

        public const int WM_DEVICECHANGE = 0x219;
        public const int DBT_DEVICEARRIVAL = 0x8000; // system detected a new device        
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004; // device is gone      
        public const int DeviceInterface = 5;

        /// <summary>
        /// The ANSI entry point is bound, and the filter object is marshalled as raw memory in its
        /// sequential layout. The return is wrapped in a SafeNotifyHandle, so a zero or -1 result
        /// shows up as IsInvalid.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterDeviceNotificationA", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern SafeNotifyHandle RegisterDeviceNotification(
            IntPtr hRecipient,
            [In, MarshalAs(UnmanagedType.AsAny)] object notificationFilter,
            int flags);

        [return: MarshalAs(UnmanagedType.Bool)]
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterDeviceNotification(
            IntPtr handle);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern short GetAsyncKeyState(int nVirtKey);

        /// <summary>
        /// 订阅设备通知
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static bool RegisterDeviceNotification(Form form)
        {
            // Dropping any earlier subscription first keeps at most one handle per form in
            // Handles, so repeated calls do not stack registrations.
            UnRegisterDeviceNotification(form);
            // Flags 0 makes hRecipient a window handle, so notifications go to this form's window.
            // Reading form.Handle creates the window if it does not exist yet.
            var handle = RegisterDeviceNotification(form.Handle, new DevBroadcastDeviceinterface(new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED")), 0);
            if (handle != null && !handle.IsInvalid)
            {
                Handles[form] = handle;
                LogHelper.Info("订阅设备通知");
                return true;
            }
            return false;
        }

        /// <summary>
        /// 取消订阅设备通知
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static bool UnRegisterDeviceNotification(Form form)
        {
            if (Handles.TryGetValue(form, out var handle))
            {
                handle.Dispose();
                Handles.Remove(form);
                LogHelper.Info("取消订阅设备通知");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shared by both methods above. An entry, and the reference to its form, stays until
        /// UnRegisterDeviceNotification is called for that form.
        /// </summary>
        static readonly Dictionary<Form, SafeNotifyHandle> Handles = new Dictionary<Form, SafeNotifyHandle>();

        [StructLayout(LayoutKind.Sequential)]
        public class DevBroadcastHdr
        {
            public int Size;
            public int DeviceType;
            public int Rsrvd1;

            public DevBroadcastHdr()
            {
                // Marshal.SizeOf on the instance measures the runtime type's unmanaged layout, so
                // a derived instance already gets its own size here.
                Size = Marshal.SizeOf(this);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public class DevBroadcastDeviceinterface : DevBroadcastHdr
        {
            public Guid ClassGuid = Guid.Empty;
            /// <summary>
            /// Stands for the start of the variable-length name field, so the measured Size covers
            /// the fixed part plus one character slot.
            /// </summary>
            char mNameHolder;

            public DevBroadcastDeviceinterface()
            {
                Size = Marshal.SizeOf(this);
                DeviceType = ShellNative.DeviceInterface;
            }

            public DevBroadcastDeviceinterface(Guid guid)
                : this()
            {
                ClassGuid = guid;
            }
        }

        public class SafeNotifyHandle : SafeHandleZeroOrMinusOneIsInvalid
        {
            public SafeNotifyHandle() : base(true) { }

            public SafeNotifyHandle(IntPtr pHandle) : base(true)
            {
                SetHandle(pHandle);
            }

            /// <summary>
            /// Zeroing the field after unregistering prevents a second unregister of the same
            /// value. Returning true reports the release as done whatever the native call returned.
            /// </summary>
            protected override bool ReleaseHandle()
            {
                if (handle != IntPtr.Zero)
                {
                    var result = ShellNative.UnregisterDeviceNotification(handle);
                    handle = IntPtr.Zero;
                }
                return true;
            }
        }
    }
}
