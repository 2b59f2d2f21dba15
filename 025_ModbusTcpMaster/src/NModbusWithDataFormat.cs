/*
 * Wraps an NModbus master and converts register bytes between the device's DataFormat and the
 * host's own byte order. Coil and discrete-input calls pass straight through. Register reads send
 * a custom read request, take back the raw data bytes, reorder each value's bytes in place with
 * EndianConvert and decode them with BitConvertTo. Register writes run the other way, encoding
 * with ToByteArray and converting to DataFormat before one Write Multiple Registers request.
 */
using ModbusTcpMaster;
using ModbusTcpMaster.Exceptions;
using ModbusTcpMaster.NModbusEnhance;
using NModbus;
using System;
using System.IO;
using System.Net.Sockets;
using Bravevia.Phoenix.CommunicationDevice;

namespace ModbusTcpMaster
{
    /// <summary>
    /// 涵盖数据格式封装了NModbus.IModbusMaster
    /// </summary>
    class NModbusWithDataFormat
    {
        /// <summary>
        /// BitConverter works in host order, so this is DCBA on little-endian hosts and ABCD
        /// otherwise; EndianConvert maps between it and DataFormat so BitConverter can decode or
        /// encode the bytes.
        /// </summary>
        private static readonly EnumDataFormat SYS_DATAFORMAT = BitConverter.IsLittleEndian ? EnumDataFormat.DCBA : EnumDataFormat.ABCD;

        private NModbus.IModbusMaster _master;
        public EnumDataFormat DataFormat { get; }

        /// <summary>
        /// The constructor is private, so instances come from here, with ModbusFactory building the
        /// TCP master over the given client.
        /// </summary>
        public static NModbusWithDataFormat CreateMaster(TcpClient tcp,EnumDataFormat  dataFormat)
        {
            return new NModbusWithDataFormat(new ModbusFactory().CreateMaster(tcp), dataFormat); 
        }

        private NModbusWithDataFormat(NModbus.IModbusMaster rawMaster, EnumDataFormat dataFormat)
        {
            this._master = rawMaster;
            DataFormat = dataFormat;
        }

        /// <summary>
        /// The null-conditional call makes a second Dispose a no-op; after it, any read or write
        /// dereferences a null master.
        /// </summary>
        public void Dispose()
        {
            _master?.Dispose();
            _master = null;
        }

