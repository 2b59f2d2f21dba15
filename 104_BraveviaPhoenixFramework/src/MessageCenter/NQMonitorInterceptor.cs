/*
 * Handles subscription requests for an interface by subscribing a registered object on the server.
 * Invoke accepts only MethodSubscribeReqMessage and resolves the instance identity through
 * InterfaceDelegateBuilder. It then calls the server's public Subscribe method, closed over the
 * object's runtime type, with a topic built from the object's text and the parameter type. Finally
 * it copies the MsgID into the reply and, when API monitoring is on, notifies the server of the
 * subscription.
 */
using System;
using System.Diagnostics;
using Bravevia.Phoenix.Messaging;
using Bravevia.Phoenix.Messages;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    internal class NQMonitorInterceptor : IMsgInterceptror
    {
        private readonly System.Reflection.MethodInfo miSubscribe;
        private readonly IMonitoredMQServer MonitoredMQServer;
        private readonly Type interfaceType;

        public NQMonitorInterceptor(Type type, IMonitoredMQServer mqServer)
        {
            this.MonitoredMQServer = mqServer;
            this.interfaceType = type;

            // Looked up on the server's runtime type. It must be a generic method that takes the
            // topic and the object, because it is closed with MakeGenericMethod and invoked with
            // those two arguments.
            this.miSubscribe = this.MonitoredMQServer.GetType()
                .GetMethod("Subscribe", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
        }

        #region IMsgInterceptror 成员

        public bool Invoke(MethodReqMessage message, MethodRepMessage rep)
        {
            var req = message as MethodSubscribeReqMessage;
            // False means the request was not a subscription, and the reply is left untouched.
            if (req == null) return false;
            var mds = InterfaceDelegateBuilder.GetObject(interfaceType,
                req.InstanceIdentity);
            var genericMi = InterfaceDelegateBuilder.GetGenericMethod(this.miSubscribe, new[] { mds.GetType() });

            // For example, an object whose ToString gives "Obj@1" with ParaType "T" yields the
            // topic "Obj@1#T".
            var topicns = string.Format("{0}#{1}", mds.ToString(), req.ParametersType.ParaType);
            genericMi.Invoke(this.MonitoredMQServer, new[] { topicns, mds });

            rep.MsgID = req.MsgID;

            if (Logger.Instance.APIMonitor)
            {
                var Info = new LogNotifyInfo();
                Info.Text = "客户端(id:" + MonitoredMQServer.ConnectedClientId + "): 订阅了 接口类型:" + interfaceType.ToString();
                Info.Type = Bravevia.Phoenix.LogService.LogType.Debug;
                Info.Source = Environment.MachineName;
                Info.PowerLevel = Logger.Instance.PowerLevel;
                MonitoredMQServer.Notify(Info);
            }
            return true;
        }

        #endregion
    }
}
