/*
 * Binds the home view to a view model built from the channel that is current when the view is
 * constructed.
 */
using Bravevia.Phoenix.MotionControl.Channel;

namespace NcTune
{
    /// <summary>
    /// HomeView.xaml 的交互逻辑
    /// </summary>
    public partial class HomeView 
    {
        public HomeView() 
        {
            var viewModel = new HomeViewModel(ChannelManager.CurrentChannel);
            // Set before InitializeComponent so that markup bindings already see the view model
            // when it loads.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