        #region Read
        /// <summary>
        /// Bit-valued reads and writes need no byte-order handling, so these pass straight to
        /// NModbus.
        /// </summary>
        public bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return _master.ReadCoils(slaveAddress, startAddress, numberOfPoints);
        }
        public bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return _master.ReadInputs(slaveAddress, startAddress, numberOfPoints);
        }
        public T[] ReadInputRegisters<T>(byte slaveAddress, ushort registerAddress, ushort numberOfPoints) where T : struct
        {
            int typeSize = Helper.SizeOf<T>();
            // numberOfPoints counts values, but the helper takes a byte count: for 3 Single values
            // typeSize is 4, so 12 bytes are asked for, that is 6 registers, using function code 4
            // for input registers.
            byte[] dataBytes = ReadHoldingInputRegistersToBytes(4, slaveAddress, registerAddress, (ushort)(numberOfPoints * typeSize));
            T[] registers = new T[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
            {
                // Each value's slice is reordered in place from DataFormat to host order before
                // decoding; the slices never overlap.
                EndianConvert(ref dataBytes, DataFormat, SYS_DATAFORMAT, IdxOffset: i * typeSize, len: typeSize);
                registers[i] = BitConvertTo<T>(dataBytes, startIndex: i * typeSize);
            }
            return registers;
        }
        public T[] ReadHoldingRegisters<T>(byte slaveAddress, ushort registerAddress, ushort numberOfPoints) where T : struct
        {
            int typeSize = Helper.SizeOf<T>();
            // Same path as ReadInputRegisters but with function code 3, the holding-register read.
            byte[] dataBytes = ReadHoldingInputRegistersToBytes(3, slaveAddress, registerAddress, (ushort)(numberOfPoints * typeSize));
            T[] registers = new T[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
            {
                EndianConvert(ref dataBytes, DataFormat, SYS_DATAFORMAT, IdxOffset: i*typeSize, len: typeSize);
                registers[i] = BitConvertTo<T>(dataBytes, startIndex: i * typeSize);
            }
            return registers;
        }
        #endregion

        #region Write
        public void WriteSingleCoil(byte slaveAddress, ushort coilAddress, bool value)
        {
            _master.WriteSingleCoil(slaveAddress, coilAddress, value);
        }
        public void WriteMultipleCoils(byte slaveAddress, ushort startAddress, bool[] data)
        {
            _master.WriteMultipleCoils(slaveAddress, startAddress, data);
        }
        /// <summary>
        /// Values are encoded one at a time and joined; for 2 Int32 values the 8 bytes become 4
        /// registers. An empty array or more than 246 bytes in total is rejected by the private
        /// overload.
        /// </summary>
        public void WriteMultipleRegisters<T>(byte slaveAddress, ushort registerAddress, T[] valArr) where T : struct
        {
            int typeSize = Helper.SizeOf<T>();
            var stream = new MemoryStream(typeSize * valArr.Length);
            foreach (var val in valArr)
            {
                byte[] byteArr = ToByteArray(val);
                // Direction is reversed from the reads, host order to DataFormat, and with no
                // offset the whole per-value array is converted.
                EndianConvert(ref byteArr, SYS_DATAFORMAT, DataFormat);
                stream.Write(byteArr, 0, typeSize);
            }
            byte[] dataBytes = stream.ToArray();
            WriteMultipleRegisters(slaveAddress, registerAddress, dataBytes);
        }
        #endregion

        #region Private
        /// <summary>
        /// Reorders len bytes starting at IdxOffset inside the array itself and returns the same
        /// array; the default IdxOffset of -1 converts the whole array, and a single byte is left
        /// as is.
        /// </summary>
        private static byte[] EndianConvert(ref byte[] dataInFormatSrc, EnumDataFormat convFrom, EnumDataFormat convTo, int IdxOffset = -1, int len = -1)
        {
            if (IdxOffset == -1)
            {
                // 全部转换
                IdxOffset = 0;
                len = dataInFormatSrc.Length;
            }

            if (len == 1)
                return dataInFormatSrc;

            // 先整个倒过来
            bool w = EnumDataFormatHelper.IsBytesReverse(convFrom) != EnumDataFormatHelper.IsBytesReverse(convTo);
            // 两个字各自倒过来(Word Mirrror)
            bool r = EnumDataFormatHelper.IsWordMirror(convFrom) != EnumDataFormatHelper.IsWordMirror(convTo);
            // A full reversal also swaps the two bytes in every pair, so when it happens the
            // pair-swap decision is flipped to compensate. Example with len 4, w true and r false
            // before this line: [0,1,2,3] reverses to [3,2,1,0], then the pair swap gives
            // [2,3,0,1].
            if (w) r = !r;
            if (w)
            {
                // 整个倒过来
                for (int j = 0; j < len / 2; j++)
                {
                    Helper.Swap(dataInFormatSrc, IdxOffset + j, IdxOffset + len - j - 1);
                }
            }
            if (r)
            {
                // 两个字各自倒过来
                int count = len / 2;
                // Swaps neighbouring bytes pair by pair; an odd trailing byte stays where it is.
                for (int j = 0; j < count; j++)
                {
                    int idx = IdxOffset + j * 2;
                    Helper.Swap(dataInFormatSrc, idx, idx + 1);
                }
            }
            return dataInFormatSrc;
        }
        /// <summary>
        /// Boxes and unboxes obj to pick the BitConverter overload for T, so bytes come out in host
        /// order; byte gives one byte, and a type not listed throws CdmNotSupportException.
        /// </summary>
        private static byte[] ToByteArray<T>(T obj) where T : struct
        {
            Type typeInput = typeof(T);
            if (typeInput == typeof(byte))
                return new byte[] { (byte)(object)obj };
            else if (typeInput == typeof(Int32))
                return BitConverter.GetBytes((Int32)(object)obj);
            else if (typeInput == typeof(Single))
                return BitConverter.GetBytes((Single)(object)obj);
            else if (typeInput == typeof(Double))
                return BitConverter.GetBytes((Double)(object)obj);
            else if (typeInput == typeof(bool))
                return BitConverter.GetBytes((bool)(object)obj);
            else if (typeInput == typeof(Int16))
                return BitConverter.GetBytes((Int16)(object)obj);
            else if (typeInput == typeof(Int64))
                return BitConverter.GetBytes((Int64)(object)obj);
            else if (typeInput == typeof(UInt16))
                return BitConverter.GetBytes((UInt16)(object)obj);
            else if (typeInput == typeof(UInt64))
                return BitConverter.GetBytes((UInt64)(object)obj);
            else if (typeInput == typeof(char))
                return BitConverter.GetBytes((char)(object)obj);
            else if (typeInput == typeof(UInt32))
                return BitConverter.GetBytes((UInt32)(object)obj);
            else if (typeInput == typeof(UInt16))
                return BitConverter.GetBytes((UInt16)(object)obj);
            else
                throw new CdmNotSupportException($"The typeInput '{typeInput}' is not supported.", "");
        }
        /// <summary>
        /// Mirror of ToByteArray: decodes one value of T at startIndex from host-order bytes;
        /// unlisted types throw CdmNotSupportException.
        /// </summary>
        private static T BitConvertTo<T>(byte[] bytes, int startIndex = 0) where T : struct
        {
            Type typeInput = typeof(T);
            if (typeInput == typeof(byte))
                return (T)(object)bytes[startIndex];
            else if (typeInput == typeof(bool))
                return (T)(object)BitConverter.ToBoolean(bytes, startIndex);
            else if (typeInput == typeof(char))
                return (T)(object)BitConverter.ToChar(bytes, startIndex);
            else if (typeInput == typeof(Double))
                return (T)(object)BitConverter.ToDouble(bytes, startIndex);
            else if (typeInput == typeof(Int16))
                return (T)(object)BitConverter.ToInt16(bytes, startIndex);
            else if (typeInput == typeof(Int32))
                return (T)(object)BitConverter.ToInt32(bytes, startIndex);
            else if (typeInput == typeof(Int64))
                return (T)(object)BitConverter.ToInt64(bytes, startIndex);
            else if (typeInput == typeof(Single))
                return (T)(object)BitConverter.ToSingle(bytes, startIndex);
            else if (typeInput == typeof(UInt16))
                return (T)(object)BitConverter.ToUInt16(bytes, startIndex);
            else if (typeInput == typeof(UInt32))
                return (T)(object)BitConverter.ToUInt32(bytes, startIndex);
            else if (typeInput == typeof(UInt64))
                return (T)(object)BitConverter.ToUInt64(bytes, startIndex);
            else
                throw new CdmNotSupportException($"The typeInput '{typeof(T)}' is not supported.", "");
        }


        /// <summary>
        /// Here numberOfPoints is a byte count, not a register count; it must be even and within 1
        /// to 250, so 12 bytes, for example, become a request for 6 registers.
        /// </summary>
        private byte[] ReadHoldingInputRegistersToBytes(
        byte funcCode,
        byte slaveAddress,
        ushort startAddress,
        ushort numberOfPoints)
        {
            if (numberOfPoints < 1 || numberOfPoints > 250)
                throw new ArgumentException(
                $"Argument numberOfPoints<{numberOfPoints}>  must be between 1 and 250 inclusive.");
            if (numberOfPoints % 2 != 0)
                throw new ArgumentException($"numberOfPoints<{numberOfPoints}> must not be odd");

            var request = new ReadHoldingInputRegistersRequest(
                funcCode,
                slaveAddress,
                startAddress,
                (ushort)(numberOfPoints / 2)); // 给的参数是字节数，而num是读的16位的个数，所以要减半。

            // The response type keeps only the data bytes after the slave address, function code
            // and byte-count fields, so the returned array holds just the register contents.
            var response = _master.ExecuteCustomMessage<ReadHoldingInputRegistersResponse>(request);

            return response.MessageFrame;
        }
        /// <summary>
        /// 把 data 参数里的数据以原样写入							  
        /// </summary>
        private void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // Data must be an even number of bytes from 2 to 246, that is 1 to 123 registers,
            // since each register takes two bytes.
            if (data.Length == 0 || data.Length > 246)
                throw new ArgumentException(string.Format(
                $"The length of argument data<{data.Length}> must be between 1 and 246 inclusive."));
            if (data.Length % 2 != 0)
                throw new ArgumentException($"The length of argument data<{data.Length}> must not be odd");

            // The request uses function code 16, a register count of data.Length / 2 and a byte
            // count of data.Length.
            var request = new WriteMultipleRegistersRequest(slaveAddress, startAddress, data);

            _master.ExecuteCustomMessage<WriteMultipleRegistersResponse>(request);
        }
        #endregion
    }
}
