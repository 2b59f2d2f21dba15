// Stand-in for the NModbus library (not served here): a small Modbus TCP master with the members
// ModbusTcpMaster (025) calls. It speaks the real protocol: MBAP header, function codes 1, 2, 5, 15
// and any custom PDU, exception responses raised as SlaveException.
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using NModbus.Message;
using NModbus.Utility;

namespace NModbus
{
    public interface IModbusMessage
    {
        byte FunctionCode { get; set; }
        byte SlaveAddress { get; set; }
        byte[] MessageFrame { get; }
        byte[] ProtocolDataUnit { get; }
        ushort TransactionId { get; set; }
        void Initialize(byte[] frame);
    }

    public interface IModbusRequest : IModbusMessage
    {
        void ValidateResponse(IModbusMessage response);
    }

    public interface IModbusMaster : IDisposable
    {
        bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
        void WriteSingleCoil(byte slaveAddress, ushort coilAddress, bool value);
        void WriteMultipleCoils(byte slaveAddress, ushort startAddress, bool[] data);
        TResponse ExecuteCustomMessage<TResponse>(IModbusMessage request) where TResponse : IModbusMessage, new();
    }

    public class SlaveException : Exception
    {
        public byte FunctionCode { get; }
        public byte SlaveExceptionCode { get; }

        public SlaveException(byte functionCode, byte exceptionCode)
            : base($"Modbus slave exception: function {functionCode}, code {exceptionCode}.")
        {
            FunctionCode = functionCode;
            SlaveExceptionCode = exceptionCode;
        }
    }

    public class ModbusFactory
    {
        public IModbusMaster CreateMaster(TcpClient client)
        {
            return new ModbusTcpMaster(client);
        }
    }

    internal class ModbusTcpMaster : IModbusMaster
    {
        private TcpClient _client;
        private ushort _transactionId;
        private readonly object _lock = new object();

        public ModbusTcpMaster(TcpClient client)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <summary>
        /// This stub sends any numberOfPoints without checking it. NModbus throws ArgumentException
        /// before sending when the count is below 1 or above 2000.
        /// </summary>
        public bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadBits(ModbusFunctionCodes.ReadCoils, slaveAddress, startAddress, numberOfPoints);
        }

        public bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            return ReadBits(ModbusFunctionCodes.ReadInputs, slaveAddress, startAddress, numberOfPoints);
        }

        public void WriteSingleCoil(byte slaveAddress, ushort coilAddress, bool value)
        {
            Execute(slaveAddress, ModbusUtility.Pdu(ModbusFunctionCodes.WriteSingleCoil, coilAddress, (ushort)(value ? 0xFF00 : 0x0000)), null);
        }

        /// <summary>
        /// The stub does not check the data array. NModbus rejects null or over-long data with an
        /// exception before any request goes out.
        /// </summary>
        public void WriteMultipleCoils(byte slaveAddress, ushort startAddress, bool[] data)
        {
            byte[] packed = ModbusUtility.PackBits(data);
            byte[] pdu = ModbusUtility.Pdu(ModbusFunctionCodes.WriteMultipleCoils, startAddress, (ushort)data.Length)
                .Concat(new[] { (byte)packed.Length }).Concat(packed).ToArray();
            Execute(slaveAddress, pdu, null);
        }

        public TResponse ExecuteCustomMessage<TResponse>(IModbusMessage request) where TResponse : IModbusMessage, new()
        {
            byte[] frame = Execute(request.SlaveAddress, request.ProtocolDataUnit, request.TransactionId);
            var response = new TResponse();
            response.Initialize(frame);
            (request as IModbusRequest)?.ValidateResponse(response);
            return response;
        }

        private bool[] ReadBits(byte functionCode, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] frame = Execute(slaveAddress, ModbusUtility.Pdu(functionCode, startAddress, numberOfPoints), null);
            return ModbusUtility.UnpackBits(frame, 3, numberOfPoints);
        }

        /// <summary>
        /// Sends one PDU in an MBAP frame and returns the answer as unit id followed by its PDU.
        /// </summary>
        private byte[] Execute(byte slaveAddress, byte[] pdu, ushort? transactionId)
        {
            if (_client == null)
                throw new ObjectDisposedException(nameof(ModbusTcpMaster));
            lock (_lock)
            {
                ushort id = transactionId ?? ++_transactionId;
                var stream = _client.GetStream();
                byte[] adu = ModbusUtility.Word(id).Concat(ModbusUtility.Word(0)).Concat(ModbusUtility.Word((ushort)(pdu.Length + 1)))
                    .Concat(new[] { slaveAddress }).Concat(pdu).ToArray();
                stream.Write(adu, 0, adu.Length);
                byte[] header = ReadExactly(stream, 6);
                int length = (header[4] << 8) | header[5];
                if (((header[0] << 8) | header[1]) != id)
                    throw new IOException("Response transaction id does not match the request.");
                byte[] frame = ReadExactly(stream, length);
                if (frame.Length < 2)
                    throw new IOException("Response too short.");
                if ((frame[1] & 0x80) != 0)
                    throw new SlaveException((byte)(frame[1] & 0x7F), frame.Length > 2 ? frame[2] : (byte)0);
                if (frame[1] != pdu[0])
                    throw new IOException($"Response function code {frame[1]} does not match the request {pdu[0]}.");
                return frame;
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    throw new IOException("Connection closed by the slave.");
                read += n;
            }
            return buffer;
        }

        public void Dispose()
        {
            _client?.Close();
            _client = null;
        }
    }
}

namespace NModbus.Utility
{
    /// <summary>Big-endian words and bit packing of the Modbus wire format.</summary>
    public static class ModbusUtility
    {
        public static byte[] Word(ushort value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        public static byte[] Pdu(byte functionCode, ushort first, ushort second)
        {
            return new[] { functionCode }.Concat(Word(first)).Concat(Word(second)).ToArray();
        }

        public static byte[] PackBits(bool[] bits)
        {
            var bytes = new byte[(bits.Length + 7) / 8];
            for (int i = 0; i < bits.Length; i++)
                if (bits[i])
                    bytes[i / 8] |= (byte)(1 << (i % 8));
            return bytes;
        }

        public static bool[] UnpackBits(byte[] data, int offset, int count)
        {
            var bits = new bool[count];
            for (int i = 0; i < count; i++)
                bits[i] = (data[offset + i / 8] & (1 << (i % 8))) != 0;
            return bits;
        }
    }
}

namespace NModbus.Message
{
    /// <summary>Function codes of the messages this master builds.</summary>
    public static class ModbusFunctionCodes
    {
        public const byte ReadCoils = 1;
        public const byte ReadInputs = 2;
        public const byte WriteSingleCoil = 5;
        public const byte WriteMultipleCoils = 15;
    }
}
