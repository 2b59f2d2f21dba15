/*
 * Builds the modal editor window: it copies the main window's icon, passes the file name to
 * txtEdit and centres itself over the main window as its owner, so Application.Current.MainWindow
 * must already exist.
 */
using System.Windows;
using System.Windows.Controls;
namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// Interaction logic for EditFileWindow.xaml
    /// </summary>
    public partial class EditFileWindow : Window
    {
        public EditFileWindow(string fileName)
        {
            Icon = Application.Current.MainWindow.Icon;
            InitializeComponent();
            txtEdit.Path = fileName;
            Owner = Application.Current.MainWindow;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }
}
