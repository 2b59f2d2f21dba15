/*
 * Exception for a refused operation; it only hands its message to the base exception.
 */
using Bravevia.Phoenix.CommunicationDevice;

namespace ModbusTcpMaster.Exceptions
{
    /// <summary>
    /// 拒绝操作
    /// </summary>
    public class DenyOperateException : CdmProtocolBaseException
    {
        public DenyOperateException(string message) : base(message)
        {

        }
    }
}
