/*
 * WPF user control whose DataContext follows the DataContext property of its own new
 * ControlViewModel through a one-way binding, so a channel switch swaps the bound inner view
 * model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.MotionControl.Channel.Motions;

namespace NcTune
{
    public partial class ControlPadView : UserControl
    {
        public ControlPadView()
        {
            InitializeComponent();

            ControlViewModel viewModel = new ControlViewModel();
            // A binding is used instead of a direct assignment so that the view model's
            // property-changed notifications update the view.
            Binding binding = new Binding()
            {
                Source = viewModel,
                Path = new PropertyPath("DataContext"),
                Mode = BindingMode.OneWay,
            };
            this.SetBinding(ControlPadView.DataContextProperty, binding);
        }
    }
}
