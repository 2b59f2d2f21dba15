/*
 * Contract for a disposable diagnostics endpoint that can be switched on or off, connected with or
 * without an explicit address, disconnected, and used to publish diagnostics messages either
 * synchronously or asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace Bravevia.Phoenix.Messaging.Diagnostics
{
    internal interface IDiagnosticServer : IDisposable
    {
        bool Enabled { get; set; }
        void Connect(string address);
        void Connect();
        void Disconnect();
        Task PublishAsync(DiagnosticsPubMessage message);
        void Publish(DiagnosticsPubMessage message);
    }
}
