/*
 * A WPF user control that shows the servo drive parameter grid, backed by a
 * DriverParameterViewModel built from the servo manager and channels. It subscribes to the servo
 * manager's ParamExcuted event and opens a modal progress dialog, but only while the view model's
 * Tag flag is set. Enter on a selected row that is not being edited starts editing that row. An
 * edit box focuses and selects its text when it loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.BusServo;
using ICSharpCode.Core;
using Bravevia.Phoenix.UI.Controls.BusServo.ServoParameter;
using ICSharpCode.SharpDevelop;

namespace NcTune.BusAdjust
{
    /// <summary>
    /// 伺服驱动器参数视图类
    /// </summary>
    public partial class DriverParameterView : UserControl
    {
        /// <summary>
        /// 伺服驱动器参数视图模型对象
        /// </summary>
        private DriverParameterViewModel viewModel;
        /// <summary>
        /// 总线型伺服驱动器集合类
        /// </summary>
        private ServoManager servos;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="servos">总线型伺服驱动器集合类</param>
        /// <param name="channels">通道集合</param>
        public DriverParameterView(ServoManager servos, Channels channels)
        {
            this.servos = servos;
            viewModel = new DriverParameterViewModel(servos, channels);
            // Set before InitializeComponent, so the XAML bindings resolve against the view model
            // as soon as they are created.
            this.DataContext = viewModel;
            InitializeComponent();

            // Unsubscribing first leaves a single subscription even if the handler is already
            // attached.
            gd.PreviewKeyDown -= Gd_PreviewKeyDown;
            gd.PreviewKeyDown += Gd_PreviewKeyDown;
            servos.ParamExcuted -= OnServosParamExcuted;
            servos.ParamExcuted += OnServosParamExcuted;
        }

        /// <summary>
        /// 参数执行回调方法
        /// </summary>
        /// <param name="servos">总线型伺服驱动器集合类</param>
        /// <param name="axisName">轴名称</param>
        /// <param name="action">备份类型</param>
        private void OnServosParamExcuted(ServoManager servos, string axisName, BackUpAction action)
        {
            // The import and export commands hold Tag true only around their property assignment
            // and reset it in finally. Events raised outside that window open no dialog.
            if (viewModel.Tag)
            {
                // A blank axis name shows progress for the whole servo manager. Otherwise the
                // dialog tracks the one named axis.
                if (String.IsNullOrWhiteSpace(axisName))
                {
                    ServoParamProgress io = new ServoParamProgress(servos, action);
                    io.ShowDialog();
                }
                else
                {
                    ServoParamProgress io = new ServoParamProgress(servos[axisName], action);
                    io.ShowDialog();
                }
                // Cleared after the modal dialog closes, so later events in the same window do not
                // open another dialog.
                viewModel.Tag = false;
            }
        }

        /// <summary>
        /// 键盘按键预处理方法
        /// </summary>
        /// <param name="sender">预处理键盘按键的对象</param>
        /// <param name="e">键盘按键事件参数</param>
        void Gd_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter || e.Key == Key.Return)
                {
                    if (gd.SelectedItem == null)
                    {
                        return;
                    }

                    // The row container can be null when the row has no generated container, for
                    // example when it is virtualized away. In that case the key is ignored.
                    var row = gd.ItemContainerGenerator.ContainerFromItem(gd.SelectedItem) as DataGridRow;
                    if (row == null || row.IsEditing)
                    {
                        return;
                    }

                    gd.BeginEdit();
                    // Marking the key handled keeps the grid's own Enter handling from also
                    // running after editing begins.
                    e.Handled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// 参数值加载事件方法
        /// </summary>
        /// <param name="sender">参数值TextBox对象</param>
        /// <param name="e">路由事件参数</param>
        private void Value_Loaded(object sender, RoutedEventArgs e)
        {
            // Focusing and selecting all the text lets typing replace the whole value at once.
            TextBox tbx = sender as TextBox;
            tbx.Focus();
            tbx.SelectAll();
        }
    }
}
