/*
 * Contract for a disposable diagnostics recorder. It counts requests, responses, publishes and
 * server and client errors, and records the time cost of each reply message. It exposes the
 * current counter and an enabled flag, has a Write step, and names the diagnostic server it works
 * with.
 */
using ProtoBuf;
using System;

namespace Bravevia.Phoenix.Messaging.Diagnostics
{
    internal interface IMatrix : IDisposable
    {
        bool Enabled { get; }
        DiagnosticsCounter CurrentCounter { get; }
        IDiagnosticServer DiagnosticServer { get; }
        void RecordRequest();
        void RecordResponse();
        void RecordPublish();
        void RecordServerError();
        void RecordClientError();
        void Write();
        void RecordTimeCost(RepMessage message);
    }
}
