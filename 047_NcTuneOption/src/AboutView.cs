/*
 * Shows the about dialog with its data context set to a one-item list of register info, built from
 * the registration text it is given.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using NcTune.DialogBox;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;


namespace NcTune.Option
{
    /// <summary>
    /// AboutView.xaml 的交互逻辑
    /// </summary>
    public partial class AboutView
    {
        public AboutView(string regInfo)
        {
            InitializeComponent();
            // The view binds to the list itself rather than to the view model.
            DataContext = new AboutViewModel(regInfo).Source;
        }
    }
}
