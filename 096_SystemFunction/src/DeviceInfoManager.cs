/*
 * Watches the motion-control device for registration problems and shows an external
 * device-information window when one is found. Assigning DeviceManager hooks
 * Device_OpenedEventHandler on its device. When the device opens, the handler decides whether the
 * board matches. If it does not, or if a limited registration has expired, it starts
 * DeviceInfoWindow.exe with the first two DeviceInformation entries. A single shared instance is
 * exposed through Instance.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Bravevia.Phoenix.DeviceManager;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace SystemFunction
{
    public class DeviceInfoManager
    {
        private DeviceManager deviceManager;

        public DeviceInformation DeviceInformation { get; } = new DeviceInformation() { Reload = true };
        private DeviceInfoManager()
        {
        }
        /// <summary>
        /// The constructor is private, so this is the only instance.
        /// </summary>
        public static DeviceInfoManager Instance { get; private set; } = new DeviceInfoManager();

        public DeviceManager DeviceManager
        {
            get => deviceManager;
            set
            {
                deviceManager = value;
                // Removing before adding keeps a single subscription when the same device is
                // assigned again; with no device yet, nothing is hooked.
                if (Device != null)
                {
                    Device.OpenedEventHandler -= Device_OpenedEventHandler;
                    Device.OpenedEventHandler += Device_OpenedEventHandler;
                }
            }
        }

        public Bravevia.MotionControl.Device Device => DeviceManager?.Device;

        public void Device_OpenedEventHandler(object sender, Bravevia.MotionControl.Device.RegisterInfoArgs e)
        {
            try
            {
                // Non-physical devices always count as matched, while physical ones take the
                // result from the registration info; the value is written back into the event
                // arguments.
                e.IsBoardMatched = !Device.IsPhysicalDevice || Device.RegInfo.IsBoardMatched;

                if (!e.IsBoardMatched || ((Device.RegInfo.IsLimited) && Device.RegInfo.IsExpired))
                {
                    // 序列号或自检码为空时不弹窗
                    if (string.IsNullOrWhiteSpace(Device.RegInfo.DeviceNo) || string.IsNullOrWhiteSpace(Device.RegInfo.SelfTest))
                    {
                        return;
                    }
                    ShowDeviceInfoWindow(null, null);
                }
            }
            catch (Exception ex)
            {
                Log.Inner(ex.ToString());
            }
        }
        public void ShowDeviceInfoWindow(object sender, EventArgs e)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = $@"{Phoenix.G.Setting.BootDir}\DeviceInfoWindow.exe";
            // Both entries go in one quoted argument, with name and value separated by a space and
            // the two pairs by a blank line; DeviceInfoS must hold at least two items.
            psi.Arguments = $" \"{DeviceInformation.DeviceInfoS[0].Name} {DeviceInformation.DeviceInfoS[0].Value}\r\n\r\n{DeviceInformation.DeviceInfoS[1].Name} {DeviceInformation.DeviceInfoS[1].Value}\" ";
            Process.Start(psi);
        }
    }
}
