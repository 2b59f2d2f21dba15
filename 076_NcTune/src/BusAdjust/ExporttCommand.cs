/*
 * A command that exports the selected axis's drive parameters to a .dat file. It requires a
 * selected axis, a channel that is Idle or Stopping, and a connected drive, logging a warning and
 * stopping when either of the last two fails. After the user confirms a save dialog, it sets the
 * view model's Tag and assigns the chosen path to Param.ExportEx, which hands the export to the
 * servo layer. The finally block clears Tag on every exit path. CanExecute is always true, and
 * CanExecuteChanged is never raised.
 */
using System;
using Bravevia.Phoenix.MotionControl.BusServo;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using ICSharpCode.Core;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.MotionControl.Channel;
using System.Text;
using Microsoft.Win32;

namespace NcTune.BusAdjust
{
    /// <summary>
    /// 参数导出命令
    /// </summary>
    public class ExporttCommand : ICommand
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
        /// 通道集合
        /// </summary>
        private Channels channels;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="owner">伺服驱动器参数视图模型</param>
        /// <param name="servos">伺服驱动器轴集合</param>
        /// <param name="channels">通道集合</param>
        public ExporttCommand(DriverParameterViewModel owner, ServoManager servos, Channels channels)
        {
            this.owner = owner;
            this.servos = servos;
            this.channels = channels;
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
            try
            {
                if (owner.SelectedBusAxis == null)
                {
                    return;
                }
                var index = this.owner.SelectedBusAxis.Index;
                // The channel that owns this axis is looked up through the view model, and its
                // state decides whether the export may start.
                Channel channel = this.owner.GetChannel(servos[index], channels);
                if (channel.State != ChannelState.Idle && channel.State != ChannelState.Stopping)
                {
                    Log.Warning(ResourceService.GetString("NcTune.BusAdjust.CanNotOperationNow"));
                    return;
                }
                // A drive that is not connected is reported with a warning, and no dialog is
                // opened.
                if (servos[index].Comm.IsConnected() == false)
                {
                    Log.Warning(ResourceService.GetString("NcTune.BusAdjust.DriverNotLink"));
                    return;
                }

                var saveFileDialog = new SaveFileDialog
                {
                    RestoreDirectory = true,
                    Title = "参数导出",
                    FileName = string.Format("ServoParams_{0}.dat", DateTime.Now.ToLongDateString()),
                    Filter = "*.dat | *.dat"
                };
                if (saveFileDialog.ShowDialog() == true)
                {
                    // Set just before the assignment, so ParamExcuted events raised while it is
                    // true make the view show the progress dialog.
                    owner.Tag = true;
                    this.servos[index].Param.ExportEx = saveFileDialog.FileName;
                }
            }
            finally
            {
                // Runs on every path, including early returns and a cancelled dialog, so Tag never
                // stays true after the command ends.
                owner.Tag = false;
            }
        }

        #endregion
    }
}
