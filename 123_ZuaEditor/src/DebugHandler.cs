/*
 * JSON shapes for variable requests and replies. SendReqVar is serialized by its field names.
 * Json.NET fills the reply types from the client's data object, where each variable may nest child
 * variables and IsComplete marks the last part of a reply split across several packages.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace ZuaEditor
{
    class SendReqVar
    {
        public int frameId;
        public int type;
        public string key = string.Empty;
        public string value = string.Empty;
    }

    public class ResponseVariableInfo
    {
        public string Name { get; set; } = string.Empty;
        public string ValueType { get; set; } = string.Empty;
        public string ValueStr { get; set; } = string.Empty;
        public List<ResponseVariableInfo> Children { get; } = new List<ResponseVariableInfo>();
    }

    class ResponseVariableInfos
    {
        public int FrameId { get; set; }
        public int Type { get; set; }
        public int IsComplete { get; set; }

        public List<ResponseVariableInfo> Vars { get; } = new List<ResponseVariableInfo>();
    }
}
