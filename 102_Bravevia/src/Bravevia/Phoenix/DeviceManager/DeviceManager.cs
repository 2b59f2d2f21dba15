using System;
using System.Collections.Generic;
using Bravevia.MotionControl;
using Bravevia.Phoenix.DeviceManager.Properties;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.DeviceManager
{
    /// <summary>
    /// The device module of the runtime (G.DeviceManager): opens the motion-control device, keeps its
    /// controllers, watches their connection on the main timer and runs the licence check and the disc tool.
    /// </summary>
    public class DeviceManager : ModuleBase
    {
        public DeviceManager(string name) : base(name)
        {
        }

        public Device Device { get; private set; }

        /// <summary>Every controller of the device by its driver name, e.g. "Device0.Adapter.Bus0.Controller1".</summary>
        public Dictionary<string, Controller> Topology { get; } = new Dictionary<string, Controller>();

        /// <summary>Controllers that drive axes, in bus order.</summary>
        public List<Controller> AxesCtrls { get; } = new List<Controller>();

        public DeviceChecker DeviceChecker { get; private set; }

        public DiskTool DiskTool { get; private set; }

        public bool IsOnline { get; private set; }

        /// <summary>Set by the reconnect command; the next tick tries the controllers and reports the result.</summary>
        public bool Reconnect { get; set; }

        public event Action<bool> ConnectionChanged;

        /// <summary>Opens the device (when not yet open), collects its controllers and starts the licence check.</summary>
        public void Initialization(Device device, bool isDialogPrompt)
        {
            Device = device;
            if (Device.Adapter == null)
            {
                Device.Open();
            }
            foreach (PhoenixBus bus in Device.Adapter.Buses ?? new PhoenixBus[0])
            {
                foreach (Controller ctrl in bus.Controllers)
                {
                    if (ctrl == null)
                    {
                        continue;
                    }
                    Topology[ctrl.FnapName] = ctrl;
                    if (ctrl.NumofAxis > 0)
                    {
                        AxesCtrls.Add(ctrl);
                    }
                }
            }
            IsOnline = AllOnline();
            DeviceChecker = new DeviceChecker(Device, this);
            DeviceChecker.Initialize(isDialogPrompt);
            DiskTool = new DiskTool(Device, this);
        }

        public void Launch()
        {
            DeviceChecker.Launch();
            RegisterInfo_old.StartedChecking = true;
            DiskTool.Launch();
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
        }

        public void Terminate()
        {
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
            DiskTool.Terminate();
            DeviceChecker.Terminate();
            RegisterInfo_old.StartedChecking = false;
        }

        protected override void Dispose(bool disposing)
        {
            DiskTool?.Dispose();
            DeviceChecker?.Dispose();
        }

        private bool AllOnline()
        {
            foreach (Controller ctrl in Topology.Values)
            {
                if (!ctrl.Online)
                {
                    return false;
                }
            }
            return Topology.Count > 0;
        }

        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            bool online = AllOnline();
            if (Reconnect)
            {
                Reconnect = false;
                Log.Information(online ? Resources.Reconnect_Succeed : Resources.Reconnect_Failed);
            }
            if (online == IsOnline)
            {
                return;
            }
            IsOnline = online;
            if (online)
            {
                Log.StateOut("Warning", "DeviceConnection");
            }
            else
            {
                Log.StateIn("Warning", "DeviceConnection", Resources.Connect_Abnormal);
            }
            ConnectionChanged?.Invoke(online);
        }
    }

    /// <summary>Whether the licence check has started; a result dialog closed during the check ends the process.</summary>
    internal static class RegisterInfo_old
    {
        public static bool StartedChecking { get; set; }
    }

    /// <summary>Result codes of a register attempt as the board reports them (RegisterInfo.RegResult).</summary>
    public enum RegError
    {
        InvalidCode = 1,
        ReadHardWareFailed = 2,
        WriteHardWareFailed = 3,
        DeviceNoError = 4,
        RegTimeError = 5,
        RegFrequencyError = 6,
        RegTypeError = 7,
        RTC_Error = 8,
        EmptyCode = 9,
        CodeFormatError = 10,
    }
}
