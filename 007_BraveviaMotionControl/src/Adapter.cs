/*
 * Wraps a native ADAPTER record held by pointer and builds managed PhoenixBus objects for it. The
 * constructor stores the pointer and runs Configure. Configure creates the adapter bus and one bus
 * per native bus count, then registers Update as a timer handler on the app thread. On each tick,
 * Update refreshes the adapter bus's first controller and every online controller on the other
 * buses. The firmware, bus-count and error properties read straight through the pointer, and
 * dynamic member access resolves a bus by its name suffix.
 */
using System;

namespace Bravevia.MotionControl
{
    public class Adapter : System.Dynamic.DynamicObject
    {
        public readonly string FnapName;
        public readonly Device Owner;
        internal ControllerAppThread appThread = new ControllerAppThread();
        public PhoenixBus AdapterBus;
        public PhoenixBus[] Buses;
        public bool IsReconnect;
        /// <summary>
        /// Every firmware, bus-count and error property dereferences this pointer, so it must stay
        /// valid for the adapter's whole life.
        /// </summary>
        private unsafe ADAPTER* m_pAdapterSW;
        public unsafe Adapter(Device device, string name, ADAPTER* pAdapter)
        {
          this.FnapName = name;
          this.Owner = device;
          this.m_pAdapterSW = pAdapter;
          // Configure runs before the constructor returns, so the Update timer handler is already
          // registered once the object exists.
          this.Configure();
        }

        public unsafe ADAPTER* pADAPTER
        {
          get
          {
            return this.m_pAdapterSW;
          }
        }

        public bool IsSpruceValid
        {
          get
          {
            // True only from firmware major version 4 upward: version 3 gives false, while 4 or 5
            // gives true.
            if ((int) this.FirmwareVersion < 4)
              return false;
            return true;
          }
        }

        public PhoenixBus AddressAdapterBus
        {
          get
          {
            return this.AdapterBus;
          }
        }

        public PhoenixBus[] AddressBuses
        {
          get
          {
            return this.Buses;
          }
        }

        private unsafe void Configure()
        {
          // A bus that throws while being built, or that reports zero active controllers, is left
          // null, and Update then skips it.
          try
          {
            this.AdapterBus = new PhoenixBus(this, "AdapterBus");
          }
          catch (Exception)
          {
            this.AdapterBus = (PhoenixBus) null;
          }
          if (this.AdapterBus != null && this.AdapterBus.NumofActiveController == (byte) 0)
            this.AdapterBus = (PhoenixBus) null;
          // With zero buses Buses stays null, and Update then refreshes only the adapter bus.
          if ((int) (*this.m_pAdapterSW).nNumofBus == 0)
          {
            this.Buses = (PhoenixBus[]) null;
          }
          else
          {
            this.Buses = new PhoenixBus[(int) (*this.m_pAdapterSW).nNumofBus];
            for (int index = 0; index < (int) (*this.m_pAdapterSW).nNumofBus; ++index)
              this.Buses[index] = new PhoenixBus(this, this.FnapName + ".Bus" + index.ToString());
          }
          this.appThread.AddEventOnTimer(new EventHandler<EventArgs>(this.Update));
        }

        private void Update(object sender, EventArgs e)
        {
          // Only the first controller of the adapter bus is refreshed, and it is refreshed without
          // the online check used for the other buses.
          if (this.AdapterBus != null)
            this.AdapterBus.Controllers[0].Update();
          if (this.Buses == null)
            return;
          foreach (PhoenixBus phoenixBus in this.Buses)
          {
            if (phoenixBus != null && phoenixBus.Controllers != null)
            {
              foreach (Controller controller in phoenixBus.Controllers)
              {
                if (controller != null)
                {
                  // Null buses, null controller arrays and null entries are passed over, and
                  // offline controllers are not updated.
                  bool online = controller.Online;
                  if (online)
                    controller.Update();
                }
              }
            }
          }
        }

        public unsafe byte FirmwareVersion
        {
          get
          {
            return (*this.pADAPTER).nFirmwareVersion;
          }
        }

        public unsafe byte FirmwareMinorVersion
        {
          get
          {
            return (*this.pADAPTER).nFirmwareMinorVersion;
          }
        }

        public unsafe byte FirmwareBuildNo
        {
          get
          {
            return (*this.pADAPTER).nFirmwareBuildNo;
          }
        }

        public unsafe byte NumofBus
        {
          get
          {
            return (*this.pADAPTER).nNumofBus;
          }
        }

        public unsafe ushort ErrorCode
        {
          get
          {
            return (*this.pADAPTER).nErrorCode;
          }
        }

        /// <summary>
        /// A bus by the last part of its driver name ("Bus0" of "Device0.Adapter.Bus0"), so that the
        /// driver names of the buses and their controllers are G paths below the device.
        /// </summary>
        public override bool TryGetMember(System.Dynamic.GetMemberBinder binder, out object result)
        {
          // A null Buses array becomes an empty one, so the lookup yields null and returns false,
          // and the dynamic binder treats the member as missing.
          result = Array.Find(this.Buses ?? new PhoenixBus[0], bus => bus != null && bus.FnapName == this.FnapName + "." + binder.Name);
          return result != null;
        }

    }
}
