/*
 * Runs named Lua code strings asynchronously and lets callers, including Lua through the
 * LuaFunction methods, block until they finish. Push records or resets an ASyncInfo for the name,
 * then posts a callback to the shared STASynchronizationContext. The callback runs the code in
 * this instance's single Lua state and signals the info's event when it is done. Wait blocks on
 * one name's event and WaitAll on every registered event in the process. Both rethrow exceptions
 * that callbacks stored in the two shared exception properties. ASyncInfo keeps a static,
 * lock-guarded list of all events so that WaitAll can take a snapshot of them.
 */
extern alias NLuaPkg;
using LuaException = NLuaPkg::NLua.Exceptions.LuaException;
using LuaNet;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;



namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// 多线程Lua脚本异步运行对象
    /// </summary>
    public class ASyncBoot : IDisposable
    {
        /// <summary>
        /// Created lazily inside the first posted callback, so on the context's thread. Every push
        /// of this instance then runs in this one Lua state, so globals set by one script stay
        /// visible to later scripts.
        /// </summary>
        NLua assistLua;
        STASynchronizationContext context;
        /// <summary>
        /// Keyed by task name; entries are reset by later pushes but only released in Dispose.
        /// </summary>
        ConcurrentDictionary<string, ASyncInfo> infos;
        /// <summary>
        /// The two exception slots are shared by all tasks of this instance, so a later failing
        /// task overwrites an earlier one's exception if nobody waited in between.
        /// </summary>
        private Exception innerException;
        public ASyncBoot()
        {
            context = STASynchronizationContext.Instance;
            infos = new ConcurrentDictionary<string, ASyncInfo>();
        }
        /// <summary>
        /// 将待执行的任务推送到的工作队列中
        /// </summary>
        /// <param name="name"></param>
        /// <param name="code"></param>
        [LuaFunction]
        public void Push(string name, string code)
        {
            // A later Push under a used name runs its own code, and Wait waits for that run again.
            if (!infos.TryGetValue(name, out var info))
            {
                info = new ASyncInfo(name, code);
                infos[name] = info;
            }
            else
            {
                info.Reset(code);
            }

            // The delegate runs the code argument captured from this call; info is passed as the
            // post state.
            context.Post((o) =>
            {
                try
                {
                    if (assistLua == null)
                    {
                        assistLua = new NLua();
                    }
                    info = o as ASyncInfo;
                    assistLua.DoString(code);

                }
                catch (LuaException luaException)
                {
                    // Lua errors are stored in InnerException1 and every other exception in
                    // InnerException, so Wait and WaitAll can treat them differently.
                    InnerException1 = luaException;
                }
                catch (Exception e)
                {
                    InnerException = e;
                }
                finally
                {
                    // Set in finally so that a waiter wakes even when the script throws.
                    info.Set();
                }
            }, info);
        }

        /// <summary>
        /// 等待一个任务执行完，进入等待状态
        /// </summary>
        /// <param name="name"></param>
        [LuaFunction]
        public void Wait(string name)
        {
            // An unknown name returns at once without waiting or throwing.
            if (infos.TryGetValue(name, out var info))
            {
                info.Wait();
                // A stored non-Lua exception is cleared here without being thrown; only WaitAll
                // rethrows that kind.
                if (this.InnerException != null)
                {
                    InnerException = null;
                }
                // The rethrown Lua error may come from any task of this instance, not necessarily
                // the named one; it is cleared first so the next wait does not see it again.
                if (this.InnerException1 != null)
                {
                    var e = InnerException1;
                    InnerException1 = null;
                    throw e;
                }
            }
        }

        [LuaFunction]
        public void WaitAll()
        {
            // Waits on every ASyncInfo handle in the process, across all ASyncBoot instances; an
            // event that is never set blocks indefinitely.
            // With nothing pushed there is nothing to wait for (WaitAll refuses an empty array).
            var handles = ASyncInfo.WaitHandles;
            if (handles.Length > 0)
                ManualResetEvent.WaitAll(handles);
            // The non-Lua exception is checked first. If both slots are set, only that one is
            // thrown and the Lua error stays stored for a later Wait or WaitAll.
            if (this.InnerException != null)
            {
                var e = InnerException;
                InnerException = null;
                throw e;
            }
            if (this.InnerException1 != null)
            {
                var e = InnerException1;
                InnerException1 = null;
                throw e;
            }
        }
        public Exception InnerException
        {
            get { return innerException; }
            set { innerException = value; }
        }
        public Exception InnerException1 { get; set; }

        #region  IDisposable Support
        private bool disposedValue = false; // 要检测冗余调用

        /// <summary>
        /// Disposing each ASyncInfo also removes its event from the process-wide list that WaitAll
        /// reads.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    foreach (var info in infos)
                    {
                        info.Value.Dispose();
                    }
                    // The context is the shared STASynchronizationContext.Instance, which the other
                    // instances still post to, so it is not disposed here.
                    if (assistLua != null)
                    {
                        assistLua.Dispose();
                    }
                }

                disposedValue = true;
            }
        }



        public void Dispose()
        {
            // 不要更改此代码。将清理代码放入以上 Dispose(bool disposing) 中。
            Dispose(true);

        }
        #endregion
    }

    /// <summary>
    /// One named task: a ManualResetEvent plus the latest code string, with every event registered
    /// in a static list for WaitAll.
    /// </summary>
    internal class ASyncInfo : IDisposable
    {
        /// <summary>
        /// Shared by all ASyncBoot instances and guarded by locking the list itself.
        /// </summary>
        private static List<ManualResetEvent> waitHandles = new List<ManualResetEvent>();
        static internal ManualResetEvent[] WaitHandles
        {
            get
            {
                ManualResetEvent[] mrs;
                lock (waitHandles)
                {
                    // The copy is taken under the lock, so callers can wait on the array while
                    // other threads add or remove handles.
                    mrs = waitHandles.ToArray();
                }
                return mrs;
            }
        }
        ManualResetEvent handle;
        private string name;
        private string code;
        internal string Name
        {
            get { return name; }
            private set { name = value; }
        }
        internal string Code
        {
            get { return code; }
            private set { code = value; }
        }
        internal ASyncInfo(string name, string code)
        {
            // Created unsignalled; set after each run and reset by the next Push of the name.
            handle = new ManualResetEvent(false);
            lock (waitHandles)
            {
                waitHandles.Add(handle);
            }
            Name = name;
            Code = code;
        }
        internal bool Wait()
        {
            // WaitOne without a timeout blocks until Set and returns true once the event is
            // signalled.
            return handle.WaitOne();
        }
        internal void Set()
        {
            handle.Set();
        }
        /// <summary>
        /// Unsignalling the event makes a Wait after a re-push block until the new run has
        /// finished.
        /// </summary>
        internal void Reset(string code)
        {
            Code = code;
            handle.Reset();
        }


        #region IDisposable Support
        private bool disposedValue = false; // 要检测冗余调用

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    lock (waitHandles)
                    {
                        // The handle is removed under the lock before Close, so snapshots taken
                        // after this point no longer contain the closed handle.
                        waitHandles.Remove(handle);
                    }
                    handle.Close();
                }

                disposedValue = true;
            }
        }

        // 添加此代码以正确实现可释放模式。
        public void Dispose()
        {
            // 请勿更改此代码。将清理代码放入以上 Dispose(bool disposing) 中。
            Dispose(true);
        }
        #endregion
    }
}
