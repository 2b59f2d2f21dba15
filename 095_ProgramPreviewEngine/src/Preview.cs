/*
 * Wraps a PreviewEngine as a component that preloads a machining program and forwards each data
 * pointer the engine reads. The constructor creates an engine named "Preview" and routes its
 * pointer callback through RaiseCodeRead to CodeDispatcher subscribers. LoadFile stops a running
 * engine, resets the pipeline, looks up the file type with ExtensionManager, then loads and
 * starts. Any failing step makes it return false, and exceptions are logged as warnings. Dispose
 * unhooks and disposes the engine and raises Disposed.
 */
using System;
using System.ComponentModel;
using Bravevia.Phoenix.LogService;

namespace ProgramPreviewEngine
{
    public class Preview : IComponent, IDisposable
    {
        internal PreviewEngine Engine { get; private set; }

        /// <summary>
        /// Receives every pointer the engine dispatches, by way of RaiseCodeRead; when it is null
        /// the pointers are simply dropped.
        /// </summary>
        public Action<IntPtr> CodeDispatcher;
        public event EventHandler Disposed;
        public ISite Site { get; set; }
        public bool IsBusy
        {
            get { return Engine.IsBusy; }
        }

        public string LoadFilePath
        {
            // Write-only property that runs LoadFile and discards its boolean result.
            set => LoadFile(value);
        }

        public Preview()
        {
            Engine = new PreviewEngine("Preview");
            // Unsubscribed in Dispose(true), so the disposed engine keeps no reference back to
            // this instance.
            Engine.CodeDispatcher += RaiseCodeRead;
        }

        public bool Initialization(string channelName)
        {
            Engine.Initialization(channelName);
            return true;
        }

        /// <summary>
        /// 预读一个加工程序
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool LoadFile(string fileName)
        {
            try
            {
                // A load that is still running is stopped first, and the new load is abandoned if
                // Stop reports failure.
                if (Engine.IsBusy && !Engine.Stop())
                    return false;
                // ResetPipeLine returns false while the Lua pipeline is not idle, so a load issued
                // right after stopping can fail here.
                if (!Engine.ResetPipeLine())
                    return false;
                string type = ExtensionManager.GetExtension(fileName);
                // An unrecognised type rejects the file, but only after the pipeline has already
                // been reset.
                if (string.IsNullOrEmpty(type))
                {
                    return false;
                }

                if (!Engine.LoadFile(fileName, type))
                    return false;

                // Start can still fail if the pipeline is busy or a read task is already running.
                return Engine.Start();
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the exception is not rethrown.
                Log.Warning(ex.Message);
                return false;
            }
        }

        public bool Stop
        {
            set
            {
                // Only true triggers a stop; false does nothing, and the engine's result is
                // discarded.
                if (!value)
                    return;

                Engine.Stop();
            }
        }

        public bool StopLoading()
        {
            return Engine.Stop();
        }

        /// <summary>
        /// Virtual, so a subclass can intercept pointers before they reach CodeDispatcher.
        /// </summary>
        protected virtual void RaiseCodeRead(IntPtr ptr)
        {
            CodeDispatcher?.Invoke(ptr);
        }

        #region 释放资源

        private bool disposed = false;

        public void Dispose()
        {
            //必须为true
            Dispose(true);
            //通知垃圾回收机制不再调用终结器（析构器）
            GC.SuppressFinalize(this);
        }

        ~Preview()
        {
            //必须为false
            Dispose(false);
        }

        /// <summary>
        /// On the finalizer path (disposing false) the engine is left alone, but Disposed is still
        /// raised once, with a null EventArgs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (Engine!= null)
                    {
                        Engine.CodeDispatcher -= RaiseCodeRead;
                        Engine.Dispose();
                        Engine = null;
                    }
                }
                Disposed?.Invoke(this, null);
               

                // Indicate that the instance has been disposed.
                disposed = true;
            }
        }

        #endregion

    }
}
