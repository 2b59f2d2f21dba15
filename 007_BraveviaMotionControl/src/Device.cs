using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The motion-control device: every request of the adapter, the buses, the controllers and the
    /// realtime kernel objects goes through its DeviceIoControl to the driver.
    /// </summary>
    public unsafe partial class Device
    {
        private readonly NativeDriver driver = new NativeDriver();
        private ADAPTER* adapter;

        public Device(string name)
        {
            FnapName = name;
            RegInfo = new RegisterInfo(this);
            DriverDiagnosis = new DriverDiagnosis(this);
            Instance = this;
        }

        /// <summary>The device created last.</summary>
        public static Device Instance { get; private set; }

        public string FnapName { get; private set; }

        public Adapter Adapter { get; private set; }

        public RTCNC RTCNC { get; private set; }

        public RTPLC RTPLC { get; private set; }

        public RegisterInfo RegInfo { get; private set; }

        public DriverDiagnosis DriverDiagnosis { get; private set; }

        /// <summary>Internal PLC memory that the "IC" controller's internal bits point into.</summary>
        public int* PlcInternalMap { get; private set; }

        public bool IsPhysicalDevice => adapter != null && adapter->bPhysical;

        /// <summary>Raised by Open once the registration info is read; handlers set IsBoardMatched.</summary>
        public event EventHandler<RegisterInfoArgs> OpenedEventHandler;

        /// <summary>Maps the adapter, its buses and controllers, and the realtime kernel objects.</summary>
        public RegisterInfoArgs Open()
        {
            FNAP_ADAPTER_CONFIGURE fnap = new FNAP_ADAPTER_CONFIGURE();
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_ADAPTER_CONFIGURE), sizeof(FNAP_ADAPTER_CONFIGURE), FnapName, "FnapConfigure");
            DeviceIoControl(&fnap.Header);
            if (fnap.Adapter == null)
            {
                throw new InvalidOperationException("打开设备" + FnapName + "失败");
            }
            adapter = fnap.Adapter;
            PlcInternalMap = fnap.PlcInternalMap;
            Adapter = new Adapter(this, FnapName + ".Adapter", adapter);
            RTCNC = new RTCNC(this, FnapName + ".RTCNC");
            RTPLC = new RTPLC(this, FnapName + ".RTPLC");
            RTPLC.Configure();
            RegInfo.Update();

            RegisterInfoArgs args = new RegisterInfoArgs { IsBoardMatched = RegInfo.IsBoardMatched };
            OpenedEventHandler?.Invoke(this, args);
            return args;
        }

        /// <summary>Hands a request block to the driver; false when the driver did not take it.</summary>
        internal bool DeviceIoControl(FNAP_HEADER* header)
        {
            return driver.DeviceIoControl(header);
        }

        /// <summary>Largest number of packets the kernel sends in one synchronous cycle.</summary>
        public int SynPackageLimit()
        {
            FNAP_INT_VALUE fnap = new FNAP_INT_VALUE();
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_INT_VALUE), sizeof(FNAP_INT_VALUE), FnapName, "FnapGetSynPackageLimit");
            DeviceIoControl(&fnap.Header);
            return fnap.Value;
        }

        /// <summary>The Device.BitPortAttr spelling of the bit port attribute.</summary>
        public class BitPortAttrAttribute : global::Bravevia.MotionControl.BitPortAttrAttribute
        {
            public BitPortAttrAttribute(bool canSetPolarity, bool canSetFilter, bool defaultPolarity)
                : base(canSetPolarity, canSetFilter, defaultPolarity)
            {
            }
        }

        /// <summary>What the MCC kernel is built for: the controllers and axes of the machine.</summary>
        public class MCCKInfo
        {
            public int NumOfController { get; set; }

            public int NumOfAxis { get; set; }
        }

        public class RegisterInfoArgs : EventArgs
        {
            public bool IsBoardMatched { get; set; }
        }
    }
}
