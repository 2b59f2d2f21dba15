/*
 * Keeps one InnerFirmwareUpdate per controller found on a device, all set to manual update, behind
 * a lazily created singleton. Initialization must run before the indexer is used; until then
 * Length reports 0 and indexing fails on the null array.
 */
using System;
using System.Collections.Generic;
using Bravevia.MotionControl;

namespace ControllerApp
{
    /// <summary>
    /// 手动更新控制器固件版本
    /// </summary>
    public class ManualFirmwareUpdate
    {
        private InnerFirmwareUpdate[] inners;
        private static ManualFirmwareUpdate instance;
        private ManualFirmwareUpdate() { }

        public static ManualFirmwareUpdate Instance
        {
            get {
                if (instance == null) { instance = new ManualFirmwareUpdate(); }
                return instance;
            }
        }

        public void Initialization(Device device)
        {
            /* Device对象校验和错误上报。 */
            if (device == null) { throw new Exception("Decive is null!"); }

            List<Controller> controllers = GetControllers(device);

            // Each call rebuilds the array, dropping earlier update objects.
            inners = new InnerFirmwareUpdate[controllers.Count];
            for (int i = 0; i < controllers.Count; i++)
            {
                inners[i] = new InnerFirmwareUpdate(controllers[i]);
                // Manual makes CheckFirmwareFile apply only the version-8 rule instead of exact
                // main-version matching.
                inners[i].UpdateType = FirmwareUpdateType.Manual;
            }
        }

        /// <summary>
        /// 获取DSPHTTP设备所有的控制器
        /// </summary>
        /// <returns>返回获取到的所有控制器</returns>
        private List<Controller> GetControllers(Device device)
        {
            List<Controller> ctrls = new List<Controller>();
            if (device.Adapter != null && device.Adapter.AdapterBus != null)
            {
                Controller[] ctrlSub = device.Adapter.AdapterBus.Controllers;
                // Only the first controller of the adapter bus is taken, and it is placed first in
                // the list.
                if (ctrlSub != null && ctrlSub.Length > 0) { ctrls.Add(ctrlSub[0]); }
            }

            if (device.Adapter != null && device.Adapter.Buses != null)
            {
                // Every controller of every bus in Buses is then appended in bus order, so indexer
                // positions follow this order.
                for (int i = 0; i < device.Adapter.Buses.Length; i++)
                {
                    if (device.Adapter.Buses[i].Controllers != null)
                    {
                        for (int k = 0; k < device.Adapter.Buses[i].Controllers.Length; ++k)
                        {
                            ctrls.Add(device.Adapter.Buses[i].Controllers[k]);
                        }
                    }
                }
            }

            return ctrls;
        }

        /// <summary>
        /// 通过索引访问每个控制器的固件更新对象
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public InnerFirmwareUpdate this[int index]
        {
            get { return inners[index]; }
        }

        /// <summary>
        /// 可更新的控制器总数
        /// </summary>
        public int Length
        {
            get
            {
                if (inners != null)
                {
                    return inners.Length;
                }

                return 0;
            }
        }
    }
}
