/*
 * Owns one process-wide message-queue client, tracks whether the remote side is reachable, and
 * routes published messages to registered observers. Instance builds the client on first access,
 * and the constructor wires connection and subscription handlers before connecting. Heartbeat
 * messages drive State and StateChanged. Observer notifications, simple data values and log
 * messages are looked up by instance id in NQObserverClients and delivered to the matching
 * wrapper.
 */
using System;
using System.Threading;
using Bravevia.Phoenix.Framework.Library;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.ClientLib
{
    class ClientLib
    {
        /// <summary>
        /// SUBSCRIBETOPIC-订阅主题 
        /// </summary>
        private const string SUBSCRIBETOPIC = "ClientLib";
        protected const string IDENTITY = "MELRORIXSVC";
        
        internal readonly IMonitoredMQClient client;

        private static ClientLib instance = null;
        private static object instanceLocker = new object();

        /// <summary>
        /// Double-checked lazy creation under instanceLocker. Volatile.Write publishes the fully
        /// built object, so a thread reading instance outside the lock does not see a partly
        /// constructed one.
        /// </summary>
        public static ClientLib Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceLocker)
                    {
                        if (instance == null)
                        {
                            var mqclient =
                                new MQFactory(new EndPoint() { Type = ConnectionType.NetMQ, Identity = IDENTITY }, true)
                                .CreateClient() as IMonitoredMQClient;
                            Volatile.Write(ref instance, new ClientLib(mqclient));
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Handlers and the topic subscription are attached before Connect, so events and
        /// heartbeats arriving as soon as the connection opens reach this object.
        /// </summary>
        protected ClientLib(IMonitoredMQClient client)
        {
            this.client = client;
            this.client.Connected += OnConnected;
            this.client.DisConnected += OnDisConnected;
            this.client.SubscribedDataReceived += OnPubMessageDispatcher;
            this.client.Subscribe(SUBSCRIBETOPIC);

            this.client.Connect();
        }

        protected ClientLib()
        {
            
        }

        #region State Changed
        public CommState State
        {
            get;
            private set;
        }

        public event EventHandler<CommState> StateChanged;

        /// <summary>
        /// Sets Offline and raises StateChanged on every disconnect, even if State was already
        /// Offline, unlike the heartbeat path, which raises only on a change.
        /// </summary>
        private void OnDisConnected(object sender, EventArgs e)
        {
            State = CommState.Offline;
            RaiseStateChanged();
        }     

        private void OnConnected(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// BeginInvoke runs the handlers asynchronously without waiting for them; each handler
        /// receives State as it was when this method was called.
        /// </summary>
        private void RaiseStateChanged()
        {
            StateChanged?.BeginInvoke(this, State, null, null);
        }
        #endregion

        #region Helper

        private bool TryChangeType(SingleValue item, out object value)
        {
            value = null;
            if (item == null || string.IsNullOrEmpty(item.ValueType))
                return false;

            return TryChangeType(item.ValueType, item.Value, out value);
        }

        private bool TryChangeType(string type, string value, out object target)
        {
            target = null;
            if (string.IsNullOrEmpty(type))
                return false;

            try
            {
                Type t = Type.GetType(type);
                if (t == typeof(IntPtr))
                {
                    target = new IntPtr(long.Parse(value));
                    return true;
                }

                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    t = Nullable.GetUnderlyingType(t);
                }
                target = Convert.ChangeType(value, t);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion


        public void Dispose()
        {
            client.Dispose();
        }

        /// <summary>
        /// Dispatch is by runtime type: the first matching message kind is handled and the method
        /// returns, and a message of none of these kinds is ignored. Observer messages whose
        /// InstanceId has no registered wrapper are dropped.
        /// </summary>
        private void OnPubMessageDispatcher(object sender, PubMessage e)
        {
            if (e == null)
                return;
            var heartbeat = e as HeartBeatPubMessage;
            if (heartbeat != null)
            {
                CommState oldState = State;
                // Status 0 means Online and any other status means Offline. Example: with State
                // Offline, a heartbeat with status 0 sets Online and raises StateChanged; a second
                // such heartbeat changes nothing and raises nothing.
                if (heartbeat.Status == 0)
                {
                    State = CommState.Online;
                }
                else
                {
                    State = CommState.Offline;
                }
                if (oldState != State)
                {
                    RaiseStateChanged();
                }
                return;
            }

            var notify = e as ObserveNotifyMessage;
            if (notify != null)
            {
                var client = NQObserverClients.Instance.FindById(notify.InstanceId);
                if (client == null)
                    return;

                // A notification that is neither complete nor an error is ignored.
                if (notify.IsComplete)
                    client.OnCompleted();
                else if (notify.IsError)
                    client.OnError(new RemoteSubscribeException());
                return;
            }

            var simplenotify = e as ObserverSimpleDataMessage;
            if (simplenotify != null)
            {
                var client = NQObserverClients.Instance.FindById(simplenotify.InstanceId);
                if (client == null)
                    return;

                Type t;
                object value;
                // MessageHelper converts the wire string into a typed value, which is then passed
                // to the observer wrapper.
                MessageHelper.TryChangeType(simplenotify.Value, out t, out value);
                client.OnNext(value);
                return;
            }

            var logmsg = e as ObserverLogMessage;
            if (logmsg !=null)
            {
                var client = NQObserverClients.Instance.FindById(logmsg.InstanceId);
                if (client == null)
                    return;

                // The log entity is passed as is; NQObserverClient turns it into a LogEntityMsg
                // before calling the subscriber.
                client.OnNext(logmsg.LogEntity);
                return;
            }
        }

    }

    /// <summary>
    /// Carries no message or inner detail; it is raised to a subscriber's OnError when the remote
    /// side reports a subscription error.
    /// </summary>
    public class RemoteSubscribeException : Exception
    {
        public RemoteSubscribeException()
        {
        }
    }
}
