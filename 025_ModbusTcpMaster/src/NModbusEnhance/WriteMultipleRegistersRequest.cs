using System;
using System.IO;
using NModbus;
using NModbus.Message;
using NModbus.Utility;

namespace ModbusTcpMaster.NModbusEnhance
{
    ///<summary>
    /// Represents a Modbus "Write Multiple Registers" request.
    ///</summary>
    internal class WriteMultipleRegistersRequest : IModbusRequest
    {
        #region Properties
        /// <summary>
        /// Gets or sets the function code.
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
            get { throw new NotSupportedException(); }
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
        /// Gets the starting Modbus register address to write.
        ///</summary>
        public ushort StartAddress { get; }

        /// <summary>
        /// Gets the number of registers to write.
        /// </summary>
        public ushort NumberOfPoints { get; }

        /// <summary>
        /// Gets the number of bytes in the write request.
        /// </summary>
        public byte ByteCount { get; }

        /// <summary>
        /// Gets the data
        /// </summary>
        public byte[] Data { get; }
        #endregion

        #region IModbusMessage Members

        ///<summary>
        /// Initializes the message frame (not supported).
        ///</summary>
        ///<param name="frame">The message frame.</param>
        public void Initialize(byte[] frame)
        {
            throw new NotSupportedException();
        }

        #region Constructors

        ///<summary>
        /// Initializes a new instance of the <see cref="T:WriteMultipleRegistersRequest"/> class.
        ///</summary>
        ///<param name="slaveAddress">The slave address.</param>
        ///<param name="startAddress">The start address.</param>
        ///<param name="data">The register data to write, as raw bytes.</param>
        public WriteMultipleRegistersRequest(byte slaveAddress, ushort startAddress, byte[] data)
        {
            // 16 is the Modbus function code for Write Multiple Registers.
            this.FunctionCode = 16;
            this.SlaveAddress = slaveAddress;
            this.TransactionId = ModbusHelper.GetNewTransactionId();
            this.StartAddress = startAddress;
            // An odd data length would drop the last byte from the register count but still send
            // it in the byte count.
            this.NumberOfPoints = (ushort)(data.Length / 2);
            // The cast to byte is why callers keep data at 246 bytes or fewer.
            this.ByteCount = (byte)(data.Length);
            this.Data = data;

            using (var ms = new MemoryStream())
            {
                ms.WriteByte(this.FunctionCode);
                ms.WriteByte(Helper.HighByte(startAddress));
                ms.WriteByte(Helper.LowByte(startAddress));
                ms.WriteByte(Helper.HighByte(NumberOfPoints));
                ms.WriteByte(Helper.LowByte(NumberOfPoints));
                ms.WriteByte(this.ByteCount);
                // PDU is the function code, the start address and register count both high byte
                // first, the byte count, then the raw data.
                ms.Write(data, 0, this.ByteCount);
                this.ProtocolDataUnit = ms.ToArray();
            }
        }

        #endregion
        #endregion

        #region IModbusRequest Members

        ///<summary>
        /// Validates this request's response.
        ///</summary>
        public void ValidateResponse(IModbusMessage response)
        {
            // The write counts as confirmed only if the device echoes back the same start address
            // and register count.
            var writeMultipleRegistersResponse = (WriteMultipleRegistersResponse)response;

            if (this.StartAddress != writeMultipleRegistersResponse.StartAddress)
                throw new IOException(string.Format(
                    "Unexpected start address in response. Expected {0}, received {1}.", this.StartAddress,
                    writeMultipleRegistersResponse.StartAddress));
            if (this.NumberOfPoints != writeMultipleRegistersResponse.NumberOfPoints)
                throw new IOException(string.Format(
                    "Unexpected number of points in response. Expected {0}, received {1}.", this.NumberOfPoints,
                    writeMultipleRegistersResponse.NumberOfPoints));
        }

        #endregion
    }
}
