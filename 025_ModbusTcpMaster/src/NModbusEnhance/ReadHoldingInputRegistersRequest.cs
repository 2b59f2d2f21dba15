using System.IO;
using NModbus;
using NModbus.Message;
using NModbus.Utility;
using ModbusTcpMaster;

namespace ModbusTcpMaster.NModbusEnhance
{
    ///<summary>
    /// Represents a Modbus "Read Holding Registers" / "Read Input Registers" request.
    ///</summary>
    internal class ReadHoldingInputRegistersRequest : IModbusMessage
    {
        #region Properties.

        /// <summary>
        /// Gets or sets the function code
        /// </summary>
        public byte FunctionCode { get; set; }

        /// <summary>
        /// Gets or sets the slave address.
        /// </summary>
        public byte SlaveAddress { get; set; }

        ///<summary>
        /// Gets a value indicating the message frame (not currently supported).
        ///</summary>
        public byte[] MessageFrame
        {
            // Returns an empty array; NModbus sends this request using only the PDU built in the
            // constructor.
            get { return new byte[0]; }
        }

        ///<summary>
        /// Gets the protocol data unit (PDU).
        ///</summary>
        public byte[] ProtocolDataUnit { get; }

        /// <summary>
        /// Gets or sets the transaction identifier.
        /// </summary>
        public ushort TransactionId { get; set; }

        ///<summary>
        /// Gets the starting Modbus address to begin reading.
        ///</summary>
        public ushort StartAddress { get; }

        ///<summary>
        /// Gets the number of registers to read.
        ///</summary>
        public ushort NumberOfPoints { get; }

        #endregion

        #region IModbusMessage Members

        ///<summary>
        /// Initializes the message frame.
        ///</summary>
        ///<param name="frame">The message frame.</param>
        public void Initialize(byte[] frame)
        {

        }

        #endregion

        #region Constructors

        ///<summary>
        /// Initializes a new instance of the <see cref="ReadHoldingInputRegistersRequest"/> class.
        ///</summary>
        public ReadHoldingInputRegistersRequest(byte functionCode, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            this.FunctionCode = functionCode;
            this.SlaveAddress = slaveAddress;
            this.StartAddress = startAddress;
            this.NumberOfPoints = numberOfPoints;
            // Each request takes a new id from the shared process-wide counter.
            this.TransactionId = ModbusHelper.GetNewTransactionId();

            using (var ms = new MemoryStream())
            {
                // PDU is the function code, the start address, then the register count, with both
                // 16-bit fields high byte first.
                ms.WriteByte(functionCode);
                ms.WriteByte(Helper.HighByte(startAddress));
                ms.WriteByte(Helper.LowByte(startAddress));
                ms.WriteByte(Helper.HighByte(NumberOfPoints));
                ms.WriteByte(Helper.LowByte(NumberOfPoints));

                this.ProtocolDataUnit = ms.ToArray();
            }
        }

        #endregion
    }
}
