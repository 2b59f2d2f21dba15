namespace NcConfig
{
    /// <summary>A row of the labeller IP table of the page.</summary>
    public class IPInfos
    {
        public IPInfos() : this(string.Empty) { }

        public IPInfos(string ip)
        {
            IP = ip;
        }

        public string IP { get; set; }
    }

    /// <summary>A labeller of NcAdapter.xml: its IP and the OPC client file of its adapter.</summary>
    public class Equipment
    {
        public string Ip { get; set; }
        public string FilePath { get; set; }
    }
}
