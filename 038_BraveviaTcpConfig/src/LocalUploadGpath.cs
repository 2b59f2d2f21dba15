/*
 * Plain data holder pairing local path fields with remote path and root fields and a value type;
 * it has no logic.
 */
using System;

namespace Bravevia.TcpConfig
{
    public class LocalUploadGpath
    {
        public string LocalGpath { get; set; }
        public string LocalRealGPath { get; set; }
        public string RemoteGpath { get; set; }
        public string RemoteGRootName { get; set; }
        public OptionValueType Type { get; set; }
    }
}
