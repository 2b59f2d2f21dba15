/*
 * Holds the connection type and identity that MQConfig and the factories turn into addresses and a
 * choice of transport.
 */
namespace Bravevia.Phoenix.Messaging
{
    /// <summary>
    /// 设定被绑定到某个地址端口(Endpoint)上的套接口。
    /// </summary>
    public class EndPoint
    {
        #region Public Properties

        public ConnectionType Type { get; set; }

        public string Identity { get; set; }        

        #endregion

    }
}
