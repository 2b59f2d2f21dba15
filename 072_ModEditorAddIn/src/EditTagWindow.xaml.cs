/*
 * Code-behind for a modal window that edits a Tag attribute. The AttrObj is wrapped in an
 * AttrEditTagViewModel, which becomes the data context before the XAML loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModEditor.AddIn
{
    /// <summary>
    /// EditTagWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EditTagWindow : Window, IAttrEditWindow
    {
        private AttrEditTagViewModel vm;

        public EditTagWindow(AttrObj attr)
        {
            this.Attr = attr;
            vm = new AttrEditTagViewModel(attr);
            this.DataContext = vm;
            InitializeComponent();
        }

        public AttrObj Attr { get; private set; }

        public ModViewModel ModViewModel { get; internal set; }
    }
}
