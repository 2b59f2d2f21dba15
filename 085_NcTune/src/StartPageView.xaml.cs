/*
 * Code-behind for the start page control; each instance loads its XAML and then sets a fresh
 * StartPageViewModel as its data context.
 */
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;

namespace NcTune
{
    /// <summary>
    /// StartPageView.xaml 的交互逻辑
    /// </summary>
    public partial class StartPageView : UserControl
    {
        public StartPageView()
        {
            this.InitializeComponent();
            this.DataContext = new StartPageViewModel();
        }
    }
}
