using System.Linq;
using NModbus;

namespace ModbusTcpMaster.NModbusEnhance
{
    ///<summary>
    /// Represents a Modbus "Read Holding Registers" / "Read Input Registers" response.
    ///</summary>
    internal class ReadHoldingInputRegistersResponse : IModbusMessage
    {
        #region Properties

        ///<summary>
        /// Gets the function code.
        ///</summary>
        public byte FunctionCode { get; set; }

        ///<summary>
        /// Gets the address of the slave that sent the response.
        ///</summary>
        public byte SlaveAddress { get; set; }

        ///<summary>
        /// Gets the message frame.
        ///</summary>
        public byte[] MessageFrame { get; private set; }

        ///<summary>
        /// Gets the protocol data unit (PDU).  Contains the data without the CRC bits.
        ///</summary>
        public byte[] ProtocolDataUnit { get; private set; }

        /// <summary>
        /// Gets or sets the transaction identifier.
        /// </summary>
        public ushort TransactionId { get; set; }

        #endregion

        #region IModbusMessage Members
        ///<summary>
        /// Initializes the message frame.
        ///</summary>
        ///<param name="frame">The message frame.</param>
        public void Initialize(byte[] frame)
        {
            // The frame is read as slave address, function code and byte count, followed by that
            // many data bytes.
            this.ProtocolDataUnit = frame;
            this.SlaveAddress = frame[0];
            this.FunctionCode = frame[1];

            byte byteCount = frame[2];

            // The data bytes are kept in device order; the caller converts them per value.
            this.MessageFrame = frame
                .Skip(3) // Drop the Slave Address, Function Code, and Byte Count fields from the message frame for subsequent processing.
                .Take(byteCount) // Drop the CRC bits from the response message.
                .ToArray();
        }

        #endregion
    }
}
