/*
 * A WPF user control that reports whether it is on screen by setting IsLoaded on the shared
 * LabelViewModel instance when it loads and unloads.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace NcConfig
{
    public partial class Label : UserControl
    {
        public Label()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LabelViewModel.Instance.IsLoaded = true;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The flag lives on one shared instance, so unloading any Label clears it, even if
            // another Label is still loaded.
            LabelViewModel.Instance.IsLoaded = false;
        }
    }
}
