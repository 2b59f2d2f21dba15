using NcConfig.Machines.Controller.Transfer.Ethernet;
using NcConfig.Machines.Controller.Single;
using NcConfig.Machines.Controller.Single.Ethernet;
using NcConfig.Machines.Controller.Transfer.Com;


namespace NcConfig
{
    public enum ConnectMode
    {
        /// <summary>
        /// None is -1 so that the three real connection modes keep the values 0, 1 and 2.
        /// </summary>
        None=-1,
        SingleConnectMode = 0,
        DoubleAreaConnectMode = 1,
        TransferConnectMode = 2,
    }
}
