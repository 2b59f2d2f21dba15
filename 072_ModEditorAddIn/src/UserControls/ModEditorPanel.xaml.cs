/*
 * Tree panel bound to a ModViewModel, which also keeps a reference back to the panel. Tree
 * selection changes go to the view model, and attribute buttons open a modal editor chosen by the
 * attribute key.
 */
using System.Windows;
using System.Windows.Controls;

namespace ModEditor.AddIn.UserControls
{
    /// <summary>
    /// Interaction logic for ModEditorPanel.xaml
    /// </summary>
    public partial class ModEditorPanel : UserControl
    {
        public ModEditorPanel(ModViewModel viewModel)
        {
            this.DataContext = viewModel;
            // object reference
            viewModel.EditorPanel = this;
            InitializeComponent();
            // Subscribed after InitializeComponent because treeList only exists once the XAML is
            // loaded.
            this.treeList.SelectedItemChanged += viewModel.OnSelectedItemCommand;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn)
            {
                if (this.DataContext is ModViewModel viewModel)
                {
                    if (btn.DataContext is AttrObj attr)
                    {
                        // Recorded before the switch, so it is set even when the key opens no
                        // window.
                        viewModel.EditingAttrObj = attr;
                        switch (attr.Key)
                        {
                            case "Check":
                                var editCheckWindow = new EditCheckWindow(attr) {ModViewModel = viewModel};
                                // ShowDialog blocks here until the window closes.
                                editCheckWindow.ShowDialog();
                                break;
                            case "Tag":
                                var editTagWindow = new EditTagWindow(attr) {ModViewModel = viewModel};
                                editTagWindow.ShowDialog();
                                break;
                        }
                    }
                }
            }
        }
    }
}
