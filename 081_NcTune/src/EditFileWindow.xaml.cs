/*
 * Window that shows a text editor for the given file path, handing the path to the txtEdit control
 * and centring itself on the screen.
 */
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.MotionControl.Channel;

namespace NcTune
{
    /// <summary>
    /// EditFileWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EditFileWindow : Window
    {
        public EditFileWindow(string fileName)
        {
            InitializeComponent();
            txtEdit.Path = fileName;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
