using System;
using System.Linq;
using NModbus;
using ModbusTcpMaster;

namespace ModbusTcpMaster.NModbusEnhance
{
    ///<summary>
    /// Represents a Modbus "Write Multiple Registers" response.
    ///</summary>
    internal class WriteMultipleRegistersResponse : IModbusMessage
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
        /// Gets the message frame (not currently supported)
        ///</summary>
        public byte[] MessageFrame { get; private set; }

        ///<summary>
        /// Gets the protocol data unit (PDU).
        ///</summary>
        public byte[] ProtocolDataUnit { get; private set; }

        /// <summary>
        /// Gets or sets the transaction identifier.
        /// </summary>
        public ushort TransactionId { get; set; }


        /// <summary>
        /// Gets the starting Modbus address to begin writing.
        /// </summary>
        /// <value>The starting Modbus address to write.</value>
        public ushort StartAddress { get; internal set; }

        ///<summary>
        /// Gets number of registers written.
        ///</summary>
        public ushort NumberOfPoints { get; internal set; }

        #endregion

        #region IModbusMessage Members
        ///<summary>
        /// Initializes the message frame.
        ///</summary>
        ///<param name="frame">The message frame.</param>
        public void Initialize(byte[] frame)
        {
            this.ProtocolDataUnit = frame;
            this.SlaveAddress = frame[0];
            this.FunctionCode = frame[1];

            // After reversing, the last four bytes sit at the front in little-endian order, so
            // offset 2 gives the start address and offset 0 gives the count. This relies on a
            // little-endian host.
            byte[] reversedFrame = frame.Reverse().ToArray();

            this.StartAddress = BitConverter.ToUInt16(reversedFrame, 2);
            this.NumberOfPoints = BitConverter.ToUInt16(reversedFrame, 0);
        }

        #endregion
    }
}
