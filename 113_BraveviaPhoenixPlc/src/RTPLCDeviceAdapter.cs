/*
 * Wraps a runtime PLC device that is obtained at run time as a dynamic object. Adapt must run
 * first: it looks the device up through AccessorObjectFactory, sets IsAdapted only when a device
 * is found and swallows any lookup error. Until then, linking, starting and stopping do nothing.
 * Start loads the given program text, throws InvalidOperationException with the returned code when
 * that code is non-zero, and starts the device only after a successful load.
 */
using System;
using System.Collections.Generic;

namespace Bravevia.Phoenix.Plc
{
    using Bravevia.Phoenix.Plc.Tc6ToCSharp;

    /// <summary>
    /// Represents RTPLC Device Adapter.
    /// </summary>
    internal class RTPLCDeviceAdapter
    {
        private dynamic rtplcDevice;

        public bool IsAdapted { get; private set; }

        public void Adapt()
        {
            try
            {
                rtplcDevice = AccessorObjectFactory.GetAccessorObject("Phoenix.G.DeviceManager.Device.RTPLC").Value;
                this.IsAdapted = rtplcDevice != null;
            }
            catch
            {
            }
        }

        public void LinkToRTPLCVars(IEnumerable<RTPLCVar> rtplcVars)
        {
            if (!this.IsAdapted)
            {
                return;
            }

            foreach (var rtplcVar in rtplcVars)
            {
                rtplcVar.LinkToRTPLCDevice(rtplcDevice);
            }
        }

        public void Start(string ilstl)
        {
            if (!this.IsAdapted)
            {
                return;
            }

            dynamic ret = rtplcDevice.Load(ilstl);
            if (ret != 0)
            {
                throw new InvalidOperationException(string.Format("RTPLC load failed, error code is {0}", ret));
            }

            rtplcDevice.Start();
        }

        public void Stop()
        {
            if (!this.IsAdapted)
            {
                return;
            }

            rtplcDevice.Stop();
        }
    }
}
