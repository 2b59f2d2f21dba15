/*
 * Hosts the new-Toc wizard on one NewTocWizardViewModel. The Next and Back handlers first run a
 * view-model command, then move the wizard page.
 */
using System.Windows;
using NcConfig.Controls.Wizard;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.NewToc
{
    /// <summary>
    /// 新建Toc向导：名称和模板、在Toc列表中的位置、完成
    /// </summary>
    public partial class NewTocWizardWindow : Window
    {
        private readonly NewTocWizardViewModel viewModel = new NewTocWizardViewModel();

        public NewTocWizardWindow()
        {
            DataContext = viewModel;
            InitializeComponent();
        }

        /// <summary>
        /// TocIndexEnterCommand runs before SelectNextPage is sent to TocWizard, so the view model
        /// is updated while the current page is still shown.
        /// </summary>
        private void NextClick(object sender, RoutedEventArgs e)
        {
            viewModel.TocIndexEnterCommand.Execute(null);
            Wizard.SelectNextPage.Execute(null, TocWizard);
        }

        /// <summary>
        /// Mirrors NextClick: the view-model step runs first, then the wizard moves back.
        /// </summary>
        private void BackClick(object sender, RoutedEventArgs e)
        {
            viewModel.TocBaseEnterCommand.Execute(null);
            Wizard.SelectPreviousPage.Execute(null, TocWizard);
        }

        private void CloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
