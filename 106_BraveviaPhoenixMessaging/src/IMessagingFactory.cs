/*
 * Declares the messaging building blocks. A factory creates servers, clients and diagnostic
 * endpoints. Servers run a loop, execute actions, answer requests through the TaskExecute or
 * TaskRefExecute events and publish messages. Clients send requests and receive subscribed
 * publications. Internal endpoint interfaces split publishing and requesting, both of which need
 * Connect first. Monitored variants add connection events, and the server variant can swap the
 * executer used to dispatch callbacks. The enums pick the transport and the message priority.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.Phoenix.Messaging.Diagnostics;

namespace Bravevia.Phoenix.Messaging
{
    internal interface IMessagingFactory
    {
        IMQServer CreateServer();
        IMQClient CreateClient();
        IDiagnosticClient CreateMQDiagnosticClient();
        IDiagnosticServer CreateMQDiagnosticServer();
    }

    public interface IMQServer : IDisposable
    {
        void RunAsync();
        void Run();
        void Execute(Action action);
        void Terminate();
        /// <summary>
        /// TaskExecute maps each request to its reply, while TaskRefExecute only receives a
        /// RepMessage and returns nothing.
        /// </summary>
        event Func<ReqMessage, RepMessage> TaskExecute;
        event EventHandler<RepMessage> TaskRefExecute;
        void Publish(PubMessage message);
        /// <summary>
        /// The default token is CancellationToken.None, so the publish cannot be cancelled unless
        /// the caller passes a token.
        /// </summary>
        Task PublishAsync(PubMessage message, CancellationToken cancellationToken = new CancellationToken());
        void LoadMessageMetaData(IEnumerable<Type> types);
    }

    internal interface IEndpoint
    {
        void Connect();
        void Connect(string address, string subAddress);
    }

    internal interface IPublisher: IEndpoint
    {
        void Publish(PubMessage message);
        Task PublishAsync(PubMessage message);
    }

    internal interface IRequester: IEndpoint
    {
        /// <summary>
        /// Unlike IMQClient.Request, the reply type here only has to derive from MessageBase, not
        /// from RepMessage.
        /// </summary>
        TOutMessage Request<TInMessage, TOutMessage>(TInMessage message)
            where TInMessage : MessageBase
            where TOutMessage : MessageBase;
        Task<TOutMessage> RequestAsync<TInMessage, TOutMessage>(TInMessage message)
            where TInMessage : MessageBase
            where TOutMessage : MessageBase;
    }

    public interface IDiagnosticClient : IDisposable
    {
        void Connect();
        event EventHandler<PubMessage> DataReceived;
    }

    public interface IMQClient : IDisposable
    {
        void Connect();
        TOutMessage Request<TInMessage, TOutMessage>(TInMessage message)
            where TInMessage : MessageBase
            where TOutMessage : RepMessage;

        /// <summary>
        /// This overload takes a RepMessage and returns nothing, so no typed reply comes back to
        /// the caller.
        /// </summary>
        void Request<TMessage>(TMessage message) where TMessage : RepMessage;
        Task<TOutMessage> RequestAsync<TInMessage, TOutMessage>(TInMessage message,
            CancellationToken cancellationToken = new CancellationToken())
            where TInMessage : MessageBase
            where TOutMessage : RepMessage;

        event EventHandler<PubMessage> SubscribedDataReceived;
        void LoadMessageMetaData(IEnumerable<Type> types);
    }

    public interface IMonitoredMQClient : IMQClient
    {
        event EventHandler Connected;
        event EventHandler DisConnected;
        void Subscribe(string topic);
    }

    public interface IMonitoredMQServer : IMQServer
    {
        event EventHandler Connected;
        event EventHandler DisConnected;
        void SetExecuter(Action<SendOrPostCallback> executer);
        Action<SendOrPostCallback> GetExecuter();
    }

    public enum ConnectionType
    {
        Inproc = 0,
        Ipc = 1,
        TcpIp = 2,
        // The name ClientLib uses: NetMQ is the named (ipc) channel.
        NetMQ = Ipc,
        // A server on this machine: the ipc channels of the server named by Identity, the program's
        // server when none is given (the diagnostics viewer).
        Loopback = 3
    }

    public enum MessagePriority
    {
        /// <summary>
        /// The values rise with urgency, so a higher number means a higher priority.
        /// </summary>
        Low = 0,
        Normal = 1,
        High = 2
    }
}
