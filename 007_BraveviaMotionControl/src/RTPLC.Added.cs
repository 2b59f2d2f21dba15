using System.Reflection;

namespace Bravevia.MotionControl
{
    public partial class RTPLC
    {
        /// <summary>Starts the compiled program in the kernel; false when the kernel refuses it.</summary>
        private unsafe bool Initialize()
        {
            var initialize = new FNAP_PLC_INITIALIZE();
            FNAP_HEADER.Initialize(out initialize.Header, sizeof(FNAP_PLC_INITIALIZE), 0, FnapName, "FnapInitialize");
            return Owner.DeviceIoControl(&initialize.Header);
        }

        public partial class SWPLC
        {
            /// <summary>MBnnn and MAnnn are the nnn-th entries of the bit and analog port arrays of the area.</summary>
            public unsafe SWPLC(PLC_SW* pointer) : base(pointer)
            {
                for (int i = 0; i < BitSWPortsCount; i++)
                {
                    SetPort("MB" + i.ToString("d3"), new OutSWPort<bool>(pointer->bitPorts + i));
                }
                for (int i = 0; i < AnalogSWPortsCount; i++)
                {
                    SetPort("MA" + i.ToString("d3"), new OutSWPort<double>(pointer->analogPorts + i));
                }
            }

            // The MB/MA port properties are get-only, so their backing fields are set.
            private void SetPort(string name, object port)
            {
                typeof(SWPLC).GetField("<" + name + "_Obj>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, port);
            }
        }
    }
}
