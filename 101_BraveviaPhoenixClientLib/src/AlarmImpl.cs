/*
 * Exposes the alarm service to callers as a local object. Each IAlarmService member forwards to
 * the inherited _Invoke under a fixed method name, passing its arguments unchanged and in order.
 * AlarmFactory hands out one shared instance, built on the first request.
 */
using System;
using System.Collections.Generic;
using Bravevia.Phoenix.Extensions;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Framework.Library;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.ClientLib
{
    /// <summary>
    /// 报警信息
    /// </summary>
    [ExposedSingleton(typeof(IAlarmService))]
    class AlarmImpl : NQDelegate<IAlarmService>, IAlarmService
    {
        public AlarmImpl(ClientLibImpl client) : base(client, string.Empty)
        {
        }

        public IObservable<IAlarmNotify> Monitor()
        {
            return _Invoke<IObservable<IAlarmNotify>>("Monitor");
        }

        public void StateIn(string flag, string id, string content, string source)
        {
            _Invoke("StateIn", flag, id, content, source);
        }

        public void StateOut(string flag, string id, string content, string source)
        {
            _Invoke("StateOut", flag, id, content, source);
        }

        public IEnumerable<IAlarmEntity> GetActiveAlarms()
        {
            return _Invoke<IEnumerable<IAlarmEntity>>("GetActiveAlarms");
        }

        
    }

    static class AlarmFactory
    {
        static private object lockObj = new object();
        static IAlarmService service = null;
        /// <summary>
        /// Double-checked lazy creation: the unlocked test skips the lock once the instance exists,
        /// and the second test stops two racing callers from both constructing one. The client
        /// argument is used only by the call that builds the instance; later calls return the
        /// existing one and ignore it.
        /// </summary>
        static public IAlarmService Create(ClientLibImpl client)
        {
            if (service != null)
                return service;

            lock (lockObj)
            {
                if (service != null)
                    return service;

                service = new AlarmImpl(client);
            }

            return service;
        }
    }
}
