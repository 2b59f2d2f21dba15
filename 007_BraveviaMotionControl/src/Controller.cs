using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Base of every controller model (Lambda.dll, Panel.dll, ETH.dll, ...). The port memory is the
    /// controller block that the driver maps for FnapName; the models lay their ports over it, and
    /// the apps added with Add exchange packets with the controller through WriteAppInfo/Dispatch.
    /// </summary>
    public abstract unsafe class Controller
    {
        /// <summary>Emulation of one bit port: the real value, or forced false, or forced true.</summary>
        public enum EMULATE_STATE
        {
            EMULATE_NULL,
            EMULATE_OFF,
            EMULATE_ON,
        }

        private readonly List<IControllerApp> apps = new List<IControllerApp>();
        private readonly CONTROLLER* block;

        protected Controller(PhoenixBus bus, string name, int ctrlNum, bool isBusController)
        {
            Owner = bus;
            FnapName = name;
            CtrlNo = ctrlNum;
            IsBusController = isBusController;
            BusNo = bus.BusNo;
            PortOffset = new Dictionary<string, int>();

            FNAP_CONTROLLER_CONFIGURE fnap = new FNAP_CONTROLLER_CONFIGURE();
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_CONTROLLER_CONFIGURE), sizeof(FNAP_CONTROLLER_CONFIGURE), name, "FnapConfigure");
            bus.Owner.Owner.DeviceIoControl(&fnap.Header);
            if (fnap.Controller == null)
            {
                throw new InvalidOperationException("控制器" + name + "不存在");
            }
            block = fnap.Controller;
            m_pInPortAttributes = block->pInPortBit;

            // Every controller carries the firmware update and the servo monitor.
            Add(new FirmWareUpdate(this));
            Add(new ServoMonitor(this, block->pMonitorUpFifo));
        }

        public PhoenixBus Owner { get; private set; }

        public string FnapName { get; private set; }

        public int CtrlNo { get; private set; }

        public int BusNo { get; private set; }

        public bool IsBusController { get; private set; }

        /// <summary>Model name reported by the controller, e.g. "LD5S" or "LD21L-04".</summary>
        public string TypeName => Marshal.PtrToStringAnsi((IntPtr)block->szTypeName);

        public int NumofAxis => block->nNumofAxis;

        public bool Online => block->bOnline;

        /// <summary>The link of the controller's adapter reports no error.</summary>
        public bool IsConnected => Owner.Owner.ErrorCode == 0;

        public byte FirmwareVersion => block->nFirmwareVersion;

        public byte FirmwareMinorVersion => block->nFirmwareMinorVersion;

        public byte FirmwareBuildNo => block->nFirmwareBuildNo;

        /// <summary>Port name ("X00_Obj") to its offset in the port group; filled by the BitPort constructor.</summary>
        public Dictionary<string, int> PortOffset { get; private set; }

        protected internal InPortBit* m_pInPortAttributes;

        internal PortAttributes* BitPortInAttr => block->pBitPortIn;

        internal PortAttributes* BitPortOutAttr => block->pBitPortOut;

        internal Analog* AnalogIn => block->pAnalogIn;

        internal Analog* AnalogOut => block->pAnalogOut;

        public abstract void SetPortEmulate(string port, EMULATE_STATE emulate);

        public abstract BitPort GetBitPort(string port);

        public abstract int GetPortOffset(string portName);

        protected void Add(IControllerApp app)
        {
            apps.Add(app);
        }

        /// <summary>The app whose AppName is name, or null.</summary>
        public IControllerApp GetApp(string name)
        {
            return apps.Find(a => a.AppName == name);
        }

        /// <summary>Tells the controller which bus servo object it drives (the object id of the servo slave).</summary>
        protected void ConfigureBusServo(byte objectId, bool isSimulated)
        {
            FNAP_BUSSERVO_CONFIGURE fnap = new FNAP_BUSSERVO_CONFIGURE { ObjectId = objectId, IsSimulated = isSimulated };
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_BUSSERVO_CONFIGURE), 0, FnapName, "FnapConfigureBusServo");
            Owner.Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        /// <summary>Queues one app packet (byte 0 is its length) for the controller; false when the link does not take it.</summary>
        public bool WriteAppInfo(byte[] package)
        {
            if (package == null || package.Length == 0 || package.Length > FNAP_APP_INFO.MaxLength)
            {
                return false;
            }
            FNAP_APP_INFO fnap = new FNAP_APP_INFO { Length = package.Length };
            Marshal.Copy(package, 0, (IntPtr)fnap.Data, package.Length);
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_APP_INFO), sizeof(FNAP_APP_INFO), FnapName, "FnapWriteAppInfo");
            Owner.Owner.Owner.DeviceIoControl(&fnap.Header);
            return fnap.Ret;
        }

        /// <summary>Takes the next packet the controller sent up, or null when there is none.</summary>
        private byte[] ReadAppInfo()
        {
            FNAP_APP_INFO fnap = new FNAP_APP_INFO();
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_APP_INFO), sizeof(FNAP_APP_INFO), FnapName, "FnapReadAppInfo");
            Owner.Owner.Owner.DeviceIoControl(&fnap.Header);
            if (!fnap.Ret || fnap.Length <= 0)
            {
                return null;
            }
            byte[] package = new byte[fnap.Length];
            Marshal.Copy((IntPtr)fnap.Data, package, 0, fnap.Length);
            return package;
        }

        /// <summary>Called on the app thread: hands each received packet to the first app that takes it, then runs the apps.</summary>
        internal void Update()
        {
            byte[] package;
            while ((package = ReadAppInfo()) != null)
            {
                foreach (IControllerApp app in apps)
                {
                    if (app.Dispatch(package))
                    {
                        break;
                    }
                }
            }
            foreach (IControllerApp app in apps)
            {
                app.Update();
            }
        }

        /// <summary>Limits of the following-error check of one axis (in pulses).</summary>
        public void ConfigureErrorDetect(ErrorDetect detect, int axis)
        {
            FNAP_ERROR_DETECT fnap = new FNAP_ERROR_DETECT { Axis = axis, Detect = detect };
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_ERROR_DETECT), 0, FnapName, "FnapConfigureErrorDetect");
            Owner.Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        public void SetPErrEnable(int axis, bool enable)
        {
            FNAP_AXIS_VALUE fnap = new FNAP_AXIS_VALUE { Axis = axis, Value = enable ? 1 : 0 };
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_AXIS_VALUE), 0, FnapName, "FnapSetPErrEnable");
            Owner.Owner.Owner.DeviceIoControl(&fnap.Header);
        }

        /// <summary>Alarm state of the following-error check of one axis; 0 is no alarm.</summary>
        public byte GetPErrStatus(int axis)
        {
            FNAP_AXIS_VALUE fnap = new FNAP_AXIS_VALUE { Axis = axis };
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_AXIS_VALUE), sizeof(FNAP_AXIS_VALUE), FnapName, "FnapGetPErrStatus");
            Owner.Owner.Owner.DeviceIoControl(&fnap.Header);
            return (byte)fnap.Value;
        }

        private object GetPortObject(string port)
        {
            PropertyInfo property = GetType().GetProperty(port + "_Obj");
            if (property == null)
            {
                throw new ArgumentException("端口" + port + "不存在");
            }
            return property.GetValue(this, null);
        }

        public PortType GetPortType(string port)
        {
            object portObject = GetPortObject(port);
            if (portObject is BitPort)
            {
                return ((BitPort)portObject).Type;
            }
            if (portObject is AnalogPort)
            {
                return ((AnalogPort)portObject).Type;
            }
            throw new ArgumentException("端口" + port + "不是Bit口或模拟量端口");
        }

        public AnalogPort GetAnalogPort(string port)
        {
            return GetPortObject(port) as AnalogPort;
        }
    }
}
