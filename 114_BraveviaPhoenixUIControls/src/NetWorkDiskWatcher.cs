/*
 * Watches WMI instance operation events for two kinds of instance: network adapters with
 * NetConnectionStatus = 7 and logical disks with DriveType = 4. Matching events go to handlers
 * registered through AddNetChangedHandler and removed through RemoveNetChangedHandler. The static
 * constructor creates one shared instance, and its private constructor starts the watcher at once.
 * Dispose stops the watcher.
 */
using System;
using System.Management;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// 网络盘监控器
    /// </summary>
    internal class NetWorkDiskWatcher
    {
        public static NetWorkDiskWatcher Instance { get; set; }
        static NetWorkDiskWatcher()
        { Instance = new NetWorkDiskWatcher(); }

        private ManagementEventWatcher watcher;
        /// <summary>
        /// The one-second TimeSpan is the WMI polling interval for this intrinsic event class.
        /// __InstanceOperationEvent covers creation, deletion and modification, so any of the three
        /// on a matching instance raises EventArrived.
        /// </summary>
        WqlEventQuery query = new WqlEventQuery("__InstanceOperationEvent", new TimeSpan(0, 0, 1), "(TargetInstance ISA 'Win32_NetworkAdapter' And TargetInstance.NetConnectionStatus =7) or (TargetInstance ISA 'Win32_LogicalDisk' And TargetInstance.DriveType = 4) ");

        protected bool isDispose;
        
        private NetWorkDiskWatcher()
        {      
            // The watcher starts inside the constructor, so it polls from the first use of
            // Instance, even before any handler is added.
            watcher = new ManagementEventWatcher(query);
            watcher.Start();          
        }

        /// <summary>
        /// 为驱动器状态改变注册处理方法
        /// </summary>
        /// <param name="handler">事件处理方法</param>
        public void AddNetChangedHandler(EventArrivedEventHandler handler)
        {watcher.EventArrived+=handler;}

        /// <summary>
        /// 从网络盘状态改变事件中移除已注册事件处理方法
        /// </summary>
        /// <param name="handler">事件处理方法</param>
        public void RemoveNetChangedHandler(EventArrivedEventHandler handler)
        {watcher.EventArrived-=handler;}




        protected virtual void Dispose(bool disposing)
        {
            // The isDispose guard means repeated calls stop the watcher only once. The disposing
            // argument is not consulted.
            if(isDispose) { return; }
            if (watcher != null)
            {watcher.Stop(); }            
            isDispose = true;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }      
    }
}
