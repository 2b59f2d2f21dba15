/*
 * WPF user control code-behind whose Loaded and Unloaded handlers record the control's presence in
 * the shared TransferMachineViewModel instance through its IsLoaded flag.
 */
namespace NcConfig
{
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Interaction logic for TransferMachine.xaml.
	/// </summary>
	public partial class TransferMachine : UserControl
	{
		public TransferMachine()
		{
			this.InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			TransferMachineViewModel.Instance.IsLoaded = true;
		}


		/// <summary>
		/// WPF can raise Loaded and Unloaded repeatedly as the control enters and leaves the visual
		/// tree, so the flag follows each change.
		/// </summary>
		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			TransferMachineViewModel.Instance.IsLoaded = false;
		}
	}
}
