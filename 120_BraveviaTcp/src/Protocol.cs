using System;
using System.Text;

namespace Bravevia.Tcp
{
    /// <summary>
    /// The tags of a command frame: "##;QN=&lt;request no&gt;;CN=&lt;command&gt;;CP=&amp;&amp;&lt;parameter&gt;&amp;&amp;\r\n".
    /// The end tag also separates the frames of the byte stream.
    /// </summary>
    public static class TcpVar
    {
        public static string CommandFirstTag = "##";
        public static string CommandMidTag = ";";
        public static string CommandEndTag = "\r\n";
        /// <summary>Milliseconds a caller waits between looks for a connection or a reply.</summary>
        public static int WaitSleepTime = 100;
        /// <summary>How many waits a caller makes for a reply before giving up.</summary>
        public static int WaitSleepCount = 30;
    }

    public static class CCommand
    {
        /// <summary>
        /// Frames a command ("CN=...;CP=&amp;&amp;...&amp;&amp;"). The request number QN is given when a reply echoes
        /// its request, else it is the current time down to the millisecond.
        /// </summary>
        public static string AddPacket(string command, string qn = null)
        {
            return TcpVar.CommandFirstTag + TcpVar.CommandMidTag + "QN=" + (qn ?? DateTime.Now.ToString("yyyyMMddHHmmssfff"))
                + TcpVar.CommandMidTag + command + TcpVar.CommandEndTag;
        }
    }

    /// <summary>
    /// The remote commands, sent as their numbers in CN. 1xxxx act on the machine, 2xxxx read from
    /// it, 30001 carries log text from the server to its clients.
    /// </summary>
    public enum CommandWordFlag
    {
        Start = 10001,
        Pause = 10002,
        Stop = 10003,
        Resume = 10004,
        LoadNcFile = 10005,
        LoadNcFileAndStart = 10006,
        UnloadNCFile = 10007,
        CallScripts = 10047,
        CallScript = CallScripts,
        CallTarget = 10048,
        SetPhoenixG = 10049,
        CallFunction = 10050,
        CallTargetEx = 10051,
        CallUI = 10052,
        SetVariable = 10060,
        SetParam = 10061,
        SetFeedRate = 10062,
        SetSpindleSpeed = 10063,
        SetFeedOverride = 10064,
        SetSpindleOverride = 10065,
        SetRapidOverride = 10066,
        SetWorkOffset = 10067,
        StartCode = 10200,
        CallScriptCommands = 10201,
        ExecuteCode = CallScriptCommands,
        RunMdi = 10202,
        RunScript = 10203,
        StartMacro = 10204,
        GetPhoenixG = 20001,
        GetMultiPhoenixG = 20002,
        GetCurMachineCoor = 20003,
        GetCurWorkCoor = 20004,
        GetCurWorkCoor_Ch1 = 20005,
        GetDrillState = 20006,
        GetPressPlateState = 20007,
        GetCurErrorWarningLog = 20015,
        GetCollectErrorLog = GetCurErrorWarningLog,
        SendLog = 30001,
    }

    /// <summary>
    /// A configured command of the server: the command number Code runs Expression as its OpType
    /// says (1 set, 2/22 get, 23 get several, 3 code, 4 script, 5 function, 6 UI); OldValue is the last
    /// value a monitored command sent.
    /// </summary>
    public class CommandViewModel
    {
        public string Code { get; set; } = string.Empty;
        public string OpType { get; set; } = string.Empty;
        public string Expression { get; set; } = string.Empty;
        public string OldValue { get; set; } = string.Empty;
    }

    /// <summary>The text encoding of a connection.</summary>
    public class Coder
    {
        public enum EncodingMothord
        {
            Default,
            GBK,
        }

        public Encoding Encoding { get; }

        public Coder(EncodingMothord method)
        {
            Encoding = method == EncodingMothord.GBK ? Encoding.GetEncoding("GBK") : Encoding.Default;
        }
    }

    /// <summary>Cuts the received text into datagrams, each ending with (and keeping) the end tag.</summary>
    public class DatagramResolver
    {
        public string EndTag { get; }

        public DatagramResolver(string endTag)
        {
            if (string.IsNullOrEmpty(endTag))
                throw new ArgumentException("The end tag must not be empty.", nameof(endTag));
            EndTag = endTag;
        }

        /// <summary>Returns the whole datagrams of rawDatagram and leaves the unfinished rest in it.</summary>
        public virtual string[] Resolve(ref string rawDatagram)
        {
            var datagrams = new System.Collections.Generic.List<string>();
            int index;
            while ((index = rawDatagram.IndexOf(EndTag, StringComparison.Ordinal)) >= 0)
            {
                datagrams.Add(rawDatagram.Substring(0, index + EndTag.Length));
                rawDatagram = rawDatagram.Substring(index + EndTag.Length);
            }
            return datagrams.ToArray();
        }
    }
}
