/*
 * Code-behind for the statistics panel. After the XAML loads, it sets localized captions on the
 * close button and on the start-time, end-time and error-count labels, and lets Return move focus
 * to the next control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Diagnosis
{
    /// <summary>
    /// DataStatisticsEx.xaml 的交互逻辑
    /// </summary>
    public partial class DataStatisticsEx : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataStatisticsEx()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the captioned controls only exist once the
            // XAML has loaded.
            DoLocalizer();
        }

        private void DoLocalizer()
        {
            btnClose.Content = Bravevia.Phoenix.Localization.Localizer.LS("Diagnosis.btnClose", "关闭");
            beginTime.Content = Bravevia.Phoenix.Localization.Localizer.LS("Diagnosis.ToolsDataStaticbeginTime", "开始时间:");
            endTime.Content = Bravevia.Phoenix.Localization.Localizer.LS("Diagnosis.ToolsDataStaticendTime", "结束时间:");
            errorTotalNum.Content = Bravevia.Phoenix.Localization.Localizer.LS("Diagnosis.ToolsDataStaticerrorTotalNum", "异常总数:");
        }
        /// <summary>
        /// 通过回车键来进行聚焦
        /// </summary>
        private void MoveFocus_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                (sender as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                // Marking the key handled keeps Return from being processed further once focus has
                // moved.
                e.Handled = true;
            }
        }
    }
}
