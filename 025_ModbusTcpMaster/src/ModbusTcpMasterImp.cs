/*
 * Exposes Modbus TCP reads and writes through string access keys, turning each key into a register
 * type, start address and element count taken from XML dictionary files. LoadDictConfig must run
 * first to fill the key table. Start must run next: it parses the Target, Port and DataFormat
 * entries of the attach string, opens the TCP connection and builds the master object that every
 * later request goes through. ReadByKey and WriteByKey resolve the part of a key before the first
 * dot to a dictionary item, parse any index after it, and dispatch on the item's element type to a
 * per-type helper. Each helper branches on whether the item is an array and whether the key
 * carries an index, computes the register address, and then either sends the request or throws
 * when the register type or shape does not fit. Stop releases the connection, and every request
 * goes to unit id 1.
 */
using ModbusTcpMaster.Configurations;
using ModbusTcpMaster.Exceptions;
using Bravevia.Phoenix.CommunicationDevice;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;

namespace ModbusTcpMaster
{
    /// <summary>
    /// Modbus协议的TCP-Master
    /// </summary>
    public class ModbusTcpMasterImp : IPeripheralInCmt, IAccessByKey
    {
        /// <summary>
        /// Maps the first dot-separated segment of an access key to its dictionary item. It is null
        /// until LoadDictConfig runs, and each call to LoadDictConfig replaces it with a new table.
        /// </summary>
        private Dictionary<string, ModbusDictConfig.Item> _protocolDict;
        /// <summary>
        /// Host device given to Start. Only FindDictConfigItem reads it, to name the source of an
        /// unknown key in its error message.
        /// </summary>
        private IAccessByKey _cmtDevice;
        /// <summary>
        /// Raw attach string kept by Start and cleared by Stop. Parsing in Start reads the
        /// argument, not this field.
        /// </summary>
        private string _attachInfo;
        #region 通讯对象
        /// <summary>
        /// Connection opened by Start and closed by Stop. The master built over it carries every
        /// Modbus request.
        /// </summary>
        private TcpClient _tcp;
        /// <summary>
        /// Master built over _tcp with the data format chosen in Start. Every read and write helper
        /// calls it with the element type as the generic argument and SLAVEID as the unit id.
        /// </summary>
        private NModbusWithDataFormat _master;
        /// <summary>
        /// Fixed unit id sent with every request. No attach-string entry changes it.
        /// </summary>
        private const int SLAVEID = 1;
        /// <summary>
        /// Number of bytes in one 16-bit Modbus register. It turns byte indexes and element sizes
        /// into register offsets.
        /// </summary>
        private const int SIZEOF_WORD = sizeof(ushort);
        #endregion

        #region interface IProtocol
        /// <summary>
        /// Fixed identifier that also appears in the exception messages raised by this class.
        /// </summary>
        public string Name { get { return "ModbusTcpMaster"; } }

        /// <summary>
        /// 从attachInfo中查询key项,并返回value. attachInfo是一串 key-value对, 并以分号间隔. 
        /// 例如:"IP:192.168.1.2; slaveId:2; port:60202" 我们找"port"时返回"60202"
        /// </summary>
        /// <param name="attachInfo"> 格式化的字符串,形如"key1:value1;key2:value2;key3:value3"</param>
        /// <param name="targetKeyword">我们要查询的Key</param>
        /// <returns></returns>
        private string QueryAttachInfo(string attachInfo, string targetKeyword)
        {
            // (1)控制器传入的value是一个以分号,冒号间隔的配置字符串 (2)字符串最后有一个";"
            var query = attachInfo.Split(";".ToArray(), StringSplitOptions.RemoveEmptyEntries).ToList()
                                 .Select(kvstr => new KeyValuePair<string, string>(kvstr.Split(':')[0].Trim(), kvstr.Split(':')[1].Trim())).ToList()
                                 .Where(kv => string.Compare(kv.Key, targetKeyword, true) == 0).ToList();
            // Entries are split on every colon, so only the text between the first and second
            // colon becomes the value. Keys match without regard to case, so "port:502;Port:503;"
            // gives two matches for "Port".
            if (query.Count == 0)
                throw new CdmConfigNotExists($"名为<{Name}的IProtocol在解析attachInfo时找不到<{targetKeyword}>项. attachInfo:<{attachInfo}>");
            // With duplicate keys the last entry wins, so in that example the result is "503".
            return query.Last().Value;
        }

