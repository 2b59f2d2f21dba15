/*
 * Handles one TCP connection to a Lua debug client through NetCoreServer. Incoming bytes are
 * decoded as UTF-8 and split on a marker string into JSON packages, each dispatched by its event
 * number to a handler that reports to the IDebugCallback. Outgoing messages are JSON objects of
 * event and data ended by CRLF. A client first names itself, which attaches it and sends
 * breakpoints followed by run. Each stop is reported and answered with a request for the variables
 * of frame 0, and chunked variable replies collect in varDict until they are marked complete.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ICSharpCode.SharpDevelop;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NetCoreServer;

namespace ZuaEditor
{
    /// <summary>
    /// Debug session is used to read and write data from the connected TCP client
    /// </summary>
    public class DebugSession : TcpSession
    {
        private const string EMPTY_MESSAGE = "{}";

        private readonly IDebugCallback debugCallback;

        /// <summary>
        /// Holds the text after the last marker; it is put in front of the next chunk, so a package
        /// split across reads is rebuilt.
        /// </summary>
        private string recv = string.Empty;
        /// <summary>
        /// Collects a variable reply across packages; it is cleared after each delivery.
        /// </summary>
        private readonly Dictionary<string, ResponseVariableInfo> varDict = new Dictionary<string, ResponseVariableInfo>();

        public DebugSession(TcpServer server, IDebugCallback callback) : base(server)
        {
            debugCallback = callback;
        }

        protected override void OnReceived(byte[] buffer, long offset, long size)
        {
            // Packages from the client end with this marker, not with a newline.
            string constValue = "__debugger_k0204__";

            string str = recv + Encoding.UTF8.GetString(buffer, (int)offset, (int)size);
            recv = string.Empty;

            while (str.Length > 0)
            {
                // Example with marker M: receiving "{A}M{B" handles {A} and keeps "{B" in recv
                // until the rest arrives.
                int end = str.IndexOf(constValue, 0);
                if (end < 0)
                {
                    recv = str;
                    break;
                }

                string package = str.Substring(0, end);
                try
                {
                    DoWithPackage(package);
                }
                catch (Exception ex)
                {
                    // A bad package is reported and skipped, and the loop still moves past its
                    // marker, so later packages run.
                    debugCallback?.OnClientError(this.Id, "Recv buffer error", ex.ToString());
                }
                str = str.Substring(end + constValue.Length);
            }
        }

        protected void DoWithPackage(string package)
        {
            // A package that isn't a JSON object leaves msgObj null, and the indexer then throws;
            // OnReceived catches that and reports it.
            JObject msgObj = JsonConvert.DeserializeObject(package) as JObject;
            DebugEventType evt = msgObj["event"].ToObject<DebugEventType>();
            JToken dataToken = msgObj["data"];

            // Next, step-in and step-out replies carry the same stack data as a hit, so they share
            // its handler; unknown events are ignored.
            switch (evt)
            {
                case DebugEventType.C2S_HITBreakPoint: Recv_C2S_HitBreakPoint(dataToken); break;
                case DebugEventType.C2S_LuaPrint: Recv_C2S_LuaPrint(dataToken); break;
                case DebugEventType.C2S_NextResponse: Recv_C2S_HitBreakPoint(dataToken); break;
                case DebugEventType.C2S_ReqVar: Recv_C2S_ReqVar(dataToken); break;
                case DebugEventType.C2S_SetSocketName: Recv_C2S_SetSocketName(dataToken); break;
                case DebugEventType.C2S_StepInResponse: Recv_C2S_HitBreakPoint(dataToken); break;
                case DebugEventType.C2S_StepOutResponse: Recv_C2S_HitBreakPoint(dataToken); break;
                case DebugEventType.C2S_GetBreakPoints: Recv_C2S_GetBreakPoints(dataToken); break;
            }
        }

        protected void Recv_C2S_SetSocketName(JToken dataToken)
        {
            ThreadInfo threadInfo = new ThreadInfo()
            {
                sid = this.Id,
                version = dataToken["version"].ToString(),
                desc = dataToken["desc"].ToString(),
                addr = dataToken["addr"].ToString().Split(':')[1],
            };

            debugCallback?.OnClientAttach(threadInfo);

            this.Send_S2C_Run();
        }

        protected void Recv_C2S_LuaPrint(JToken dataToken)
        {
            // The printed text arrives as Base64 of UTF-8 bytes.
            string msg = DebuggerConvert.DecodeBase64(dataToken["msg"].ToString());
            int type = dataToken["type"].ToObject<int>();

            debugCallback?.OnClientSendMsg(this.Id, type, msg);
        }

        protected void Recv_C2S_HitBreakPoint(JToken dataToken)
        {
            HitBreakPointInfo hitInfo = new HitBreakPointInfo()
            {
                sId = this.Id,
                stacks = dataToken["stack"].ToObject<List<StackInfo>>(), 
                ElaspedTime = dataToken["elasped"].ToObject<double>()
            };

            // After each stop, the locals of the top frame are requested, and the reply comes back
            // as a ReqVar package.
            debugCallback?.OnHitBreakPoint(hitInfo);
            //call req var
            Send_S2C_ReqVer(0);
        }


        protected void Recv_C2S_ReqVar(JToken dataToken)
        {
            try
            {
                ResponseVariableInfos infos = dataToken.ToObject<ResponseVariableInfos>();
                // A type 0 reply is delivered at once; clearing first also drops any chunked reply
                // that was partly collected.
                if (infos.Type == 0)
                {
                    varDict.Clear();
                    TranslateVariable(infos, varDict);
                    debugCallback?.OnUpdateVars(0, varDict);
                    varDict.Clear();
                }
                else
                {
                    // Other types add to varDict across packages and are delivered only when
                    // IsComplete is 1.
                    TranslateVariable(infos, varDict);
                    if (infos.IsComplete == 1)
                    {
                        debugCallback?.OnUpdateVars(infos.Type, varDict);
                        varDict.Clear();
                    }
                }

                LuaDebuggerService.RefreshPads();
            }
            catch (Exception ex)
            {
                // Failures here go to the build message view instead of the error callback.
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message);
            }
        }

        protected void Recv_C2S_GetBreakPoints(JToken dataToken)
        {
            // A client asking for breakpoints gets the current list and then continue.
            this.Send_S2C_Continue();
        }

        public void Send_S2C_Run()
        {
            // Breakpoints go out before run, so the client has them when it resumes.
            Send_S2C_SetBreakPoints(false);
            SendPackage(DebugEventType.S2C_RUN, EMPTY_MESSAGE);
        }

        public void Send_S2C_Continue()
        {
            Send_S2C_SetBreakPoints(false);
            SendPackage(DebugEventType.S2C_Continue, EMPTY_MESSAGE);
        }

        public void Send_S2C_NextRequest()
        {
            SendPackage(DebugEventType.S2C_NextRequest, EMPTY_MESSAGE);
        }

        public void Send_S2C_StepInRequest()
        {
            SendPackage(DebugEventType.S2C_StepInRequest, EMPTY_MESSAGE);
        }

        public void Send_S2C_StepOutRequest()
        {
            SendPackage(DebugEventType.S2C_StepOutRequest, EMPTY_MESSAGE);
        }

        public void Send_S2C_Stop()
        {
            // An empty breakpoint list followed by run lets the client go on without stopping
            // again.
            string msg = JsonConvert.SerializeObject(new BreakPointInfo());

            SendPackage(DebugEventType.S2C_SetBreakPoints, msg);
            SendPackage(DebugEventType.S2C_RUN, EMPTY_MESSAGE);
        }

        /// <summary>
        /// Type 1 asks for all variables of a frame; the keyed overload sends type 0 with a key,
        /// and the three-argument one sends type 2 with a key and a value.
        /// </summary>
        public void Send_S2C_ReqVer(int level)
        {
            string msg = JsonConvert.SerializeObject(new SendReqVar() { frameId = level, type = 1 });
            SendPackage(DebugEventType.S2C_ReqVar, msg);
        }

        public void Send_S2C_ReqVer(int level, string key)
        {
            string msg = JsonConvert.SerializeObject(new SendReqVar() { frameId = level, type = 0, key = key });
            SendPackage(DebugEventType.S2C_ReqVar, msg);
        }

        public void Send_S2C_ReqVer(int level, string key, string value)
        {
            string msg = JsonConvert.SerializeObject(new SendReqVar() { frameId = level, type = 2, key = key, value = value });
            SendPackage(DebugEventType.S2C_ReqVar, msg);
        }

        public void Send_S2C_SetBreakPoints(bool checkUpdate)
        {
            bool modified = false;
            // With no callback, bpInfo stays null and is serialized as the JSON literal null.
            BreakPointInfo bpInfo = debugCallback?.OnGetBreakPointInfo(out modified);
            // With checkUpdate false the list is always sent; with true it is sent only when the
            // callback reports a change.
            if (checkUpdate && !modified)
            {
                return;
            }

            string msg = JsonConvert.SerializeObject(bpInfo);
            SendPackage(DebugEventType.S2C_SetBreakPoints, msg);
        }

        protected void SendPackage(DebugEventType type, string data)
        {
            try
            {
                // data is inserted as is, so it must already be valid JSON; for example, event N
                // with "{}" becomes {"event": N, "data" : {} } followed by CRLF.
                string package = "{\"event\": " + ((int)type).ToString() + ", \"data\" : " + data + " }\r\n";
                byte[] bytes = Encoding.GetEncoding("utf-8").GetBytes(package);
                // SendAsync queues the bytes and returns without waiting for them to be written.
                this.SendAsync(bytes);
            }
            catch (Exception ex)
            {
                debugCallback?.OnClientError(this.Id, "Send buffer error", ex.ToString());
            }
        }

        /// <summary>
        /// Skips entries with a blank name and turns numeric names into index form, so "3" becomes
        /// "[3]". Values are Base64-decoded with the system default encoding, and strings are
        /// wrapped in quotes. A later entry with the same name replaces the earlier one.
        /// </summary>
        private void TranslateVariable(ResponseVariableInfos infos, Dictionary<string, ResponseVariableInfo> dict)
        {
            foreach (ResponseVariableInfo info in infos.Vars)
            {
                if (info == null || string.IsNullOrWhiteSpace(info.Name))
                {
                    continue;
                }

                string varName;
                if (int.TryParse(info.Name, out int k))
                {
                    varName = "[" + k.ToString() + "]";
                }
                else
                {
                    varName = info.Name;
                }

                // Invalid Base64 throws, which abandons the rest of the reply and ends in
                // Recv_C2S_ReqVar's catch.
                string valueStr = DebuggerConvert.DecodeBase64Default(info.ValueStr);
                if (valueStr != null)
                {
                    info.ValueStr = valueStr;

                    // dict holds this same object, so the quoting below changes the stored entry.
                    dict[varName] = info;

                    switch (info.ValueType)
                    {
                        case "number":
                            break;
                        case "boolean":
                            break;
                        case "string":
                            dict[varName].ValueStr = "\"" + valueStr + "\"";
                            break;
                        case "table":
                            break;
                        case "function":
                            break;
                    }

                    // Children are decoded in place but keep their raw names and get no quotes.
                    if (info.Children?.Count > 0)
                    {
                        foreach (ResponseVariableInfo childInfo in info.Children)
                        {
                            DecodeValue(childInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the value of a node and of all its descendants, recursing through Children.
        /// </summary>
        private void DecodeValue(ResponseVariableInfo info)
        {
            if (info == null)
            {
                return;
            }
            string valueStr = DebuggerConvert.DecodeBase64Default(info.ValueStr);
            if (valueStr != null)
            {
                info.ValueStr = valueStr;
            }

            if (info.Children?.Count > 0)
            {
                foreach (ResponseVariableInfo childInfo in info.Children)
                {
                    DecodeValue(childInfo);
                }
            }
        }
    }
}
