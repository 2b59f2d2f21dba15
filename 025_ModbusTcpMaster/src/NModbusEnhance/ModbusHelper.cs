using System;

namespace ModbusTcpMaster.NModbusEnhance
{
    ///<summary>
    /// Provides functionality for sending modbus messages and creating byte arrays.
    ///</summary>
    internal static class ModbusHelper
    {
        /// <summary>
        /// Generates a new, unique transaction identifier.
        /// </summary>
        /// <returns>New transaction identifier.</returns>
        public static ushort GetNewTransactionId()
        {
            // Wraps from 65535 to 1, so 0 is never handed out after the first call.
            lock (_transactionIdLock)
            {
                _transactionId = _transactionId == UInt16.MaxValue ? (ushort)1 : (ushort)(_transactionId + 1);

                // Read inside the lock, so a concurrent call cannot change the value before it is
                // returned.
                return _transactionId;
            }
        }

        #region Fields

        #region Constants

        private static readonly object _transactionIdLock = new object();

        #endregion Constants

        private static ushort _transactionId;

        #endregion Fields
    }
}
