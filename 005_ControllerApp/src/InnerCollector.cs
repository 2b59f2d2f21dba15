/*
 * Adapts a controller's monitor callback to a shared writer. On construction it collects every
 * axis whose ControlIndex equals the controller's number. Each Write forwards that axis list, the
 * slot as an integer and the sample array to the supplied action.
 */
using System;
using System.Collections.Generic;
using Bravevia.MotionControl;
using Bravevia.Phoenix.MotionControl.Core;

namespace ControllerApp
{
    /// <summary>
    /// 内部回调
    /// </summary>
    public class InnerCollector : ICollector
    {
        #region 成员变量
        private List<Axis> axes;
        private Action<List<Axis>, int, int[]> writeAction;
        #endregion
        #region 构造函数
        public InnerCollector(Controller controller, Action<List<Axis>, int, int[]> writeAction)
        {
            this.axes = new List<Axis>();
            this.writeAction = writeAction;
            for (int i = 0; i < Axes.Instance.Length; i++)
            {
                if (Axes.Instance[i].ControlIndex == controller.CtrlNo)
                {
                    this.axes.Add(Axes.Instance[i]);
                }
            }
        }
        #endregion
        #region 方法
        public void Write(MONITOR_SLOT slot, uint sn, int[] data)
        {
            this.writeAction.Invoke(this.axes, (int)slot, data);
        }
        #endregion
    }
}
