/*
 * DataGrid that copies and pastes the current cell's text through the clipboard, reading and
 * writing it on the row's ResourceItem by the column header text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.Core;
using Localizer.ViewModel;
using ListBox = System.Windows.Controls.ListBox;
using MessageBox = System.Windows.MessageBox;

namespace Localizer.View
{
    public class LocalizerDataGrid : DataGrid
    {
        public LocalizerDataGrid()
        {
            KeyDown += LocalizerDataGridKeyDown;
        }

        private void LocalizerDataGridKeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl on its own counts, so Ctrl+Shift+V does not paste.
            if (e.Key == Key.V && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                Paste();
            }
        }
        protected override void OnExecutedCopy(ExecutedRoutedEventArgs args)
        {
            try
            {
                var currentCell = CurrentCell;
                var resource = currentCell.Item as ResourceItem;
                var header = currentCell.Column.Header.ToString();
                // When the item is not a ResourceItem, null reaches SetText and the resulting
                // exception ends in the message box below.
                Clipboard.SetText(resource?.GetStringByHeader(header));
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Localizer.FailedToCopy"), ex.Message));
            }
        }

        public void Paste()
        {
            string clipboardText = Clipboard.GetText();
            var currentCell = CurrentCell;
            var resource = currentCell.Item as ResourceItem;
            if (resource == null || currentCell.Column == null)
            {
                return;
            }
            var header = currentCell.Column.Header.ToString();
            // The comparison ignores case, so a column headed Key or key is never overwritten by a
            // paste.
            if (header.ToUpper() != "KEY")
            {
                resource.SetStringByHeader(header,clipboardText);
            }
        }
    }
}
