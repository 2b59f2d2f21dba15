/*
 * Ejects a drive, given as a letter with a colon, through Win32, SetupAPI and
 * configuration-manager calls. RemoveDrive opens the volume, reads its storage device number with
 * an IOCTL, and looks up the drive type and DOS device name. GetDrivesDevInstByDeviceNumber then
 * enumerates the present device interfaces of the matching class and opens each one. It compares
 * device numbers until it finds the device instance. The parent of that instance is asked to eject
 * up to three times. Failures along RemoveDrive's own steps return false, while SetupAPI
 * enumeration errors throw Win32Exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;
using System.Threading;

namespace Bravevia.Phoenix.UI.Controls
{
    //移除驱动器工具
    internal class RemoveDriveTool
    {
        /// <summary>
        /// These are device interface class GUIDs. GetDrivesDevInstByDeviceNumber picks one from
        /// the drive type to decide which interface set to enumerate.
        /// </summary>
        private const string GUID_DEVINTERFACE_DISK = "53f56307-b6bf-11d0-94f2-00a0c91efb8b";
        private const string GUID_DEVINTERFACE_FLOPPY = "53f56311-b6bf-11d0-94f2-00a0c91efb8b";
        private const string GUID_DEVINTERFACE_CDROM = "53f56308-b6bf-11d0-94f2-00a0c91efb8b";
        private const int INVALID_HANDLE_VALUE = -1;
        private const int FILE_SHARE_READ = 0x1;
        private const int FILE_SHARE_WRITE = 0x2;
        private const int OPEN_EXISTING = 3;
        /// <summary>
        /// The control code sent by GetDeviceNumber. Its reply is read as STORAGE_DEVICE_NUMBER.
        /// </summary>
        private const int IOCTL_STORAGE_GET_DEVICE_NUMBER = 0x2D1080;
        private const int ERROR_NO_MORE_ITEMS = 259;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;
        private const int ERROR_INVALID_DATA = 13;
        /// <summary>
        /// SetupDiGetClassDevs flags: list only present devices, and treat the GUID as an interface
        /// class.
        /// </summary>
        private const int DIGCF_PRESENT = 0x2;
        private const int DIGCF_DEVICEINTERFACE = 0x10;

        /// <summary>
        /// Expects a letter with a colon and no trailing backslash, such as "E:". That becomes
        /// \\.\E: for CreateFile and E:\ for GetDriveType, and QueryDosDevice takes it unchanged.
        /// Returns true only when an eject request on the parent device returns 0.
        /// </summary>
        public static bool RemoveDrive(string driveCharWithColon)
        {
            //get the device handle from drive
            IntPtr deviceHandle = NativeMethods.CreateFile(@"\\.\" + driveCharWithColon, 0, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
            // The volume is opened with no read or write access, and sharing allows other openers.
            // GetDeviceNumber closes this handle, so it is not used after that call.
            if (deviceHandle.ToInt32() == INVALID_HANDLE_VALUE)
            {
                return false;
            }
            //get the device number from device handle
            long deviceNumber = GetDeviceNumber(deviceHandle);
            // -1 is GetDeviceNumber's value for an IOCTL that returned no bytes.
            if (deviceNumber == -1)
            {
                return false;
            }

            //get the drive type from drive
            DriveType driveType = NativeMethods.GetDriveType(driveCharWithColon + "\\");

            //get the dos device name "\\Device\\HarddiskVolume35"              
            StringBuilder sb = new StringBuilder(250);
            // QueryDosDevice returns 0 on failure. The 250-character buffer receives the NT device
            // path, which is later checked for a floppy marker.
            if (NativeMethods.QueryDosDevice(driveCharWithColon, sb, 250) == 0)
            {
                return false;
            }

            //Find the devinst through device number, dostype, Device_Object_Path
            long deviceInstance = GetDrivesDevInstByDeviceNumber(deviceNumber, driveType, sb.ToString());
            // 0 means the drive type has no class mapped, or no interface of that class reported
            // the same device number.
            if (deviceInstance == 0)
            {
                return false;
            }

            int deviceInstanceParent = 0;
            // The eject is requested on the parent device instance rather than on the disk
            // instance found above.
            NativeMethods.CM_Get_Parent(ref deviceInstanceParent, (int)deviceInstance, 0);

            // A zero return counts as success. Otherwise the loop waits 500 ms and retries, and
            // gives up after the third try, about 1.5 s of waiting in the worst case.
            for (int i = 1; i <= 3; i++)
            {
                if (NativeMethods.CM_Request_Device_Eject_NoUi(deviceInstanceParent, IntPtr.Zero, null, 0, 0) == 0)
                {
                    return true;
                }
                Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>
        /// Sends the device-number IOCTL on handle and returns STORAGE_DEVICE_NUMBER.DeviceNumber,
        /// or -1 when no bytes came back. The finally block closes the handle even if the call
        /// throws, so callers must treat it as consumed.
        /// </summary>
        private static long GetDeviceNumber(IntPtr handle)
        {
            long result = -1;
            const int outputBufferSize = 1024;
            IntPtr outputBuffer = Marshal.AllocHGlobal(outputBufferSize);
            int bytesReturned;
            try
            {
                NativeMethods.DeviceIoControl(handle, IOCTL_STORAGE_GET_DEVICE_NUMBER, IntPtr.Zero, 0, outputBuffer, outputBufferSize, out bytesReturned, IntPtr.Zero);
            }
            finally
            {
                NativeMethods.CloseHandle(handle);
            }
            // Success is judged by bytesReturned rather than by DeviceIoControl's bool result. The
            // 1024-byte buffer is well above the three-int structure.
            if (bytesReturned > 0)
            {
                var sdn = (STORAGE_DEVICE_NUMBER)Marshal.PtrToStructure(outputBuffer, typeof(STORAGE_DEVICE_NUMBER));
                result = sdn.DeviceNumber;
            }
            Marshal.FreeHGlobal(outputBuffer);
            return result;
        }

        //List all the drives, find the one we want, and ignore others.
        //Finally, we get the DevInst.
        private static long GetDrivesDevInstByDeviceNumber(long deviceNumber, DriveType driveType, string dosDeviceName)
        {
            // Picks the interface class. Removable drives use the floppy class when the DOS device
            // name contains \Floppy, and the disk class otherwise. Fixed drives use the disk class
            // and CD-ROM drives the CD-ROM class. Any other type returns 0 without enumerating.
            bool isFloppy = dosDeviceName.Contains(@"\Floppy");

            Guid guid;
            switch (driveType)
            {
                case DriveType.DRIVE_REMOVABLE:
                    if (isFloppy)
                        guid = new Guid(GUID_DEVINTERFACE_FLOPPY);
                    else
                        guid = new Guid(GUID_DEVINTERFACE_DISK);
                    break;
                case DriveType.DRIVE_FIXED:
                    guid = new Guid(GUID_DEVINTERFACE_DISK);
                    break;
                case DriveType.DRIVE_CDROM:
                    guid = new Guid(GUID_DEVINTERFACE_CDROM);
                    break;
                default:
                    return 0;
            }

            // The returned device-information list is released by SetupDiDestroyDeviceInfoList
            // when a match is found or the list runs out.
            IntPtr hDevInfo = NativeMethods.SetupDiGetClassDevs(ref guid, IntPtr.Zero, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);

            if (hDevInfo.ToInt64() == INVALID_HANDLE_VALUE)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            int result;
            int index = 0;
            // Walks interfaces by index until SetupDiEnumDeviceInterfaces reports
            // ERROR_NO_MORE_ITEMS. Any other error code throws.
            while (true)
            {
                // Fresh objects are made on each pass, so CbSize always holds the value set by its
                // field initializer.
                SP_DEVICE_INTERFACE_DATA interfaceData = new SP_DEVICE_INTERFACE_DATA();
                if (!NativeMethods.SetupDiEnumDeviceInterfaces(hDevInfo, null, ref guid, index, interfaceData))
                {
                    result = Marshal.GetLastWin32Error();
                    if (result == ERROR_NO_MORE_ITEMS)
                    {
                        //Reach the end index of disk drivers
                        break;
                    }
                    throw new Win32Exception(result);
                }

                SP_DEVINFO_DATA devData = new SP_DEVINFO_DATA();
                const int bufferSize = 0;
                int requiredSize = 0;
                // The first call passes no buffer and size 0. It only learns requiredSize and is
                // expected to fail with ERROR_INSUFFICIENT_BUFFER; any other error throws.
                if (!NativeMethods.SetupDiGetDeviceInterfaceDetail(hDevInfo, interfaceData, IntPtr.Zero, bufferSize, ref requiredSize, devData))
                {
                    result = Marshal.GetLastWin32Error();
                    if (result != ERROR_INSUFFICIENT_BUFFER)
                    {
                        throw new Win32Exception(result);
                    }
                }


                //once we know the size required for the buffer, ask again with a buffer of the correct size. 
                //Also  fill out the cbSize member of the structure.
                IntPtr deviceInterfaceDetailData = Marshal.AllocHGlobal(requiredSize);
                // CbSize must be the size of the fixed header, not the allocated size. In a 32-bit
                // process, with Pack = 2, an int plus a short gives 6; a 64-bit process needs 8.
                Marshal.StructureToPtr(new SP_DEVICE_INTERFACE_DETAIL_DATA { CbSize = IntPtr.Size == 8 ? 8 : Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DETAIL_DATA)) }, deviceInterfaceDetailData, false);

                // The second call writes the fixed header and then the device path into the buffer
                // of requiredSize bytes. It also fills devData, whose DevInst is what a match
                // returns.
                if (!NativeMethods.SetupDiGetDeviceInterfaceDetail(hDevInfo, interfaceData, deviceInterfaceDetailData, requiredSize, ref requiredSize, devData))
                {
                    Marshal.FreeHGlobal(deviceInterfaceDetailData);
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                // The path starts right after the 4-byte CbSize field. It is read as a
                // null-terminated string in the platform's default character set, matching the
                // CharSet.Auto import.
                string devicePath = Marshal.PtrToStringAuto(deviceInterfaceDetailData + Marshal.SizeOf(typeof(int)));
                Marshal.FreeHGlobal(deviceInterfaceDetailData);

                {
                    //get device handle
                    IntPtr hDrive = NativeMethods.CreateFile(devicePath, 0, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);

                    // Interfaces that cannot be opened are skipped rather than treated as errors.
                    if (hDrive.ToInt32() != INVALID_HANDLE_VALUE)
                    {
                        //get device number
                        {
                            // Match example: if the volume reported device number 2, only the disk
                            // interface that also reports 2 is accepted, and the loop moves past
                            // every other one.
                            long dn = GetDeviceNumber(hDrive);
                            //release the handle so ejecting the drive is possible
                            if (deviceNumber == dn)//idx存储设备顺序
                            {
                                //finally found it
                                NativeMethods.SetupDiDestroyDeviceInfoList(hDevInfo);
                                return devData.DevInst;
                            }
                        }
                    }
                }
                index++;
            }
            // Reached only after the whole list was walked with no match.
            NativeMethods.SetupDiDestroyDeviceInfoList(hDevInfo);
            return 0;
        }

        #region Wizard
        /// <summary>
        /// A class rather than a struct, so it is passed to SetupAPI by pointer and can receive
        /// output. CbSize starts at its own marshalled size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class SP_DEVINFO_DATA
        {
            public int CbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
            public Guid ClassGuid = Guid.Empty;
            public int DevInst;
            public int Reserved;
        }

        /// <summary>
        /// Only the fixed header is marshalled through this struct. The variable-length path that
        /// follows it is read from raw memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        private struct SP_DEVICE_INTERFACE_DETAIL_DATA
        {
            public int CbSize;
            public short DevicePath;
        }

        /// <summary>
        /// A class for the same reason as SP_DEVINFO_DATA: SetupDiEnumDeviceInterfaces fills it
        /// through a pointer, and CbSize is preset on construction.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class SP_DEVICE_INTERFACE_DATA
        {
            public int CbSize = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA));
            public Guid InterfaceClassGuid = Guid.Empty;
            public int Flags;
            public int Reserved;
        }

        /// <summary>
        /// PtrToStructure reads the three ints at the start of the IOCTL reply, and only
        /// DeviceNumber is used.
        /// </summary>
        private struct STORAGE_DEVICE_NUMBER
        {
            public int DeviceType;
            public int DeviceNumber;
            public int PartitionNumber;
        }

        /// <summary>
        /// Values returned by GetDriveType. Only REMOVABLE, FIXED and CDROM go on to an eject
        /// attempt; the rest make RemoveDrive return false.
        /// </summary>
        private enum DriveType : uint
        {
            DRIVE_UNKNOWN = 0,
            DRIVE_NO_ROOT_DIR = 1,
            DRIVE_REMOVABLE = 2,
            DRIVE_FIXED = 3,
            DRIVE_REMOTE = 4,
            DRIVE_CDROM = 5,
            DRIVE_RAMDISK = 6
        }

        /// <summary>
        /// Veto reasons that CM_Request_Device_Eject can report through its out parameter in the
        /// first of the two eject declarations.
        /// </summary>
        private enum PNP_VETO_TYPE
        {
            Ok,
            TypeUnknown,
            LegacyDevice,
            PendingClose,
            WindowsApp,
            WindowsService,
            OutstandingOpen,
            Device,
            Driver,
            IllegalDeviceRequest,
            InsufficientPower,
            NonDisableable,
            LegacyDriver,
            InsufficientRights
        }

        private class NativeMethods
        {
            /// <summary>
            /// There is no CharSet here, so the root path such as E:\ is passed as an ANSI string.
            /// </summary>
            [DllImport("kernel32.dll", SetLastError = false, EntryPoint = "GetDriveType")]
            internal static extern DriveType GetDriveType([MarshalAs(UnmanagedType.LPStr)]string lpRootPathName);

            [DllImport("kernel32.dll", SetLastError = false, CharSet = CharSet.Unicode, EntryPoint = "QueryDosDevice")]
            internal static extern uint QueryDosDevice(string lpDeviceName, StringBuilder lpTargetPath, int ucchMax);

            [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "CreateFileW")]
            internal static extern IntPtr CreateFile(
              [MarshalAs(UnmanagedType.LPWStr)] string lpFileName,
              [MarshalAs(UnmanagedType.I4)] int dwDesiredAccess,
              [MarshalAs(UnmanagedType.I4)] int dwShareMode,
              IntPtr lpSecurityAttributes,
              [MarshalAs(UnmanagedType.I4)] int dwCreationDisposition,
              [MarshalAs(UnmanagedType.I4)] int dwFlagsAndAttributes,
              IntPtr hTemplateFile
            );

            [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true, EntryPoint = "CloseHandle")]
            internal static extern bool CloseHandle(IntPtr handle);

            [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true, EntryPoint = "DeviceIoControl")]
            /// Return Type: BOOL->int
            ///hDevice: HANDLE->void*
            ///dwIoControlCode: DWORD->unsigned int
            ///lpInBuffer: LPVOID->void*
            ///nInBufferSize: DWORD->unsigned int
            ///lpOutBuffer: LPVOID->void*
            ///nOutBufferSize: DWORD->unsigned int
            ///lpBytesReturned: LPDWORD->DWORD*
            ///lpOverlapped: LPOVERLAPPED->_OVERLAPPED*
            internal static extern bool DeviceIoControl(
              IntPtr hDevice,
               int dwIoControlCode,
              IntPtr lpInBuffer,
              int nInBufferSize,
              IntPtr lpOutBuffer,
              int nOutBufferSize,
              out int lpBytesReturned,
              IntPtr lpOverlapped);

            [DllImport("setupapi.dll", EntryPoint = "SetupDiGetClassDevs")]
            internal static extern IntPtr SetupDiGetClassDevs(
               ref Guid classGuid,
               IntPtr enumerator,
               IntPtr hwndParent,
               int flags);

            [DllImport("setupapi.dll", SetLastError = true,
            CharSet = CharSet.Auto)]
            internal static extern bool SetupDiEnumDeviceInterfaces(
               IntPtr deviceInfoSet,
               SP_DEVINFO_DATA deviceInfoData,
               ref Guid interfaceClassGuid,
               int memberIndex,
               SP_DEVICE_INTERFACE_DATA deviceInterfaceData);


            [DllImport("setupapi.dll", SetLastError = true,
            CharSet = CharSet.Auto)]
            internal static extern bool SetupDiGetDeviceInterfaceDetail(
            IntPtr deviceInfoSet,
            SP_DEVICE_INTERFACE_DATA deviceInterfaceData,
            IntPtr deviceInterfaceDetailData,
            int deviceInterfaceDetailDataSize,
            ref int requiredSize,
            SP_DEVINFO_DATA deviceInfoData);

            [DllImport("setupapi.dll", EntryPoint = "SetupDiDestroyDeviceInfoList")]
            internal static extern UInt32 SetupDiDestroyDeviceInfoList(
               IntPtr deviceInfoSet);

            [DllImport("setupapi.dll")]
            internal static extern int CM_Get_Parent(ref int pdnDevInst, int dnDevInst, int ulFlags);

            [DllImport("setupapi.dll", CharSet = CharSet.Unicode)]
            internal static extern int CM_Request_Device_Eject(
             int dnDevInst,
            out PNP_VETO_TYPE pVetoType,
            StringBuilder pszVetoName,
            int ulNameLength,
            int ulFlags);


            /// <summary>
            /// Binds the same native entry point as the declaration above, but types the veto
            /// parameter as a raw pointer so IntPtr.Zero can be passed. RemoveDrive calls this
            /// variant with no name buffer and no flags.
            /// </summary>
            [DllImport("setupapi.dll", CharSet = CharSet.Unicode, EntryPoint = "CM_Request_Device_Eject")]
            internal static extern int CM_Request_Device_Eject_NoUi(
             int dnDevInst,
             IntPtr pVetoType,
            StringBuilder pszVetoName,
            int ulNameLength,
            int ulFlags);

        }
        #endregion
    }
}
