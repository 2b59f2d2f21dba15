// Stand-in for EasyModbusTCP's ModbusClient (not served here), written from the calls in ModBus
// (071): a Modbus client over TCP (MBAP frames) or a serial line (RTU frames with CRC), reading and
// writing holding registers, plus the register/value conversions the callers use.
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace EasyModbus
{
    public class ModbusClient
    {
        public enum RegisterOrder { LowHigh = 0, HighLow = 1 }

        public delegate void ReceiveDataChangedHandler(object sender);
        public delegate void SendDataChangedHandler(object sender);
        public delegate void ConnectedChangedHandler(object sender);

        public event ReceiveDataChangedHandler ReceiveDataChanged;
        public event SendDataChangedHandler SendDataChanged;
        public event ConnectedChangedHandler ConnectedChanged;

        public byte[] receiveData;
        public byte[] sendData;

        public string IPAddress { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 502;
        /// <summary>A serial port name selects RTU on that port; null or empty selects TCP.</summary>
        public string SerialPort { get; set; }
        public byte UnitIdentifier { get; set; } = 1;
        public int Baudrate { get; set; } = 9600;
        public int DataBits { get; set; } = 8;
        public Parity Parity { get; set; } = Parity.Even;
        public StopBits StopBits { get; set; } = StopBits.One;
        public int ConnectionTimeout { get; set; } = 1000;

        private TcpClient tcpClient;
        private SerialPort serialPort;
        private ushort transactionId;
        private readonly object sync = new object();

        public bool Connected
        {
            get { return (tcpClient != null && tcpClient.Connected) || (serialPort != null && serialPort.IsOpen); }
        }

        /// <summary>Opens the link; a failure is logged and leaves Connected false, as the callers check it.</summary>
        public void Connect()
        {
            // EasyModbus itself lets a failed or timed-out connect escape Connect as an exception.
            // Here it is caught below, so callers must check Connected afterwards.
            tcpClient?.Close();
            serialPort?.Close();
            try
            {
                if (!string.IsNullOrEmpty(SerialPort))
                {
                    serialPort = new SerialPort(SerialPort, Baudrate, Parity, DataBits, StopBits) { ReadTimeout = ConnectionTimeout, WriteTimeout = ConnectionTimeout };
                    serialPort.Open();
                }
                else
                {
                    var client = new TcpClient();
                    if (!client.ConnectAsync(IPAddress, Port).Wait(ConnectionTimeout))
                        throw new IOException($"Connection to {IPAddress}:{Port} timed out.");
                    client.ReceiveTimeout = client.SendTimeout = ConnectionTimeout;
                    tcpClient = client;
                }
                ConnectedChanged?.Invoke(this);
            }
            catch (Exception ex)
            {
                CLogHelper.InsTance.Inner("Connect Error:" + ex.Message, "ModbusClient");
                Disconnect();
            }
        }

        public void Disconnect()
        {
            bool was = Connected;
            tcpClient?.Close();
            serialPort?.Close();
            tcpClient = null;
            serialPort = null;
            if (was)
                ConnectedChanged?.Invoke(this);
        }

        /// <summary>Function 3; the values come back as signed 16-bit numbers.</summary>
        public int[] ReadHoldingRegisters(int startingAddress, int quantity)
        {
            // Only functions 3, 6 and 16 are built in this stub; EasyModbus also reads coils,
            // discrete inputs and input registers, and writes single and multiple coils.
            byte[] pdu = Execute(new byte[] { 3, (byte)(startingAddress >> 8), (byte)startingAddress, (byte)(quantity >> 8), (byte)quantity });
            var values = new int[pdu[1] / 2];
            for (int i = 0; i < values.Length; i++)
                values[i] = (short)((pdu[2 + i * 2] << 8) | pdu[3 + i * 2]);
            return values;
        }

        /// <summary>Function 6.</summary>
        public void WriteSingleRegister(int startingAddress, int value)
        {
            Execute(new byte[] { 6, (byte)(startingAddress >> 8), (byte)startingAddress, (byte)(value >> 8), (byte)value });
        }

        /// <summary>Function 16.</summary>
        public void WriteMultipleRegisters(int startingAddress, int[] values)
        {
            var pdu = new byte[] { 16, (byte)(startingAddress >> 8), (byte)startingAddress, (byte)(values.Length >> 8), (byte)values.Length, (byte)(values.Length * 2) }
                .Concat(values.SelectMany(v => new[] { (byte)(v >> 8), (byte)v })).ToArray();
            Execute(pdu);
        }

        /// <summary>Sends one request PDU and returns the answer PDU; a slave exception is thrown.</summary>
        private byte[] Execute(byte[] pdu)
        {
            lock (sync)
            {
                if (!Connected)
                    throw new IOException("Not connected.");
                byte[] answer = serialPort != null ? ExchangeRtu(pdu) : ExchangeTcp(pdu);
                receiveData = answer;
                ReceiveDataChanged?.Invoke(this);
                // Every slave exception answer becomes a plain IOException here, carrying the code
                // in its message. EasyModbus instead throws a separate exception type for each
                // exception code, such as an invalid function code, an invalid starting address or
                // an invalid quantity.
                if ((answer[0] & 0x80) != 0)
                    throw new IOException($"Modbus exception code {answer[1]} for function {answer[0] & 0x7F}.");
                if (answer[0] != pdu[0])
                    throw new IOException($"Answer function {answer[0]} does not match request {pdu[0]}.");
                return answer;
            }
        }

        private byte[] ExchangeTcp(byte[] pdu)
        {
            ushort id = ++transactionId;
            int len = pdu.Length + 1;
            sendData = new byte[] { (byte)(id >> 8), (byte)id, 0, 0, (byte)(len >> 8), (byte)len, UnitIdentifier }.Concat(pdu).ToArray();
            SendDataChanged?.Invoke(this);
            var stream = tcpClient.GetStream();
            stream.Write(sendData, 0, sendData.Length);
            byte[] header = ReadExactly(stream, 7);
            if (((header[0] << 8) | header[1]) != id)
                throw new IOException("Answer transaction id does not match the request.");
            return ReadExactly(stream, ((header[4] << 8) | header[5]) - 1);
        }

        private byte[] ExchangeRtu(byte[] pdu)
        {
            byte[] frame = new[] { UnitIdentifier }.Concat(pdu).ToArray();
            sendData = frame.Concat(Crc(frame, frame.Length)).ToArray();
            SendDataChanged?.Invoke(this);
            serialPort.DiscardInBuffer();
            serialPort.Write(sendData, 0, sendData.Length);
            var stream = serialPort.BaseStream;
            byte[] head = ReadExactly(stream, 3);
            // Exception answers carry one code byte; reads give a byte count; writes echo 4 bytes.
            int rest = (head[1] & 0x80) != 0 ? 2 : head[1] == 3 ? head[2] + 2 : 5;
            byte[] answer = head.Concat(ReadExactly(stream, rest)).ToArray();
            byte[] crc = Crc(answer, answer.Length - 2);
            if (crc[0] != answer[answer.Length - 2] || crc[1] != answer[answer.Length - 1])
                throw new IOException("CRC error in the answer.");
            return answer.Skip(1).Take(answer.Length - 3).ToArray();
        }

        private static byte[] Crc(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return new[] { (byte)crc, (byte)(crc >> 8) };
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    throw new IOException("Connection closed by the slave.");
                read += n;
            }
            return buffer;
        }

        #region Conversions (LowHigh: the first register is the least significant word)

        private static byte[] ToBytes(int[] registers, int count, RegisterOrder order)
        {
            var words = registers.Take(count).ToArray();
            if (order == RegisterOrder.HighLow)
                Array.Reverse(words);
            // Little-endian bytes: each word low byte first, the least significant word first.
            return words.SelectMany(w => new[] { (byte)w, (byte)(w >> 8) }).ToArray();
        }

        private static int[] ToRegisters(byte[] littleEndian)
        {
            var registers = new int[littleEndian.Length / 2];
            for (int i = 0; i < registers.Length; i++)
                registers[i] = littleEndian[i * 2] | (littleEndian[i * 2 + 1] << 8);
            return registers;
        }

        public static int ConvertRegistersToInt(int[] registers, RegisterOrder registerOrder)
        {
            return BitConverter.ToInt32(ToBytes(registers, 2, registerOrder), 0);
        }

        public static float ConvertRegistersToFloat(int[] registers, RegisterOrder registerOrder)
        {
            return BitConverter.ToSingle(ToBytes(registers, 2, registerOrder), 0);
        }

        public static long ConvertRegistersToLong(int[] registers, RegisterOrder registerOrder)
        {
            return BitConverter.ToInt64(ToBytes(registers, 4, registerOrder), 0);
        }

        public static double ConvertRegistersToDouble(int[] registers)
        {
            return BitConverter.ToDouble(ToBytes(registers, 4, RegisterOrder.LowHigh), 0);
        }

        public static int[] ConvertIntToRegisters(int value)
        {
            return ToRegisters(BitConverter.GetBytes(value));
        }

        public static int[] ConvertLongToRegisters(long value)
        {
            return ToRegisters(BitConverter.GetBytes(value));
        }

        public static int[] ConvertFloatToRegisters(float value)
        {
            return ToRegisters(BitConverter.GetBytes(value));
        }

        public static int[] ConvertDoubleToRegisters(double value)
        {
            return ToRegisters(BitConverter.GetBytes(value));
        }

        /// <summary>Two characters per register, the first in the high byte; trailing zeros end the text.</summary>
        public static string ConvertRegistersToString(int[] registers, int offset, int stringLength)
        {
            var bytes = registers.Skip(offset).SelectMany(r => new[] { (byte)(r >> 8), (byte)r }).Take(stringLength).ToArray();
            return Encoding.ASCII.GetString(bytes).TrimEnd('\0');
        }

        /// <summary>The text in registerCount registers, cut or padded with zeros.</summary>
        public static int[] ConvertStringToRegisters(string stringToConvert, int registerCount)
        {
            var bytes = new byte[registerCount * 2];
            var text = Encoding.ASCII.GetBytes(stringToConvert ?? string.Empty);
            Array.Copy(text, bytes, Math.Min(text.Length, bytes.Length));
            return Enumerable.Range(0, registerCount).Select(i => (bytes[i * 2] << 8) | bytes[i * 2 + 1]).ToArray();
        }

        #endregion
    }

    /// <summary>The communication log of the Modbus library; entries are kept only while SaveLog is on.</summary>
    public class CLogHelper
    {
        public static CLogHelper InsTance { get; } = new CLogHelper();

        public bool SaveLog { get; set; }

        public void Inner(string message, string source = null)
        {
            if (!SaveLog)
                return;
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModbusLog");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{source}] {message}{Environment.NewLine}");
        }
    }
}