        /// <summary>
        /// Looks up only the text before the first dot, so "D1.3" and "D1" return the same item.
        /// The callers parse the index part separately with AccessKeyInfo. Requires LoadDictConfig
        /// to have filled _protocolDict.
        /// </summary>
        private ModbusDictConfig.Item FindDictConfigItem(string cmtAccesskey)
        {
            var keys = cmtAccesskey.Split(".".ToArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
            //注意:诸如D1.3是一个Bit位
            ModbusDictConfig.Item item;
            // The error message reads _cmtDevice.Name, so this failure path expects Start to have
            // stored a device.
            if (!_protocolDict.TryGetValue(keys[0], out item))
                throw new CdmKeyException($"由cmtDevice<{_cmtDevice.Name}>传来的key<{cmtAccesskey}>不在<{Name}>字典里");
            return item;
        }

        /// <summary>
        /// Rebuilds the key table from scratch on each call, so keys from an earlier call are
        /// dropped. Each file is deserialized as one ModbusDictConfig, and its items are merged
        /// under their Key.
        /// </summary>
        public IEnumerable<IDictConfigItem> LoadDictConfig(IEnumerable<string> dictCfgFilePath)
        {
            _protocolDict = new Dictionary<string, ModbusDictConfig.Item>();
            foreach (var file in dictCfgFilePath)
            {
                // A missing file stops loading partway. Items from earlier files stay in the new
                // table, but nothing is returned.
                if (!File.Exists(file))
                    throw new CdmConfigNotExists(file, DictConfigConstant.DICT_CFGFILE_NOT_EXITS);
                var serializer = new XmlSerializer(typeof(ModbusDictConfig));
                // The using block closes the file even when deserialization throws.
                using (var stream = new FileStream(file, FileMode.Open))
                {
                    var dictConfig = (ModbusDictConfig)serializer.Deserialize(stream);
                    // Dictionary.Add throws ArgumentException when a key repeats, within one file
                    // or across files, so each Key must be unique over the whole set of files.
                    foreach (var item in dictConfig.ItemArr)
                        this._protocolDict.Add(item.Key, item);
                }
            }
            Console.WriteLine($"_protocolDict.Count:{_protocolDict.Count}");
            // The returned list is a new list, so a later reload does not change the list the
            // caller already holds.
            return _protocolDict.Values.Cast<IDictConfigItem>().ToList();
        }

        /// <summary>
        /// Call after LoadDictConfig and before any ReadByKey or WriteByKey. It connects
        /// synchronously and returns true on success. A missing entry, an unparsable address, port
        /// or format, or a refused connection surfaces as an exception, never as false. The device
        /// and attach string are stored before parsing, so they stay set even when a later step
        /// throws.
        /// </summary>
        public bool Start(IAccessByKey cmtDevice, string attachInfo)
        {
            Console.WriteLine("ModbusTcpMasterImp.Start(" + attachInfo + ")");
            _cmtDevice = cmtDevice;
            _attachInfo = attachInfo;

            // Three entries are required: Target must parse as an IP address, Port as an int
            // within the range IPEndPoint accepts (0 to 65535), and DataFormat as the name of an
            // EnumDataFormat member. Enum.Parse here compares names case-sensitively.
            var ip = IPAddress.Parse(QueryAttachInfo(attachInfo, "Target"));
            var port = int.Parse(QueryAttachInfo(attachInfo, "Port"));
            var dataFormat = (EnumDataFormat) Enum.Parse(typeof(EnumDataFormat), QueryAttachInfo(attachInfo,"DataFormat"));
            _tcp = new TcpClient();
            // Connect blocks until the TCP handshake completes or fails.
            _tcp.Connect(new IPEndPoint(ip, port));
            // The master wraps the already connected client, so it has to be created after
            // Connect.
            _master = NModbusWithDataFormat.CreateMaster(_tcp, dataFormat);

            return true;
        }

        /// <summary>
        /// The null-conditional calls skip the close and dispose when Start never ran. _tcp and
        /// _master keep their references afterwards, so Start must run again before further
        /// requests.
        /// </summary>
        public bool Stop()
        {
            _cmtDevice = null;
            _attachInfo = null;
            _tcp?.Close();
            _master?.Dispose();
            return true;
        }

        /// <summary>
        /// Checks only the segment before the first dot. "D1.99" reports true whenever "D1" exists,
        /// even if 99 is beyond the item's capacity or the item takes no index. An empty key, or
        /// one made only of dots, leaves no segment, and First() throws InvalidOperationException.
        /// </summary>
        public bool IsKeyExists(string accessKey)
        {
            var keys = accessKey.Split(".".ToArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
            var dictTreeKey = keys.First();
            return _protocolDict.ContainsKey(dictTreeKey);
        }

        /// <summary>
        /// Dispatches on the item's element type to a helper that returns a boxed object, which is
        /// then unboxed into T. T must therefore be exactly the type the helper produced: the
        /// element type for a scalar or indexed element, whatever the master returns for a
        /// whole-array read, and bool for a bit read from a 16- or 32-bit item. Any other T makes
        /// the cast throw InvalidCastException.
        /// </summary>
        public T ReadByKey<T>(string accessKey)
        {
            var dictItem = FindDictConfigItem(accessKey);
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);
            // AccessKeyInfo parses the optional index after the dot. Whether an index is present
            // selects one of the four branches in every helper.
            var key = new AccessKeyInfo(accessKey);

            object rtn;
            switch (dataTypeInfo.ElementType)
            {
                case TypeCode.Boolean:
                    rtn = ReadBool(key, dictItem);
                    break;
                case TypeCode.Byte:
                    rtn = ReadByte(key, dictItem);
                    break;
                case TypeCode.Int16:
                    rtn = Read16Bit32Bit<short>(key, dictItem);
                    break;
                case TypeCode.UInt16:
                    rtn = Read16Bit32Bit<ushort>(key, dictItem);
                    break;
                case TypeCode.Int32:
                    rtn = Read16Bit32Bit<int>(key, dictItem);
                    break;
                case TypeCode.UInt32:
                    rtn = Read16Bit32Bit<uint>(key, dictItem);
                    break;
                case TypeCode.Single:
                    rtn = ReadFloat(key, dictItem);
                    break;
                case TypeCode.Double:
                    rtn = ReadDouble(key, dictItem);
                    break;
                // Any element type other than the eight handled above, such as Int64 or String, is
                // rejected here before any network request.
                default:
                    throw new CdmDictConfigFault($"ReadByKey() {Name}无法处理cmtAccesskey<{accessKey}>的DataType<{dictItem.DataType}>");
            }
            return (T)rtn;
        }

        /// <summary>
        /// Bytes are packed two per register, so a byte index maps to register index / 2 and to
        /// position index % 2 within the two bytes read from it. Only holding and input registers
        /// hold bytes. A byte item mapped to any other register type falls through to the final
        /// exception.
        /// </summary>
        private object ReadByte(AccessKeyInfo accessKey, ModbusDictConfig.Item dictItem)
        {
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);

            if (dataTypeInfo.IsArray && accessKey.HasTargetIndex) //当Key不是普通byte,而是byte数组,而且有下标
            {
                // Indexes at or above Capacity are rejected before any request is sent. With
                // Capacity 10, indexes 0 to 9 pass.
                if (accessKey.TargetIndex >= dataTypeInfo.Capacity)
                    throw new CdmOutofRangeException($"待查询的cmtKey<{accessKey}>超出了<{dictItem.DataType}>边界");
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    // With RegAddress 100 and index 5, register 102 is read, and element 5 % 2 = 1
                    // of the returned pair is the result.
                    int address = dictItem.RegAddress + accessKey.TargetIndex / SIZEOF_WORD;
                    return _master.ReadHoldingRegisters<byte>(SLAVEID, (ushort)address,SIZEOF_WORD)[accessKey.TargetIndex% SIZEOF_WORD];
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    int address = dictItem.RegAddress + accessKey.TargetIndex / SIZEOF_WORD;
                    return _master.ReadInputRegisters<byte>(SLAVEID, (ushort)address,SIZEOF_WORD)[accessKey.TargetIndex% SIZEOF_WORD];
                }
            }
            else if (!dataTypeInfo.IsArray && accessKey.HasTargetIndex)
            {
                // A plain byte item cannot take an index.
                throw new DenyOperateException($"Key_DataType_RegType不匹配. AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}>");
            }
            else if (dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    // Whole array: Capacity is passed as the count, and the returned array itself
                    // is the result.
                    return _master.ReadHoldingRegisters<byte>(SLAVEID, dictItem.RegAddress, dataTypeInfo.Capacity);
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    return _master.ReadInputRegisters<byte>(SLAVEID, dictItem.RegAddress, dataTypeInfo.Capacity);
                }
            }
            else if (!dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    throw new CdmForbidOperationException(
                        $"Modbus无法设置出来对单个byte的查询地址,不应该对Byte类型单独查询.AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}> ","FORBID_READ_BYTE");
                    //因为Bit和Byte的RegAddress是从0字节开始的
                    //但是为了方便config描述不能从零bit开始，所以Byte与Bit按照同一个从1byte开始的地址去查询
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    throw new CdmForbidOperationException(
                        $"Modbus无法设置出来对单个byte的查询地址,不应该对Byte类型单独查询.AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}> ", "FORBID_READ_BYTE");
                }
            }
            else
                Trace.Assert(false, "编程错误,此处遗漏了条件分类");
            // Reached when the register type is neither a holding nor an input register, for
            // example a byte item mapped to coils.
            throw new DenyOperateException($"Key_DataType_RegType不匹配.  AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}>");
        }

        /// <summary>
        /// Bits come from coils or discrete inputs, one address per element, so an index is added
        /// to RegAddress directly. A bool item mapped to any other register type ends in the final
        /// exception.
        /// </summary>
        private object ReadBool(AccessKeyInfo accessKey, ModbusDictConfig.Item dictItem)
        {
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);
            if (dataTypeInfo.IsArray && accessKey.HasTargetIndex) //当Key不是普通byte,而是byte数组,而且有下标
            {
                if (accessKey.TargetIndex >= dataTypeInfo.Capacity)
                    throw new CdmOutofRangeException($"待查询的cmtKey<{accessKey}>超出了<{dictItem.DataType}>边界");
                if (dictItem.RegType == EnumRegType.Coil)
                {
                    // With RegAddress 10 and index 3, the single coil at 13 is read. Single()
                    // requires exactly one value in the reply.
                    return _master.ReadCoils(SLAVEID, (ushort)(dictItem.RegAddress + accessKey.TargetIndex), 1).Single();
                }
                if (dictItem.RegType == EnumRegType.DiscreteInput)
                {
                    return _master.ReadInputs(SLAVEID, (ushort)(dictItem.RegAddress + accessKey.TargetIndex), 1).Single();
                }
            }
            else if (!dataTypeInfo.IsArray && accessKey.HasTargetIndex)
            {
                // A scalar bit item cannot take an index.
                throw new DenyOperateException($"Key_DataType_RegType不匹配. AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}>");
            }
            else if (dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.Coil)
                {
                    // Whole array: Capacity bits starting at RegAddress come back as one array
                    // result.
                    return _master.ReadCoils(SLAVEID, dictItem.RegAddress, dataTypeInfo.Capacity);
                }
                if (dictItem.RegType == EnumRegType.DiscreteInput)
                {
                    return _master.ReadInputs(SLAVEID, dictItem.RegAddress, dataTypeInfo.Capacity);
                }
            }
            else if (!dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.Coil)
                {
                    // Scalar bit: one coil or one input is read at RegAddress.
                    return _master.ReadCoils(SLAVEID, dictItem.RegAddress, 1).Single();
                }
                if (dictItem.RegType == EnumRegType.DiscreteInput)
                {
                    return _master.ReadInputs(SLAVEID, dictItem.RegAddress, 1).Single();
                }
            }
            else
                Trace.Assert(false, "编程错误,此处遗漏了条件分类");
            throw new DenyOperateException($"Key_DataType_RegType不匹配.  AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}>");
        }

        /// <summary>
        /// 当ModBus读取16bit 或32bit时的逻辑,
        /// </summary>
        /// <typeparam name="T">可为 short ushort int, uint</typeparam>
        /// <param name="accessKey"></param>
        /// <param name="dictItem"></param>
        /// <returns></returns>
        private object Read16Bit32Bit<T>(AccessKeyInfo accessKey, ModbusDictConfig.Item dictItem) where T : struct
        {
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);
            if (dataTypeInfo.IsArray && accessKey.HasTargetIndex) //当Key不是普通byte,而是byte数组,而且有下标
            {
                if (accessKey.TargetIndex >= dataTypeInfo.Capacity)
                    throw new CdmOutofRangeException($"待查询的cmtKey<{accessKey}>超出了<{dictItem.DataType}>边界");
                // Each element spans Helper.SizeOf<T>() / 2 registers. If that size is 4 for int,
                // index 3 of an int array at RegAddress 200 starts at register 206, while a 2-byte
                // short at the same index starts at 203.
                int registerAddressOffset = accessKey.TargetIndex * (Helper.SizeOf<T>() / SIZEOF_WORD);
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    return _master.ReadHoldingRegisters<T>(SLAVEID, (ushort)(dictItem.RegAddress + registerAddressOffset), 1).Single();
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    return _master.ReadInputRegisters<T>(SLAVEID, (ushort)(dictItem.RegAddress + registerAddressOffset), 1).Single();
                }
            }
            else if (!dataTypeInfo.IsArray && accessKey.HasTargetIndex)
            {
                // A non-array 16- or 32-bit item with an index is read as a bit field. The index
                // picks one bit of the value, and the result is a bool, not T.
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    var registerValue = _master.ReadHoldingRegisters<T>(SLAVEID, dictItem.RegAddress, 1).Single();
                    // dynamic lets >> and & apply to the generic T at run time. Value 5 (binary
                    // 101) with index 2 gives (5 >> 2) & 1 = 1, so true; with index 1 it gives 0,
                    // so false.
                    var bitValue = ((dynamic)registerValue >> accessKey.TargetIndex) & 1;
                    return bitValue == 1;
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    var registerValue = _master.ReadInputRegisters<T>(SLAVEID, dictItem.RegAddress, 1).Single();
                    var bitValue = ((dynamic)registerValue >> accessKey.TargetIndex) & 1;
                    return bitValue == 1;
                }
            }
            else if (dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    // Whole array: the master's result for Capacity elements from RegAddress is
                    // returned as is.
                    return _master.ReadHoldingRegisters<T>(SLAVEID, dictItem.RegAddress, dataTypeInfo.Capacity);
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    return _master.ReadInputRegisters<T>(SLAVEID, dictItem.RegAddress, dataTypeInfo.Capacity);
                }
            }
            else if (!dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    return _master.ReadHoldingRegisters<T>(SLAVEID, dictItem.RegAddress, 1).Single();

                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    return _master.ReadInputRegisters<T>(SLAVEID, dictItem.RegAddress, 1).Single();

                }
            }
            else
                Trace.Assert(false, "编程错误,此处遗漏了条件分类");
            // Reached for register types other than holding and input registers, for example
            // coils.
            throw new DenyOperateException($"Key_DataType_RegType不匹配.  AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dictItem.RegType}>");
        }

        /// <summary>
        /// Same four-way structure as the integer reader. Each float element takes sizeof(float) /
        /// 2 = 2 registers, and floats have no bit access.
        /// </summary>
        private object ReadFloat(AccessKeyInfo accessKey, ModbusDictConfig.Item dictItem)
        {
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);
            if (dataTypeInfo.IsArray && accessKey.HasTargetIndex) //当Key不是普通byte,而是byte数组,而且有下标
            {
                if (accessKey.TargetIndex >= dataTypeInfo.Capacity)
                    throw new CdmOutofRangeException($"待查询的cmtKey<{accessKey}>超出了<{dictItem.DataType}>边界");
                // Index 4 starts 8 registers past RegAddress.
                int registerAddressOffset = accessKey.TargetIndex * (sizeof(float) / SIZEOF_WORD);
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    return _master.ReadHoldingRegisters<float>(SLAVEID, (ushort)(dictItem.RegAddress + registerAddressOffset), 1).Single();
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    return _master.ReadInputRegisters<float>(SLAVEID, (ushort)(dictItem.RegAddress + registerAddressOffset), 1).Single();
                }
            }
            else if (!dataTypeInfo.IsArray && accessKey.HasTargetIndex)
            {
                // Unlike the integer items, float items do not support bit access by index.
                throw new DenyOperateException($"Key_DataType_RegType不匹配. AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}>");
            }
            else if (dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    return _master.ReadHoldingRegisters<float>(SLAVEID, dictItem.RegAddress, dataTypeInfo.Capacity);
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    return _master.ReadInputRegisters<float>(SLAVEID, dictItem.RegAddress, dataTypeInfo.Capacity);
                }
            }
            else if (!dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    var registerValue = _master.ReadHoldingRegisters<float>(SLAVEID, dictItem.RegAddress, 1).Single();
                    var bytes = BitConverter.GetBytes(registerValue);
                    return BitConverter.ToSingle(bytes, 0);
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    var registerValue = _master.ReadInputRegisters<float>(SLAVEID, dictItem.RegAddress, 1).Single();
                    var bytes = BitConverter.GetBytes(registerValue);
                    return BitConverter.ToSingle(bytes, 0);
                }
            }
            else
                Trace.Assert(false, "编程错误,此处遗漏了条件分类");
            throw new DenyOperateException($"Key_DataType_RegType不匹配.  AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}>");
        }

        /// <summary>
        /// Doubles take sizeof(double) / 2 = 4 registers each, so index 2 starts 8 registers past
        /// RegAddress. Otherwise this mirrors ReadFloat.
        /// </summary>
        private object ReadDouble(AccessKeyInfo accessKey, ModbusDictConfig.Item dictItem)
        {
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);
            if (dataTypeInfo.IsArray && accessKey.HasTargetIndex) //当Key不是普通byte,而是byte数组,而且有下标
            {
                if (accessKey.TargetIndex >= dataTypeInfo.Capacity)
                    throw new CdmOutofRangeException($"待查询的cmtKey<{accessKey}>超出了<{dictItem.DataType}>边界");
                int registerAddressOffset = accessKey.TargetIndex * (sizeof(double) / SIZEOF_WORD);
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    return _master.ReadHoldingRegisters<double>(SLAVEID, (ushort)(dictItem.RegAddress + registerAddressOffset), 1).Single();
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    return _master.ReadInputRegisters<double>(SLAVEID, (ushort)(dictItem.RegAddress + registerAddressOffset), 1).Single();
                }
            }
            else if (!dataTypeInfo.IsArray && accessKey.HasTargetIndex)
            {
                // Double items take no bit index.
                throw new DenyOperateException($"Key_DataType_RegType不匹配. AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}>");
            }
            else if (dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    return _master.ReadHoldingRegisters<double>(SLAVEID, dictItem.RegAddress, dataTypeInfo.Capacity);
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    return _master.ReadInputRegisters<double>(SLAVEID, dictItem.RegAddress, dataTypeInfo.Capacity);
                }
            }
            else if (!dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    var registerValue = _master.ReadHoldingRegisters<double>(SLAVEID, dictItem.RegAddress, 1).Single();
                    var bytes = BitConverter.GetBytes(registerValue);
                    return BitConverter.ToDouble(bytes, 0);
                }
                if (dictItem.RegType == EnumRegType.InputRegister)
                {
                    var registerValue = _master.ReadInputRegisters<double>(SLAVEID, dictItem.RegAddress, 1).Single();
                    var bytes = BitConverter.GetBytes(registerValue);
                    return BitConverter.ToDouble(bytes, 0);
                }
            }
            else
                Trace.Assert(false, "编程错误,此处遗漏了条件分类");
            throw new DenyOperateException($"Key_DataType_RegType不匹配.  AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}>");
        }

        /// <summary>
        /// Mirrors ReadByKey with the same element-type dispatch. The value is passed as object, so
        /// each helper casts it back, and an unboxing cast needs the exact runtime type: an int
        /// passed for an Int16 item throws InvalidCastException. Every helper either sends a
        /// request and returns true or throws, so false is never returned.
        /// </summary>
        public bool WriteByKey<T>(string accessKey, T value)
        {
            var dictItem = FindDictConfigItem(accessKey);
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);
            var key = new AccessKeyInfo(accessKey);

            bool rtn = false;
            switch (dataTypeInfo.ElementType)
            {
                case TypeCode.Boolean:
                    rtn = WriteBool(key, dictItem, value);
                    break;
                case TypeCode.Byte:
                    rtn = WriteByte(key, dictItem, value);
                    break;
                case TypeCode.Int16:
                    rtn = Write16bit32bit<short>(key, dictItem, value);
                    break;
                case TypeCode.UInt16:
                    rtn = Write16bit32bit<ushort>(key, dictItem, value);
                    break;
                case TypeCode.Int32:
                    rtn = Write16bit32bit<int>(key, dictItem, value);
                    break;
                case TypeCode.UInt32:
                    rtn = Write16bit32bit<uint>(key, dictItem, value);
                    break;
                case TypeCode.Single:
                    rtn = WriteFloat(key, dictItem, value);
                    break;
                case TypeCode.Double:
                    rtn = WriteDouble(key, dictItem, value);
                    break;
                default:
                    throw new CdmDictConfigFault($"WriteByKey() {Name}无法处理cmtAccesskey<{accessKey}>的DataType<{dataTypeInfo.ElementType}>");
            }
            return rtn;
        }

        /// <summary>
        /// Only coils are written. A bool item mapped to discrete inputs, which are read-only in
        /// Modbus, or to any register type falls through to the final exception.
        /// </summary>
        private bool WriteBool(AccessKeyInfo accessKey, ModbusDictConfig.Item dictItem, object value)
        {
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);
            if (dataTypeInfo.IsArray && accessKey.HasTargetIndex) //当Key不是普通byte,而是byte数组,而且有下标
            {
                if (accessKey.TargetIndex >= dataTypeInfo.Capacity)
                    throw new CdmOutofRangeException($"待写入的cmtKey<{accessKey}>超出了<{dictItem.DataType}>边界");
                if (dictItem.RegType == EnumRegType.Coil)
                {
                    // Indexed element: the one coil at RegAddress + index is written. A value that
                    // is not a bool makes the cast throw.
                    _master.WriteSingleCoil(SLAVEID, (ushort)(dictItem.RegAddress + accessKey.TargetIndex), (bool)value);
                    return true;
                }
            }
            else if (!dataTypeInfo.IsArray && accessKey.HasTargetIndex)
            {
                throw new DenyOperateException($"Key_DataType_RegType不匹配. AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dictItem.RegType}>");
            }
            else if (dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.Coil)
                {
                    bool[] coilValues = (bool[])value;
                    int arrayLength = coilValues.Length;
                    // Length must be from 1 to Capacity. A shorter array writes only its own coils
                    // from RegAddress: with Capacity 8 and 3 values, coils RegAddress to
                    // RegAddress + 2 change and the rest keep their state.
                    if (arrayLength <= 0 || dataTypeInfo.Capacity < arrayLength)
                        throw new CdmOutofRangeException($"写入的数据长度<{arrayLength}>超出容量<{dataTypeInfo.Capacity}>");
                    _master.WriteMultipleCoils(SLAVEID, dictItem.RegAddress, coilValues);
                    return true;
                }
            }
            else if (!dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.Coil)
                {
                    // Scalar bit: one coil at RegAddress, with value required to be a bool.
                    _master.WriteSingleCoil(SLAVEID, dictItem.RegAddress, (bool)value);
                    return true;
                }
            }
            else
                Trace.Assert(false, "编程错误,此处遗漏了条件分类");
            throw new DenyOperateException($"Key_DataType_RegType不匹配.  AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dictItem.RegType}>");
        }

        /// <summary>
        /// Only holding registers take bytes, because input registers are read-only in Modbus.
        /// Bytes are packed two per register, as in ReadByte.
        /// </summary>
        private bool WriteByte(AccessKeyInfo accessKey, ModbusDictConfig.Item dictItem, object value)
        {
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);

            if (dataTypeInfo.IsArray && accessKey.HasTargetIndex) //当Key不是普通byte,而是byte数组,而且有下标
            {
                if (accessKey.TargetIndex >= dataTypeInfo.Capacity)
                    throw new CdmOutofRangeException($"待查询的cmtKey<{accessKey}>超出了<{dictItem.DataType}>边界");
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    // One byte cannot be sent alone, so the whole register is read, one of its two
                    // bytes is replaced, and both are written back. Index 3 rewrites register
                    // RegAddress + 1 with its byte 1 changed and byte 0 kept as read.
                    int address = dictItem.RegAddress + accessKey.TargetIndex / SIZEOF_WORD;
                    var wordBytes = _master.ReadHoldingRegisters<byte>(SLAVEID, (ushort)address,SIZEOF_WORD);
                    wordBytes[accessKey.TargetIndex% SIZEOF_WORD] = (byte)value;
                    _master.WriteMultipleRegisters<byte>(SLAVEID, (ushort)address, wordBytes);
                    return true;
                }
            }
            else if (!dataTypeInfo.IsArray && accessKey.HasTargetIndex)
            {
                throw new DenyOperateException($"Key_DataType_RegType不匹配. AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}>");
            }
            else if (dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    var dataBytes = (byte[])value;
                    // An array exactly Capacity long is written unchanged.
                    if (dataBytes.Length == dataTypeInfo.Capacity)
                    {
                        _master.WriteMultipleRegisters<byte>(SLAVEID, dictItem.RegAddress, dataBytes);
                    }
                    else
                    {
                        if (dataBytes.Length > dataTypeInfo.Capacity)
                            throw new CdmOutofRangeException("传入数据大于目标容量", CdmErrorCodeStr.DATA_TOO_LARGE);
                        // Shorter data gets a zero byte and is padded to whole registers. Five
                        // bytes become six with one zero, four bytes become six with two zeros,
                        // and an empty array becomes two zeros written to one register.
                        var byteList = dataBytes.ToList();
                        byteList.Add(0); //相当于0截断符, 以宣告字符串的终止
                        if (byteList.Count % SIZEOF_WORD == 1) //不是奇数就不用补奇数长度的字符串了, byteList.Add(0)已经把长度变为偶数了
                            byteList.Add(0);
                        var newArray = byteList.ToArray();
                        _master.WriteMultipleRegisters<byte>(SLAVEID, dictItem.RegAddress, newArray);
                    }
                    return true;
                }
            }
            else if (!dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                // Scalar byte items are refused, as they are on the read side.
                throw new CdmForbidOperationException(
                    $"Modbus无法设置出来对单个byte的地址,不应该对Byte类型单独写入.AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}> ", "FORBID_WRITE_BYTE");
            }
            else
                Trace.Assert(false, "编程错误,此处遗漏了条件分类");
            throw new DenyOperateException($"Key_DataType_RegType不匹配.  AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dictItem.RegType}>");
        }

        /// <summary>
        /// Writes go to holding registers only. Every branch uses WriteMultipleRegisters, even for
        /// a single value.
        /// </summary>
        private bool Write16bit32bit<T>(AccessKeyInfo accessKey, ModbusDictConfig.Item dictItem, object value) where T : struct
        {
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);
            if (dataTypeInfo.IsArray && accessKey.HasTargetIndex) //当Key不是普通byte,而是byte数组,而且有下标
            {
                if (accessKey.TargetIndex >= dataTypeInfo.Capacity)
                    throw new CdmOutofRangeException($"待查询的cmtKey<{accessKey}>超出了<{dictItem.DataType}>边界");
                // Same offset rule as Read16Bit32Bit. If a uint's size is 4, index 2 starts 4
                // registers past RegAddress.
                int registerAddressOffset = accessKey.TargetIndex * (Helper.SizeOf<T>() / SIZEOF_WORD);
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    // (T)value needs a boxed T exactly. For an Int32 item an int works, while a
                    // long or a short throws.
                    _master.WriteMultipleRegisters<T>(SLAVEID, (ushort)(dictItem.RegAddress + registerAddressOffset), new[] { (T)value });
                    return true;
                }
            }
            else if (!dataTypeInfo.IsArray && accessKey.HasTargetIndex)
            {
                //用户期待的目标类型bool
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    // Bit write is a read-modify-write: the current value is read, Helper.SetToBit
                    // sets the indexed bit from userExpectationTrue, and the whole value is
                    // written back, so the other bits keep what was read.
                    var oldValue = _master.ReadHoldingRegisters<T>(SLAVEID, dictItem.RegAddress, 1).Single();
                    var userExpectationTrue = 0;

                    //事实上bit值必须是bool类型
                    bool val;
                    if (value is bool)
                    {
                        val = (bool) value;
                        // A bool is turned into 1 or 0, the form Helper.SetToBit receives.
                        userExpectationTrue = val ? 1 : 0;
                    }
                    else
                    {
                        throw new DenyOperateException($"按bit设定时只能接受bool值, 实际为{value.GetType().Name},值为{value}");
                    }

                    var newValue = Helper.SetToBit(oldValue, accessKey.TargetIndex, userExpectationTrue);
                    _master.WriteMultipleRegisters<T>(SLAVEID, dictItem.RegAddress, new[] { newValue });
                    return true;
                }
            }
            else if (dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    // Whole array: value must be a T[] of the item's element type, and it is
                    // written from RegAddress in one request.
                    _master.WriteMultipleRegisters<T>(SLAVEID, dictItem.RegAddress, (T[])value);
                    return true;
                }
            }
            else if (!dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    // Scalar: one element written at RegAddress, under the same exact-type rule
                    // for the cast.
                    _master.WriteMultipleRegisters<T>(SLAVEID, dictItem.RegAddress,new[] { (T)value });
                    return true;
                }
            }
            else
                Trace.Assert(false, "编程错误,此处遗漏了条件分类");
            throw new DenyOperateException($"Key_DataType_RegType不匹配.  AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dictItem.RegType}>");
        }

        /// <summary>
        /// Holding registers only, two registers per float, following the same four-way structure
        /// as the other writers.
        /// </summary>
        private bool WriteFloat(AccessKeyInfo accessKey, ModbusDictConfig.Item dictItem, object value)
        {
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);
            if (dataTypeInfo.IsArray && accessKey.HasTargetIndex) //当Key不是普通byte,而是byte数组,而且有下标
            {
                if (accessKey.TargetIndex >= dataTypeInfo.Capacity)
                    throw new CdmOutofRangeException($"待查询的cmtKey<{accessKey}>超出了<{dictItem.DataType}>边界");
                // Two registers per float, matching sizeof(float) / 2 in ReadFloat. Index 3 starts
                // at RegAddress + 6.
                int registerAddressOffset = accessKey.TargetIndex * 2;
                if (dictItem.RegType == EnumRegType.HoldingRegister) //floatHi floatLo 高位浮点寄存器在前, 高位浮点寄存器 低位浮点寄存器, 2个short一个Float
                {
                    _master.WriteMultipleRegisters<float>(SLAVEID, (ushort)(dictItem.RegAddress + registerAddressOffset), new[] { (float)value });
                    return true;
                }
            }
            else if (!dataTypeInfo.IsArray && accessKey.HasTargetIndex)
            {
                // Float items take no bit index.
                throw new DenyOperateException($"Key_DataType_RegType不匹配. AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}>");
            }
            else if (dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    // value must be a float[]. A double[] or a single boxed float makes the cast
                    // throw.
                    _master.WriteMultipleRegisters<float>(SLAVEID, dictItem.RegAddress, (float[])value);
                    return true;
                }
            }
            else if (!dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    _master.WriteMultipleRegisters<float>(SLAVEID, dictItem.RegAddress, new[] { (float)value });
                    return true;
                }
            }
            else
                Trace.Assert(false, "编程错误,此处遗漏了条件分类");
            throw new DenyOperateException($"Key_DataType_RegType不匹配.  AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dictItem.RegType}>");
        }

        /// <summary>
        /// Same as WriteFloat with four registers per double. Index 2 starts at RegAddress + 8.
        /// </summary>
        private bool WriteDouble(AccessKeyInfo accessKey, ModbusDictConfig.Item dictItem, object value)
        {
            var dataTypeInfo = DictItemDataTypeInfoHelper.GetDataTypeInfo(dictItem);
            if (dataTypeInfo.IsArray && accessKey.HasTargetIndex) //当Key不是普通byte,而是byte数组,而且有下标
            {
                if (accessKey.TargetIndex >= dataTypeInfo.Capacity)
                    throw new CdmOutofRangeException($"待查询的cmtKey<{accessKey}>超出了<{dictItem.DataType}>边界");
                int registerAddressOffset = accessKey.TargetIndex * (sizeof(double) / SIZEOF_WORD);
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    _master.WriteMultipleRegisters<double>(SLAVEID, (ushort)(dictItem.RegAddress + registerAddressOffset),new []{ (double)value });
                    return true;
                }
            }
            else if (!dataTypeInfo.IsArray && accessKey.HasTargetIndex)
            {
                throw new DenyOperateException($"Key_DataType_RegType不匹配. AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dataTypeInfo.ElementType}>");
            }
            else if (dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    _master.WriteMultipleRegisters<double>(SLAVEID, dictItem.RegAddress, (double[])value);
                    return true;
                }
            }
            else if (!dataTypeInfo.IsArray && !accessKey.HasTargetIndex)
            {
                if (dictItem.RegType == EnumRegType.HoldingRegister)
                {
                    // value must be a boxed double. A float passed here throws on the unboxing
                    // cast.
                    _master.WriteMultipleRegisters<double>(SLAVEID, dictItem.RegAddress, new [] { (double)value });
                    return true;
                }
            }
            else
                Trace.Assert(false, "编程错误,此处遗漏了条件分类");
            // Reached for register types other than holding registers, including input registers,
            // coils and discrete inputs.
            throw new DenyOperateException($"Key_DataType_RegType不匹配.  AccessKey<{accessKey}> DataType<{dictItem.DataType}> RegType<{dictItem.RegType}>");
        }

        #endregion

    }
}
