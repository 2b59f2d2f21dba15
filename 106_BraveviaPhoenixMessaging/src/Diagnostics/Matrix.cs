/*
 * Collects messaging metrics while the diagnostic server's Enabled flag is set and pushes them out
 * through that server. Record calls increment the shared DiagnosticsCounter or queue per-message
 * timing replies, and they return at once while publishing is disabled. Write is called
 * periodically by the servers' timers. It drains the queue, publishes the counter with the drained
 * replies in batches of up to 1000, and resets the counter after each batch. When nothing was
 * queued, it still publishes the counter on every fifth call.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Bravevia.Phoenix.Messaging.Diagnostics
{
    internal class Matrix : IMatrix
    {
        /// <summary>
        /// 输出诊断服务
        /// </summary>
        public IDiagnosticServer DiagnosticServer { get; }

        /// <summary>
        /// 记录列表
        /// </summary>
        private readonly ConcurrentQueue<RepMessage> timeCostQueue = new ConcurrentQueue<RepMessage>();

        /// <summary>
        /// 记录计数器
        /// </summary>
        public DiagnosticsCounter CurrentCounter { get; } = new DiagnosticsCounter();

        /// <summary>
        /// 是否开启
        /// </summary>
        public bool Enabled => DiagnosticServer.Enabled;

        /// <summary>
        /// Number of Write calls since the last forced publish; wrapped back to 0 when it reaches
        /// interval.
        /// </summary>
        private int current;

        /// <summary>
        /// Every interval-th Write publishes the counter even when no timing messages were queued.
        /// </summary>
        private int interval = 5;

        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix" /> class.
        /// </summary>
        /// <param name="diagnosticServer">诊断服务</param>
        public Matrix(IDiagnosticServer diagnosticServer)
        {
            DiagnosticServer = diagnosticServer;
        }

        /// <summary>
        /// 记录请求.
        /// </summary>
        public void RecordRequest()
        {
            if (!Enabled) return;
            CurrentCounter.RecordRequest();
        }

        /// <summary>
        /// 记录发送.
        /// </summary>
        public void RecordResponse()
        {
            if (!Enabled) return;
            CurrentCounter.RecordResponse();
        }

        /// <summary>
        /// 记录发布.
        /// </summary>
        public void RecordPublish()
        {
            if (!Enabled) return;
            CurrentCounter.RecordPublish();
        }

        /// <summary>
        /// 记录服务器错误.
        /// </summary>
        public void RecordServerError()
        {
            if (!Enabled) return;
            CurrentCounter.RecordServerError();
        }

        /// <summary>
        /// 记录客户端错误.
        /// </summary>
        public void RecordClientError()
        {
            if (!Enabled) return;
            CurrentCounter.RecordClientError();
        }

        /// <summary>
        /// 记录消息耗时情况.
        /// </summary>
        /// <param name="message">消息.</param>
        public void RecordTimeCost(RepMessage message)
        {
            if (!Enabled) return;
            timeCostQueue.Enqueue(message);
        }

        /// <summary>
        /// 异步写到输出流.
        /// </summary>
        public void Write()
        {
            if (!Enabled) return;
            current++;
            var messages = new List<DiagnosticRepMessage>();
            // Drains everything queued up to now; items added while this loop runs may also be
            // taken in this call.
            while (timeCostQueue.TryDequeue(out var message))
            {
                messages.Add(message as DiagnosticRepMessage);
            }

            var len = messages.Count;
            // Example: with an empty queue, calls 1 to 4 return here; call 5 falls through, and
            // the loop runs once with count 0 to publish the counter alone.
            if (len == 0 && current != interval) return;

            DiagnosticRepMessage[] diagnosticRepMessages = null;
            //一千条数据拆一次包发布出去.
            for (var i = 0; i <= len / 1000; i++)
            {
                var skip = i * 1000;
                var rest = len - skip;
                var count = rest < 1000 ? rest : 1000;

                if (count == 0 && current != interval) continue;

                diagnosticRepMessages = messages?.Skip(skip).Take(count).ToArray();

                // Each batch carries the counter, which is reset right after publishing, so counts
                // recorded before the first batch are reported with that batch only.
                CurrentCounter.CreateTime = DateTime.Now;
                DiagnosticServer.PublishAsync(new DiagnosticsPubMessage { Counter = CurrentCounter, Messages = diagnosticRepMessages })
                    .ConfigureAwait(false);
                CurrentCounter.Reset();
            }

            // Starts the five-call cycle again after a forced publish.
            if (current == interval) current = 0;
        }

        public void Dispose()
        {
            DiagnosticServer?.Dispose();
        }
    }
}
