

/*
 * Enumerates connection modes; None uses -1, so the others count from zero.
 */
namespace NcConfig
{
    public enum ConnectMode
    {
        None=-1,
        SingleConnectMode = 0,
        DoubleAreaConnectMode = 1,
        TransferConnectMode = 2,
    }
}
