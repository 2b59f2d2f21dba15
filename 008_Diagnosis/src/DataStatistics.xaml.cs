/*
 * Window code-behind whose only behavior is making Enter move keyboard focus to the next control.
 */
using System.Windows;
using System.Windows.Input;

namespace Diagnosis
{
    /// <summary>
    /// DataStatistics.xaml 的交互逻辑
    /// </summary>
    public partial class DataStatistics : Window
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataStatistics()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Marking the key handled keeps the Return from reaching the focused control itself.
        /// </summary>
        private void MoveFocus_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                (sender as UIElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
        }
    }
}
