/*
 * Details window for one log record. The constructor loads the XAML, then sets a view model that
 * receives this window for its close and drag commands.
 */
using Log.AddIn.Model;
using Log.AddIn.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Log.AddIn.Windows
{
    /// <summary>
    /// MoreLogInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MoreLogInfoWindow : Window
    {
        public MoreLogInfoWindow(LogModel log)
        {
            InitializeComponent();
            this.DataContext = new MoreLogInfoViewModel(this, log);
        }
    }
}
