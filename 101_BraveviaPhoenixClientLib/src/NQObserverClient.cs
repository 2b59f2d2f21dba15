/*
 * Wraps a subscriber object of any IObserver<T> type and calls its OnCompleted, OnError and OnNext
 * through reflection, so notifications that arrive as untyped objects can still be delivered. Log
 * entities are copied into a LogEntityMsg first.
 */
using System;
using System.Reflection;
using Bravevia.Phoenix.Extensions.Service;
using Bravevia.Phoenix.Messaging;

namespace Bravevia.Phoenix.ClientLib
{
    class NQObserverClient 
    {
        MethodInfo miComlpeted;
        MethodInfo miError;
        MethodInfo miNext;

        /// <summary>
        /// Methods are looked up by name on the runtime type, once. With a null client they stay
        /// null, and every call becomes a no-op.
        /// </summary>
        public NQObserverClient(object client)
        {
            this.InnerClient = client;
            if (client != null)
            {
                var t = client.GetType();
                this.miComlpeted = t.GetMethod("OnCompleted");
                this.miError = t.GetMethod("OnError");
                this.miNext = t.GetMethod("OnNext");
            }
        }

        public object InnerClient
        {
            get;
            private set;
        }

        public void OnCompleted()
        {
            if (this.miComlpeted != null)
            {
                if(InnerClient!=null)
                    this.miComlpeted.Invoke(InnerClient, null);
            }
        }

        public void OnError(Exception exception)
        {
            if (this.miError != null)
            {
                if(InnerClient!=null)
                    this.miError.Invoke(InnerClient, new object[] {exception});
            }
        }
        /// <summary>
        /// MethodInfo.Invoke requires value to fit the type of the observer's OnNext parameter;
        /// otherwise reflection throws.
        /// </summary>
        public void OnNext(object value)
        {
            //目前在跨域操作时，无法通过类型，所以做了一个转换
            if (this.miNext != null)
            {
                if (InnerClient != null)
                {
                    // Flag, Text, Source and CreateTime are copied into a local LogEntityMsg, and
                    // that copy is what the subscriber receives.
                    if(value is LogEntity)
                    {
                        var logentity = value as LogEntity;
                        var msg = new LogEntityMsg();
                        msg.Flag = logentity.Flag;
                        msg.Text = logentity.Text;
                        msg.Source = logentity.Source;
                        msg.CreateTime = logentity.CreateTime;
                        this.miNext.Invoke(InnerClient, new object[] { msg });
                        return;
                    }
                    this.miNext.Invoke(InnerClient, new object[] { value });
                }
            }
        }
    }

    /// <summary>
    /// Implements ILogEntity with plain settable strings that start empty, so any field that is not
    /// copied reads as an empty string rather than null.
    /// </summary>
    class LogEntityMsg : ILogEntity
    {
        /// <summary>
        /// 日志状态标识信息
        /// </summary>
        public string Flag { get; set; } = string.Empty;
        /// <summary>
        /// 日志消息源
        /// </summary>
        public string Source { get; set; } = string.Empty;
        /// <summary>
        /// 日志详细信息
        /// </summary>
        public string Text { get; set; } = string.Empty;
        /// <summary>
        /// 日志创建时间
        /// </summary>
        public string CreateTime { get; set; } = string.Empty;
    }
}
