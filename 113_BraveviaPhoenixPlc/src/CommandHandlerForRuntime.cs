/*
 * Two runtime commands that start or halt the PLC executer singleton and post a reply. Each builds
 * a CommandData for its code and calls Launch or Terminate. It then reads IsRunning to choose
 * between a success text and a localized failure resource, and sends the reply string through the
 * socket.
 */
using Bravevia.Phoenix.Plc.Properties;
using System.Xml;

namespace Bravevia.Phoenix.Plc
{
    public class StartPLCCommand : CommandBase
    {
        public StartPLCCommand() : base("StartPLC") { }
        internal override void Process(ReplySocket rSocket, XmlDocument doc)
        {
            var cmdData = new CommandData(Code);
            PLCExecuter.Instance.Launch();
            // Success is read from IsRunning right after Launch returns, not from anything Launch
            // hands back.
            if (PLCExecuter.Instance.IsRunning)
            {
                cmdData.Success = "Success";
            }
            else
            {
                cmdData.Fail = Resources.R_PlcInitiateFailed;
            }
            rSocket.PostbackProcessResult(cmdData.ToString());
        }
    }
    public class StopPLCCommand : CommandBase
    {
        public StopPLCCommand() : base("StopPLC") { }
        internal override void Process(ReplySocket rSocket, XmlDocument doc)
        {
            var cmdData = new CommandData(Code);
            PLCExecuter.Instance.Terminate();
            if (!PLCExecuter.Instance.IsRunning)
            {
                cmdData.Success = "Success";
            }
            else
            {
                cmdData.Fail = Resources.R_PlcHaltFailed;
            }
            rSocket.PostbackProcessResult(cmdData.ToString());
        }
    }
}
