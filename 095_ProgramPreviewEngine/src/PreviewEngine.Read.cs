/*
 * Lowers its thread's priority and polls ReadNcCode, sleeping 10 ms whenever no record is ready.
 * On Begin it releases the waiting Start, and it passes every record to the code dispatcher. It
 * stops after End, on cancellation, or when enable is cleared elsewhere. The program is unloaded
 * only after the loop exits without an exception.
 */
using System;
using System.Threading;
using Bravevia.Phoenix.LogService;

namespace ProgramPreviewEngine
{
    public partial class PreviewEngine
    {
        /// <summary>
        /// 读取预览引擎上行数据：Begin 释放等待的 Start，每段数据交给 CodeDispatcher，End 或 Stop 结束读取。
        /// </summary>
        private void ReadCode()
        {
            try
            {
                Thread.CurrentThread.Priority = ThreadPriority.Lowest;
                while (enable && !cts.IsCancellationRequested)
                {
                    IntPtr memoryPtr = ReadNcCode();
                    if (memoryPtr == IntPtr.Zero)
                    {
                        Thread.Sleep(10);
                        continue;
                    }
                    int tag;
                    unsafe
                    {
                        // Reads the record's tag from its first four bytes.
                        tag = *(int*)memoryPtr;
                    }
                    if (tag == (int)PreviewNcCode.Begin)
                    {
                        startWaitEvent.Set();
                    }
                    // The End record is dispatched too before the loop stops.
                    RaiseCodeDispatcher(memoryPtr);
                    if (tag == (int)PreviewNcCode.End)
                    {
                        enable = false;
                    }
                }
                UnLoad();
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message);
            }
            finally
            {
                // A run that ends before its Begin (stopped, empty or failed) must not leave Start waiting.
                enable = false;
                startWaitEvent.Set();
            }
        }
    }
}
