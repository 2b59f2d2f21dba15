/*
 * Hosts the axis error editor. The constructor initializes the shared view model singleton with
 * the given channels and axes, binds it and selects the first axis. While the control is loaded,
 * Enter on the grid starts editing the current row, and edit text boxes take focus and select
 * their text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Bravevia.Phoenix.LogService;
using NcTune.AxesErrEditor;
using NcTune.DialogBox;

namespace NcTune
{
    /// <summary>
    /// Description of AxesErrEditorView.xaml
    /// </summary>
    public partial class AxesErrEditorView : UserControl
    {
        public AxesErrEditorView(Channels channels, Axes axes)
        {
            // When the singleton rejects the channels and axes, the constructor stops here, so the
            // control gets no DataContext, no XAML content and no Loaded or Unloaded handlers.
            if (!AxesErrEditorViewModel.Instance.Initialize(channels, axes))
                return;

            this.DataContext = AxesErrEditorViewModel.Instance;

            InitializeComponent();
           
            AxesList.SelectedIndex = 0;


            // The key hook is attached on Loaded and removed on Unloaded, so the grid holds the
            // handler only while the view is in the visual tree, and reloading does not attach it
            // twice.
            Loaded += AxesErrEditorView_Loaded;
            Unloaded += AxesErrEditorView_Unloaded;
        }

        private void AxesErrEditorView_Loaded(object sender, RoutedEventArgs e)
        {
            AxesEditorView.PreviewKeyDown += AxesEditorView_PreviewKeyDown;
        }

        private void AxesErrEditorView_Unloaded(object sender, RoutedEventArgs e)
        {
            AxesEditorView.PreviewKeyDown -= AxesEditorView_PreviewKeyDown;
        }

        private void AxesEditorView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // PreviewKeyDown sees Enter before the DataGrid's own handling, which would
                // otherwise move to the next row; marking it handled turns Enter into a begin-edit
                // on the current cell.
                if (e.Key == Key.Return || e.Key == Key.Enter)
                {
                    var item = AxesEditorView.CurrentItem;
                    if (item == null)
                        return;

                    DataGridRow row = AxesEditorView.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                    // A row with no generated container, or one already editing, is left to the
                    // default Enter handling, which commits the edit.
                    if (row == null || row.IsEditing == true)
                        return;

                    AxesEditorView.BeginEdit();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, null);
            }
        }


        /// <summary>
        /// As a Loaded handler, this gives a visible edit box keyboard focus and selects all its
        /// text, so typing replaces the old value.
        /// </summary>
        void EditTextBoxLoaded(object sender, RoutedEventArgs e)
        {
            if ((sender as TextBox).IsVisible)
            {
                (sender as TextBox).Focus();
                (sender as TextBox).SelectAll();
            }
        }
    }

    
}
