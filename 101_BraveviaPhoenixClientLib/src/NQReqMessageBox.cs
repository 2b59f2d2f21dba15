/*
 * Turns a method call into a remote request: Handler packs instance ID, interface, method, generic
 * type names and arguments into a MethodReqMessage and sends it through the owning client library.
 * It returns the reply's value, or an empty SingleValue when the client is not online or the reply
 * is null or unsuccessful.
 */
using System;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.ClientLib
{
	class NQReqMessageBox
	{
		readonly ClientLibImpl clientLib;
		public string InstanceId { get; set; } = string.Empty;
		public NQReqMessageBox(ClientLibImpl client,string iName, string mName)
		{
			InterfaceName = iName;
			MethodName = mName;
			clientLib = client;
		}
		public string InterfaceName { get; }
		public string MethodName { get; }
		public SingleValue Handler(object[] args,Type[] genericTypes=null)
		{
			var reply = new SingleValue();
			if (clientLib.State != CommState.Online)
				return reply;
			var req = new MethodReqMessage();
			req.InstanceID = InstanceId;
			req.InterfaceName = InterfaceName;
			req.MethodName = MethodName;
			if (genericTypes != null)
			{
				foreach (var t in genericTypes)
				{
					req.GenericType.Add(t.AssemblyQualifiedName);
				}
			}
			foreach (var t in args)
			{
				var p = new SingleValue();
				// A null argument still adds an empty parameter, so each parameter keeps its
				// argument's position.
				if (t != null)
				{
					p.Value = t.ToString();
					p.ValueType = t.GetType().ToString();
				}
				req.Params.Add(p);
			}
			var rep = clientLib.Request<MethodReqMessage, MethodRepMessage>(req);
			if (rep!=null&&rep.Status == StatusCode.Success)
				return rep.Value;
			return reply;
		}
	}
}
