/*
 * A command that asks the selected axis's drive to re-read its parameters by setting Param.Refrash
 * to true. Unlike import and export, it does not check the channel state or set the view model's
 * Tag, so no progress dialog is shown. CanExecute is always true.
 */
using System;
using Bravevia.Phoenix.MotionControl.BusServo;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using ICSharpCode.Core;
using Bravevia.Phoenix.LogService;

namespace NcTune.BusAdjust
{
    /// <summary>
    /// 刷新命令
    /// </summary>
    public class RefreshCommand : ICommand
    {
        /// <summary>
        /// 伺服驱动器参数视图模型
        /// </summary>
        private DriverParameterViewModel owner;
        /// <summary>
        /// 伺服驱动器轴集合
        /// </summary>
        private ServoManager servos;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="owner"></param>
        public RefreshCommand(DriverParameterViewModel owner, ServoManager servos)
        {
            this.owner = owner;
            this.servos = servos;
        }

        #region ICommand 成员

        /// <summary>
        /// 执行状态变更事件对象
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// 检查命令是否可执行的方法
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <returns>命令是否可执行</returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// 执行命令的方法
        /// </summary>
        /// <param name="parameter">参数</param>
        public void Execute(object parameter)
        {
            if (owner.SelectedBusAxis == null)
            {
                return;
            }
            var index = this.owner.SelectedBusAxis.Index;
            // A disconnected drive logs a warning and nothing is requested.
            if (servos[index].Comm.IsConnected() == false)
            {
                Log.Warning(ResourceService.GetString("NcTune.BusAdjust.DriverNotLink"));
                return;
            }
            // Setting the flag is the only request made here. The parameter collection does the
            // actual re-read.
            servos[index].Param.Refrash = true;
        }

        #endregion
    }
}
