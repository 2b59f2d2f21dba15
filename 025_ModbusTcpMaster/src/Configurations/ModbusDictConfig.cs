/*
 * Configuration data: a list of entries, each tying a string key to a register address, a register
 * type and a data type name given as a string.
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.CommunicationDevice;

namespace ModbusTcpMaster.Configurations
{
    public class ModbusDictConfig
    {
        public List<Item> ItemArr { get; set; } = new List<Item>();

        #region 内嵌类
        public class Item : IDictConfigItem
        {
            public String Key { get; set; }
            public UInt16 RegAddress { get; set; }
            public EnumRegType RegType { get; set; }
            public String DataType { get; set; }
        }
        #endregion
    }
}
