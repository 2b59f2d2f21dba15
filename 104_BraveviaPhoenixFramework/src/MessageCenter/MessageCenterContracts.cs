using System;
using System.Collections.Generic;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    /// <summary>
    /// Answers the request messages of the Types it lists.
    /// </summary>
    public interface IProcessor
    {
        IList<Type> Types { get; }
        string Indentity { get; }
        RepMessage Process(MessageBase reqMessage, IMonitoredMQServer mqServer);
    }

    /// <summary>
    /// Produces the publications of one client topic; Update tells whether one is due at tick.
    /// </summary>
    public interface IPublishProcessor
    {
        bool Update(int tick);
        PubMessage GetMessage();
    }

    /// <summary>
    /// Runs a remote interface call on the local object it wraps.
    /// </summary>
    public interface IMsgInterceptror
    {
        bool Invoke(MethodReqMessage message, MethodRepMessage rep);
    }

    /// <summary>
    /// The message server of the core: the processors it runs and the clients it publishes to.
    /// </summary>
    public interface ICoreServer
    {
        string Name { get; }
        void Attach(IProcessor processor);
        void Run();
        void Terminate();
        bool FindClient(string topic, out ClientNode mqcn);
        void AddClient(string topic, ClientNode node);
        void RemoveClient(string topic, ClientNode node);
        void Execute(Action action);
    }
}

namespace Bravevia.Phoenix.Framework.MessageCenter
{
    /// <summary>
    /// The side of the core server that processors publish through: the client node of a topic.
    /// </summary>
    public interface IPublisher
    {
        /// <summary>
        /// The node of topic; with create, a missing node is made and added.
        /// </summary>
        bool TryGetClientNode(string topic, out ClientNode node, bool create);
    }
}
