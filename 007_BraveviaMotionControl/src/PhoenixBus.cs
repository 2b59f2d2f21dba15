using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// One bus of an adapter. The driver reports the model of each controller on it; each one is
    /// built from its model dll (Lambda.dll, Panel.dll, ...) through Device.Config.
    /// </summary>
    public unsafe class PhoenixBus : System.Dynamic.DynamicObject
    {
        public PhoenixBus(Adapter adapter, string name)
        {
            Owner = adapter;
            FnapName = name;

            FNAP_BUS_CONFIGURE fnap = new FNAP_BUS_CONFIGURE();
            FNAP_HEADER.Initialize(out fnap.Header, sizeof(FNAP_BUS_CONFIGURE), sizeof(FNAP_BUS_CONFIGURE), name, "FnapConfigure");
            adapter.Owner.DeviceIoControl(&fnap.Header);
            if (fnap.Bus == null)
            {
                throw new InvalidOperationException("总线" + name + "不存在");
            }
            BusNo = fnap.Bus->nBusNo;
            NumofActiveController = fnap.Bus->nNumofController;
            Controllers = new Controller[NumofActiveController];
            for (int i = 0; i < NumofActiveController; i++)
            {
                string typeName = new string((sbyte*)fnap.Bus->szTypeNames + i * BUS.TypeNameLength);
                // An unsupported model comes back as an Exception object and leaves its slot empty.
                Controllers[i] = global::Device.Config.CreateController(this, typeName, name, i) as Controller;
            }
        }

        public Adapter Owner { get; private set; }

        public string FnapName { get; private set; }

        public int BusNo { get; private set; }

        public byte NumofActiveController { get; private set; }

        public Controller[] Controllers { get; private set; }

        /// <summary>A controller by the last part of its driver name ("Controller0" of "Device0.Adapter.Bus0.Controller0").</summary>
        public override bool TryGetMember(System.Dynamic.GetMemberBinder binder, out object result)
        {
            result = Array.Find(Controllers, c => c != null && c.FnapName == FnapName + "." + binder.Name);
            return result != null;
        }
    }
}
