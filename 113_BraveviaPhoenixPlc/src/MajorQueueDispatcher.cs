/*
 * Queues callback entries and, on the dispatcher's own loop, pumps them one at a time and posts
 * each to the application's major thread. Push wraps a callback and its state in a CallBackMeta
 * before adding it to the base queue. Run pumps one entry per pass until cancellation is requested
 * or the wait event is signalled. SnapshotMajorQueue renders the pending entries as text. An
 * exception in the loop ends it and is passed to PLCExecuter.OnPlcExceptionOccured, which
 * terminates the whole PLC, including this dispatcher.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading;

namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// 主队列分发器
    /// </summary>
    public class MajorQueueDispatcher : QueueDispatcherBase
    {
        /// <summary>
        /// 主队列分发器构造函数
        /// </summary>
        public MajorQueueDispatcher(string name = "MajorQueueDispatcher") : base(name, 20)
        {
        }

        /// <summary>
        /// 添加主线程元数据
        /// </summary>
        public virtual void Push(SendOrPostCallback callBack, object state)
        {
            Push(new CallBackMeta(callBack, state));
        }

        /// <summary>
        /// 获取队列元素数量
        /// </summary>
        public int QueueCount
        {
            get
            {
                return queue.Count;
            }
        }

        /// <summary>
        /// 导出主线程队列快照
        /// </summary>
        public string SnapshotMajorQueue()
        {
            try
            {
                object[] buffer = null;
                lock (queue)
                {
                    // The lines are formatted from this copied array rather than from the live
                    // queue.
                    object[] temp = queue.ToArray();
                    buffer = temp;
                }
                var sb = new StringBuilder();
                foreach (var item in buffer)
                {
                    sb.AppendLine(item.ToString());
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                // The exception message is returned in place of the snapshot, so callers get a
                // string either way.
                return ex.Message;
            }
        }

        /// <summary>
        /// 执行
        /// </summary>
        protected override void Run()
        {
            try
            {
                while (!cts.IsCancellationRequested)
                {
                    // A signalled wait event ends the loop. A timeout after resolution is the
                    // normal case, and it lets one entry be pumped.
                    if (waitEvent.WaitOne(resolution))
                    {
                        break;
                    }
                    // A null result is skipped. The cast expects every queued entry to be a
                    // MajorMeta.
                    var meta = (MajorMeta)(object)Pump();

                    if (meta != null)
                    {
                        PLC.Runtime.Application.PostMajor(meta.Callback, meta.State);
                    }
                }
            }
            catch (Exception ex)
            {
                // OnPlcExceptionOccured calls Terminate, which also halts this dispatcher.
                PLCExecuter.Instance.OnPlcExceptionOccured(ex);
            }
        }
    }
}
