/*
 * Shows the backup/restore wizard as a modal dialog over a WizardViewModel that starts in Backup
 * mode, and the Finish button hands off to the view model's Finish.
 */
using System.Windows;
using ICSharpCode.Core;
using NcConfig.Model;

namespace NcConfig.View
{
    /// <summary>The data backup/restore wizard window over WizardViewModel.</summary>
    public partial class DataWizardWindow : Window
    {
        public DataWizardWindow()
        {
            InitializeComponent();
            // Finish_Click casts DataContext to WizardViewModel, so it must stay that type.
            DataContext = new ViewModel.WizardViewModel { WizardType = WizardType.Backup };
        }

        private void Finish_Click(object sender, RoutedEventArgs e)
        {
            ((ViewModel.WizardViewModel)DataContext).Finish();
        }
    }

    /// <summary>Menu command that opens the data backup/restore wizard.</summary>
    public class DataWizardCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // ShowDialog blocks Run until the window closes.
            new DataWizardWindow().ShowDialog();
        }
    }
}
