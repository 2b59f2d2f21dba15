/*
 * Code-behind that sets a new StatisticsViewModel as DataContext right after InitializeComponent,
 * so the XAML bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.Core;

namespace NcTune
{

    /// <summary>
    /// StatisticsView.xaml 的交互逻辑
    /// </summary>
    public partial class StatisticsPadView : UserControl
    {
        public StatisticsPadView()
        {
            InitializeComponent();
            StatisticsViewModel viewmodel = new StatisticsViewModel();
            this.DataContext = viewmodel;
        }
    }
}
