/*
 * A UserControl bound to a PortViewModel it creates itself, which re-notifies every port entity on
 * each tick of the application's major timer. The tick handler is attached only while the control
 * is visible, so a hidden view does no polling.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    /// <summary>
    /// PortView.xaml 的交互逻辑
    /// </summary>
    public partial class PortView : UserControl
    {
        PortViewModel viewModel;

        public PortView()
        {
            viewModel = new PortViewModel();
            // The DataContext is set before InitializeComponent, so the XAML bindings resolve
            // against the view model from the start.
            this.DataContext = viewModel; // 绑定数据上下文
            InitializeComponent();
        }

        #region 响应事件
        /// <summary>
        /// 界面可见性变更时
        /// </summary>
        private void View_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                // Removing the handler before adding it keeps exactly one subscription even when
                // the view becomes visible repeatedly.
                Runtime.Instance.Application.MajorTimer.Tick -= this.MajorTimer_Tick;
                Runtime.Instance.Application.MajorTimer.Tick += this.MajorTimer_Tick;
            }
            else
            {
                Runtime.Instance.Application.MajorTimer.Tick -= this.MajorTimer_Tick;
            }
        }
        /// <summary>
        /// 主时钟关联事件
        /// </summary>
        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            // Covers the whole collection, including ports hidden by the view filter.
            foreach (PortEntity info in viewModel.PortCollection)
            {
                info.UpdateChanged();
            }
        }
        #endregion
    }
}
