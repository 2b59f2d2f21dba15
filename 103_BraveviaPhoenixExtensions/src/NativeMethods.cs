using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.Extensions
{
    /// <summary>
    /// Join state returned by NetGetJoinInformation (lmjoin.h NETSETUP_JOIN_STATUS).
    /// </summary>
    public enum NetJoinStatus
    {
        NetSetupUnknownStatus = 0,
        NetSetupUnjoined,
        NetSetupWorkgroupName,
        NetSetupDomainName
    }

    internal static class NativeMethods
    {
        // Windows only; elsewhere the call throws and PCInfoImpl keeps what it read before it.
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern int NetGetJoinInformation(string server, out IntPtr domain, out NetJoinStatus status);
    }
}
