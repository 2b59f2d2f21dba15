/*
 * Code-behind for the program pad. It builds its own ProcessProgramPadViewModel and passes the
 * load, unload and edit button clicks to the view model's methods.
 */
using System.Windows;
using System.Windows.Controls;



namespace NcTune
{
    public partial class ProcessProgramPadView : UserControl
    {
        private ProcessProgramPadViewModel viewModel;

        public ProcessProgramPadView()
        {
            viewModel = new ProcessProgramPadViewModel();
            // DataContext is assigned before InitializeComponent, so the bindings declared in the
            // XAML resolve against the view model as soon as they are created.
            this.DataContext = viewModel;

            InitializeComponent();
        }

        private void LoadClick(object sender, RoutedEventArgs e)
        {
            viewModel.FileLoad();
        }

        private void UnLoadClick(object sender, RoutedEventArgs e)
        {
            viewModel.FileUnload();
        }

        private void FileEditClick(object sender, RoutedEventArgs e)
        {
            viewModel.ShowFileEditDialog();
        }
    }
}
