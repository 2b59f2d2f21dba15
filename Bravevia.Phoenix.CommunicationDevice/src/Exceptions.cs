/*
 * Defines the communication-device errors: each class derives from CdmException and only passes on
 * a message and an optional error code, so a caller can catch the base type and tell faults apart
 * by class or by ErrorCode.
 */
using System;

namespace Bravevia.Phoenix.CommunicationDevice
{
    /// <summary>Base of the communication-device errors; ErrorCode names the fault for the caller.</summary>
    public class CdmException : Exception
    {
        /// <summary>
        /// Empty unless the thrower passes a code, e.g. CdmErrorCodeStr.DATA_TOO_LARGE.
        /// </summary>
        public string ErrorCode { get; }

        public CdmException(string message, string errorCode = "") : base(message)
        {
            ErrorCode = errorCode;
        }
    }

    public class CdmProtocolBaseException : CdmException
    {
        public CdmProtocolBaseException(string message, string errorCode = "") : base(message, errorCode) { }
    }

    public class CdmConfigNotExists : CdmException
    {
        public CdmConfigNotExists(string message, string errorCode = "") : base(message, errorCode) { }
    }

    /// <summary>
    /// Thrown by DictItemDataTypeInfoHelper.GetDataTypeInfo when a DataType text has a bad array
    /// length, as "Int16[0]", or an unknown type name.
    /// </summary>
    public class CdmDictConfigFault : CdmException
    {
        public CdmDictConfigFault(string message, string errorCode = "") : base(message, errorCode) { }
    }

    /// <summary>
    /// Thrown by AccessKeyInfo when the text after the first dot is not a non-negative integer,
    /// e.g. "D1.x" or "D1.-1".
    /// </summary>
    public class CdmKeyException : CdmException
    {
        public CdmKeyException(string message, string errorCode = "") : base(message, errorCode) { }
    }

    public class CdmOutofRangeException : CdmException
    {
        public CdmOutofRangeException(string message, string errorCode = "") : base(message, errorCode) { }
    }

    public class CdmForbidOperationException : CdmException
    {
        public CdmForbidOperationException(string message, string errorCode = "") : base(message, errorCode) { }
    }

    public class CdmNotSupportException : CdmException
    {
        public CdmNotSupportException(string message, string errorCode = "") : base(message, errorCode) { }
    }

    public class CdmAccessCncException : CdmException
    {
        public CdmAccessCncException(string message, string errorCode = "") : base(message, errorCode) { }
    }
}
