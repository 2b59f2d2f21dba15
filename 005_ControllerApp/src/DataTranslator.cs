/*
 * A singleton that builds one InnerDataTranslator for each axis in the motion core's axis list.
 * Initialization collects each controller's ServoMonitor app by controller number and gives every
 * translator the monitor of its axis's controller. It also subscribes to the runtime's Initialized
 * event, so every translator captures its base positions again at that point.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Bravevia.MotionControl;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Core;

namespace ControllerApp
{
    /// <summary>
    /// 数据转换者
    /// </summary>
    public class DataTranslator
    {
        /// <summary>
        /// 内部数据转换器
        /// </summary>
        private InnerDataTranslator[] InnerDataTranslators;

        private Dictionary<int, ServoMonitor> servoMonitors;

        static private DataTranslator instance;

        /// <summary>
        /// Indexed by axis number; an index outside 0 to axis count minus 1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public InnerDataTranslator this[int index]
        {
            get { return InnerDataTranslators[index]; }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so axes is already set when the
        /// translator array is sized from it.
        /// </summary>
        Axes axes = MotionControlCore.Axes;

        private DataTranslator()
        {
            //初始化变量
            InnerDataTranslators = new InnerDataTranslator[axes.Length];
            servoMonitors = new Dictionary<int, ServoMonitor>();

            // 生成内部服务转换器
            for (int i = 0; i < InnerDataTranslators.Length; i++)
            {
                InnerDataTranslators[i] = new InnerDataTranslator(axes[i]);
            }
        }

        /// <summary>
        /// 获取数据转换实例
        /// </summary>
        static public DataTranslator Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            Volatile.Write(ref instance, new DataTranslator());
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="controllers">控制器集合</param>
        public void Initialization(List<Controller> controllers)
        {
            foreach (Controller controller in controllers)
            {
                object or =  controller.GetApp("ServoMonitor");
                if (or!=null)
                {
                    // Dictionary.Add throws ArgumentException if two controllers report the same
                    // CtrlNo.
                    servoMonitors.Add(controller.CtrlNo, (ServoMonitor)or);
                }
            }

            for (int i = 0; i < InnerDataTranslators.Length; i++)
            {
                // An axis whose controller has no ServoMonitor stops initialization with an
                // exception, and the translators handled before it stay initialized.
                if (!servoMonitors.ContainsKey(axes[i].ControlIndex))
                {
                    throw new Exception(i + "号轴对应的控制器" + axes[i].ControlIndex + "不存在！");
                }
                InnerDataTranslators[i].Initialization(servoMonitors[axes[i].ControlIndex]);
            }
            // Once subscribed, every runtime Initialized event calls ResetBase on all translators.
            Runtime.Instance.Initialized += OnInitialized;
        }

        private void OnInitialized(object sender, EventArgs e)
        {
            foreach (InnerDataTranslator translator in InnerDataTranslators)
            {
                translator.ResetBase();
            }
        }

        private static readonly object locker = new object();
    }
}
