/*
 * Holds one configuration option tied to a Phoenix framework path, with its default value, value
 * type and option type (SET unless changed). RealPath builds the lookup key, and RealPathValue
 * reads the live value through that key.
 */
using System;
using Bravevia.Phoenix.Framework;

namespace Bravevia.TcpConfig
{
    public class ConnClientMode
    {
        public string GRootName { get; set; }=String.Empty;

        public string RealGParh { get; set; }=String.Empty;

        public string GParh { get; set; }

        public string DefaultValue { get; set; }=String.Empty;

        public OptionValueType Type { get; set; }

        public OptionType OPType { get; set; } = OptionType.SET;

        public int SelfReset { get; set; }

        public int CloseReset { get; set; }

        public string Desc { get; set; } = string.Empty;

        public string RealPathValue
        {
            get
            {
                object value;
                // A lookup that fails or yields null returns DefaultValue instead.
                if (!Phoenix.Framework.Phoenix.TryGetObject(RealPath, out value) || value == null)
                {
                    return DefaultValue;
                }
                return value.ToString();
            }
        }

        public string RealPath {
            get {
                // An empty RealGParh means the key is built from root and path, so GRootName "Net"
                // and GParh "Port" give "#Net.Port".
                if(RealGParh == "")
                {
                    return "#" + GRootName + "."+GParh;
                }
                else
                {
                    return "#" + RealGParh;
                }
                
                }
        }
    }
}
