/*
 * A wizard page with no logic of its own. Its constructor only binds the XAML to the shared
 * BackupViewModel instance and loads the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using ICSharpCode.Core;

namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// BlankPage.xaml 的交互逻辑
    /// </summary>
    public partial class BlankPage : WizardPage
    {
        private BackupViewModel viewModel = BackupViewModel.Instance;
        public BlankPage()
        {
            this.DataContext = BackupViewModel.Instance;
            InitializeComponent();
        }
    }
}
