/*
 * Modal editor window centred over the application's main window, which it uses as owner and icon
 * source; it loads the given path into txtEdit and handles the cut command.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Wood.UI.Controls
{
    /// <summary>
    /// EditFileWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EditFileWindow : Window
    {
        public EditFileWindow(string fileName)
        {
            this.Icon = Application.Current.MainWindow.Icon;
            InitializeComponent();
            txtEdit.Path = fileName;
            this.Owner = Application.Current.MainWindow;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        private void CutExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            System.Windows.Controls.RichTextBox textbox = sender as System.Windows.Controls.RichTextBox;
            // Copies only the selection's plain text to the clipboard, then clears the selection,
            // so formatting is not carried across.
            Clipboard.SetDataObject(textbox.Selection.Text);
            textbox.Selection.Text = string.Empty;
        }
    }
}
