using System;
using System.Reflection;
using System.Resources;

namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// PLC实例
    /// </summary>
    public class PLCEntity : IDisposable
    {
        #region Fields
        private bool disposed = false;
        #endregion // Fields

        #region Properties
        /// <summary>
        /// PLC运行接口
        /// </summary>
        public IPLC Plc { get; set; }

        /// <summary>
        /// PLC命名空间
        /// </summary>
        public string Namespace { get; set; }
        #endregion // Properties

        #region Constructors
        /// <summary>
        /// PLC构造函数
        /// </summary>
        /// <param name="plcName">PLC程序名称</param>
        public PLCEntity(string plcName)
        {
            // Initialization looks up <Namespace>.CSPlc, so plcName "Press" resolves
            // CSPLC_Press.CSPlc.
            Namespace = "CSPLC_" + plcName;
        }
        #endregion // Constructors

        #region Actions
        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialization(Assembly assembly)
        {
            // A missing type throws NullReferenceException. A result that is not IPLC leaves Plc
            // null, and the next line then throws.
            var method = assembly.GetType(string.Format("{0}.{1}",Namespace, "CSPlc")).GetMethod("GetInstance");
            Plc = method.Invoke(null, null) as IPLC;
            Plc.Initialization();
        }

        /// <summary>
        /// 启动
        /// </summary>
        public void Initiate()
        {
            // Requires Initialization first, because Plc is null until then.
            Plc.Initiate();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Halt()
        {
            Plc?.Halt();
        }
        #endregion // Actions

        #region Dispose 释放
        /// <summary>
        /// 释放实例
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the object and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged
        /// resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            // Only marks the instance as disposed; Plc is not released here.
            disposed = true;
        }

        public void ScanOnCritical(bool isDebugging)
        {
            // Checked on every scan, so changing IsDebugging takes effect at the next tick of each
            // timer.
            if (isDebugging)
            {
                Plc.DebugOnCritical();
            }
            else
            {
                Plc.ScanOnCritical();
            }
        }
        public void ScanOnNormal(bool isDebugging)
        {
            if (isDebugging)
            {
                Plc.DebugOnNormal();
            }
            else
            {
                Plc.ScanOnNormal();
            }
        }
        public void ScanOnIdle(bool isDebugging)
        {
            if (isDebugging)
            {
                Plc.DebugOnIdle();
            }
            else
            {
                Plc.ScanOnIdle();
            }
        }
        public void DebugInitialization()
        {
            Plc.DebugInitialization();
        }
        #endregion // Dispose 释放
    }
}
