using System.Windows;
using ICSharpCode.Core;

namespace EncryptionConfig
{
    /// <summary>The encryption dialog: source script, target folder and the result of zuac.exe.</summary>
    public partial class EncryptionWindow : Window
    {
        public EncryptionWindow()
        {
            InitializeComponent();
            DataContext = EncryptionViewModel.Instance;
        }

        private void Encrypt_Click(object sender, RoutedEventArgs e)
        {
            EncryptionViewModel.Instance.EncryptionFile();
        }
    }

    /// <summary>Menu command that opens the encryption dialog.</summary>
    public class EncryptionCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            new EncryptionWindow().ShowDialog();
        }
    }
}
