/*
 * Drains commands from registered reader delegates in a polling loop and sizes the buffers used
 * for axis setpoint data. The constructor reads the "g90" variable from the default interpreter
 * context, takes the axis count from its bound expression and sets up the lengths and blend-type
 * pointer. PumpNccmd repeatedly calls each reader in the proveriders list until the reader reports
 * nothing more, pacing itself with Throttle. Attach, Detach and SyncMap only check or accept their
 * arguments, and Dispose waits for any running pump task.
 */
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Core.LuaWrapper;
using Bravevia.Phoenix.MotionControl.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bravevia.Phoenix.MotionControl.Core.Controllers;
using Bravevia.Phoenix.MotionControl.Infrastructure.Exceptions;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.MotionControl.ParseEngine;

namespace Bravevia.Phoenix.MotionControl.Channel.Motions
{
    public partial class SimulationAdapter : ICmdAdapter, IDisposable
    {
        private readonly uint synOutMapLength;
        private readonly uint synDataLength;
        private readonly object lockObj = new object();
        private bool enable = false;
        private bool proveridersChanged = false;

        private bool disposed;
        private readonly int numOfAxes;
        private readonly IntPtr blendType;
        private System.Threading.Tasks.Task pumpTask;

        private readonly List<ReadFunction> proveriders;
        private readonly List<ReadFunction> proveridersCache;

        private static SimulationAdapter instance = null;
        /// <summary>
        /// Number of commands between throttle pauses; must be nonzero, because Throttle takes the
        /// counter modulo this value.
        /// </summary>
        public int Threshold { get; set; }
        public int SleepInterval { get { return this.sleepInterval; } set { this.sleepInterval = value; } }
        public static SimulationAdapter Instance { get { return instance; } }

        internal SimulationAdapter()
        {
            this.pumpTask = null;
            this.disposed = false;
            this.proveriders = new List<ReadFunction>();
            this.proveridersCache = new List<ReadFunction>();
            this.enable = false;
            this.proveridersChanged = false;
            this.Threshold = 25;
            this.sleepInterval = 50;
            this.enable = false;
            this.count = 0;

            // The axis count comes from the number of elements in the "value" binding of the g90
            // variable, so that binding must exist and hold an ExpParam.
            var context = Interpreter.GetDefaultContext();
            var g90 = context.Variable.Find("g90");
            ExpParam originalExp = g90.GetBinding("value").GetExpression() as ExpParam;
            string name = originalExp.Name;
            NCParamInfo info = this.FindParam(name);
            this.numOfAxes = g90.GetBinding("value").GetExpression().Count();
            this.blendType = Marshal.AllocHGlobal(sizeof(int));
            // The native call writes an address into blendType through its out parameter.
            SMC.__nccmd_var_addr(name2: context, axisindex2: 17, num: 0, ptr: out blendType, length: 4);
            // For example, with a 24-byte AxisSetpointVariables and 3 axes, the data length is 72
            // and the map length is 110.
            this.synOutMapLength = (uint)Marshal.SizeOf(typeof(AxisSetpointVariables)) * (uint)this.numOfAxes + 38;
            this.synDataLength = (uint)Marshal.SizeOf(typeof(AxisSetpointVariables)) * (uint)this.numOfAxes;
        }

        private void PumpNccmd()
        {
            unsafe
            {
                // One command buffer on this method's stack is reused for every read, so it is
                // only valid while the loop runs.
                NCCMD_MCC* nCCMD_MCC = stackalloc NCCMD_MCC[1];
                while (this.enable)
                {
                    foreach (ReadFunction read in this.proveriders)
                    {
                        // Each reader is drained completely before the next reader is polled.
                        while (this.Pump(read, nCCMD_MCC))
                        {
                            Thread.Sleep(0);
                            this.Throttle();
                        }
                    }
                    // This fixed 50 ms pause between rounds is separate from the SleepInterval
                    // used by Throttle.
                    Thread.Sleep(50);
                }
            }
        }

        #region ICmdAdapter implementation

        /// <summary>
        /// Attach this adpter to cmd adapter.
        /// </summary>
        /// <param name="context">That need to bind.</param>
        public bool Attach(ICmdContext context)
        {
            // Returns false for a null context or a zero native pointer and true otherwise; the
            // context is not stored.
            if (context == null || context.IntPtr == IntPtr.Zero)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Detach this adpter from cmdAdapter container.
        /// </summary>
        /// <param name="context">That need to detach.</param>
        public bool Detach(ICmdContext context)
        {
            if (context == null || context.IntPtr == IntPtr.Zero)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
            if (this.disposed) return;

            this.Dispose(disposing: true);
            this.disposed = true;
        }

        /// <summary>
        /// Lets the reader fill the shared buffer; on a false result the buffer is cleared so stale
        /// data is not reused.
        /// </summary>
        private unsafe bool Pump(ReadFunction readfunction, NCCMD_MCC* cmd)
        {
            if (!readfunction(out (*cmd)))
            {
                (*cmd).Clear();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否处理托管对象</param>
        protected virtual void Dispose(bool disposing)
        {
            // Blocks until the pump task finishes; the disposing flag does not change this.
            if (this.pumpTask != null)
                this.pumpTask.Wait();
        }

        /// <summary>
        /// 同步映射数据
        /// </summary>
        /// <param name="lua">上下文</param>
        /// <param name="context">C++上下文</param>
        public bool SyncMap(IntPtr lua, IntPtr context)
        {
            return true;
        }

        #endregion
        private int sleepInterval;

        private int count;
        private void Throttle()
        {
            // With the defaults of 25 and 50, every 25th pumped command adds a 50 ms pause and
            // then resets the counter to zero.
            if ((++this.count) % Threshold == 0)
            {
                Thread.Sleep(SleepInterval);
                Interlocked.Exchange(ref this.count, 0);
            }
        }
    }
}
