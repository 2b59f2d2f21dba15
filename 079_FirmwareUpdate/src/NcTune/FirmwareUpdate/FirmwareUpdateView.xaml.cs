/*
 * Code-behind that builds a FirmwareUpdateViewModel from the given channels and the
 * ControllerApp.FirmwareUpdate singleton and sets it as DataContext before the XAML loads.
 */
namespace NcTune.FirmwareUpdate
{
    using System.Windows;
    using System.Windows.Controls;
    using ControllerApp;
    using FirmwareUpdate = ControllerApp.FirmwareUpdate;

    /// <summary>
    /// FirmwareUpdateView.xaml 的交互逻辑
    /// </summary>
    public partial class FirmwareUpdateView : UserControl
    {
        public FirmwareUpdateView(Channels chs)
        {
            var fu = FirmwareUpdate.Instance;
            var viewModel = new FirmwareUpdateViewModel(chs, fu);
            this.DataContext = viewModel;
            this.InitializeComponent();
        }
    }
}
