/*
 * Code-behind for a user control that creates its own ChoseOperationViewModel as the data context
 * and forwards button clicks and the grid's Loaded event to it; Cancel closes whichever window
 * hosts the control.
 */
using System.Windows;
using System.Windows.Controls;
using NcTune.MotionControl;

namespace NcTune
{
	/// <summary>
	/// ChoseOperationDialog.xaml 的交互逻辑
	/// </summary>
	public partial class ChoseOperationDialog : UserControl
	{
		ChoseOperationViewModel viewModel;
		public ChoseOperationDialog()
		{
			InitializeComponent();
			viewModel = new ChoseOperationViewModel();
			DataContext = viewModel;
		}

		private void ConfirmClick(object sender, RoutedEventArgs e)
		{
			viewModel.Confirm(this);
		}
		private void ResetClick(object sender, RoutedEventArgs e)
		{
			viewModel.Reset();
		}
		private void CancelClick(object sender, RoutedEventArgs e)
		{
			Window.GetWindow(this).Close();
		}

		private void Grid_Loaded(object sender, RoutedEventArgs e)
		{
			viewModel.Initialize();
		}
	}
}
