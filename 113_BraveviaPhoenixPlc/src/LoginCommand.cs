using System.Xml;

namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// &lt;CMD CODE="Login" PASSWORD="..."/&gt;: a client that gives the server's password is added to its clients;
    /// CommandManager runs the other commands only for those.
    /// </summary>
    public class LoginCommand : CommandBase
    {
        public LoginCommand() : base("Login") { }

        internal override void Process(ReplySocket rSocket, XmlDocument doc)
        {
            var cmdData = new CommandData(Code);
            var server = PLCExecuter.Instance.PLCServer;
            var password = doc.SelectSingleNode("CMD").Attributes["PASSWORD"]?.Value;
            if (password != null && password == server.Setting.Password)
            {
                if (string.IsNullOrEmpty(rSocket.Guid))
                    rSocket.Guid = System.Guid.NewGuid().ToString();
                lock (server.ConnectSocket.Clients)
                {
                    server.ConnectSocket.AddClient(rSocket);
                }
                cmdData.Success = "Success";
            }
            else
            {
                cmdData.Fail = "密码错误";
            }
            rSocket.PostbackProcessResult(cmdData.ToString());
        }
    }
}
