/*
 * Reads this machine's host name, workgroup and first qualifying Ethernet IPv4 settings once, in
 * the constructor, and exposes them as read-only properties. The values are never refreshed
 * afterwards, so the factory's shared instance reports whatever held when it was first created.
 */
using System;
using System.Net;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Bravevia.Phoenix.Extensions
{
    class PCInfoImpl : IPCInfoExtension
    {
        public PCInfoImpl()
        {
            // Any exception while loading is caught, leaving properties set before the failure in
            // place and the rest null.
            LoadPCInformation();
        }

        public string PCName { get; private set; }
        public string Workgroup { get; private set; }
        public string IPAddress { get; private set; }
        public string IPv4Mask { get; private set; }
        public string DefaultGateWay { get; private set; }

        private void LoadPCInformation()
        {
            try
            {
                // Get pc name
                PCName = Dns.GetHostName();

                // Get workgroup
                int result = 0;
                IntPtr pDomainJoinInfo;
                NetJoinStatus netJoinStatus = NetJoinStatus.NetSetupWorkgroupName;
                result = NativeMethods.NetGetJoinInformation(null, out pDomainJoinInfo, out netJoinStatus);
                // A nonzero result or a join status other than workgroup name both lead to the
                // fixed fallback name below.
                if (result == 0 && netJoinStatus == NetJoinStatus.NetSetupWorkgroupName)
                {
                    // On success the returned pointer is read as a native string holding the
                    // workgroup name.
                    Workgroup = System.Runtime.InteropServices.Marshal.PtrToStringAuto(pDomainJoinInfo);
                }
                else
                {
                    Workgroup = "BRAVEVIA";
                }

                // Get network adapter information
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                // Only the first Ethernet adapter that has both an IPv4 unicast address and a gateway is
                // used. If none qualifies, the three address properties stay null.
                foreach (NetworkInterface adapter in adapters)
                {
                    if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        IPInterfaceProperties adapterProperties = adapter.GetIPProperties();
                        UnicastIPAddressInformation ipv4Address = adapterProperties.UnicastAddresses.FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                        if (ipv4Address != null && adapterProperties.GatewayAddresses.Count > 0)
                        {
                            IPAddress = ipv4Address.Address.ToString();
                            // The mask comes from the same unicast entry, and only the first
                            // gateway is kept when several exist.
                            IPv4Mask = ipv4Address.IPv4Mask.ToString();
                            DefaultGateWay = adapterProperties.GatewayAddresses[0].Address.ToString();

                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go only to the console, so callers cannot tell a failed load from absent
                // data.
                Console.WriteLine(ex.Message);
            }
        }
    }
}
