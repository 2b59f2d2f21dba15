/*
 * Hosts the M code configuration page, with MCodeViewModel.Instance as its DataContext and
 * MCodeManager.Instance.MCodeAdds as the user-defined M code grid. Double-clicking a row opens the
 * MCodeAdd dialog for that record. The context menu deletes a record along with its file, function
 * descriptions and binding. Editing a number in the grid is checked against the other rows, using
 * the value captured when the edit began, and the record file is then saved. ClearSource detaches
 * all three grids.
 */
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Input;
using System.Text;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using ICSharpCode.Core;

namespace MCodeConfig
{
    /// <summary>
    /// MCodeConfigControl.xaml 的交互逻辑
    /// </summary>
    public partial class MCodeConfigControl : UserControl
    {
        /// <summary>
        /// The shared view model also used by MCodeAdd, so changes made there show on this page.
        /// </summary>
        private MCodeViewModel vieModel;

        public MCodeConfigControl()
        {
            InitializeComponent();
            // Lets wheel input over the grid scroll the enclosing view.
            UseTheScrollViewerScrolling(grid);
            vieModel = MCodeViewModel.Instance;
            this.DataContext = vieModel;
            dgUserDefineMCode.ItemsSource = MCodeManager.Instance.MCodeAdds;
        }

        private void OnRecoverToFactorySetting(object sender, RoutedEventArgs e)
        {
            // Restores only when the user answers Yes.
            if (MessageBox.Show(ResourceService.GetString("NcConfigAddins.MCodeConfig.RestoreFactory"), "MelroRix", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                vieModel.RecoverToFactorySetting();
            }
        }

        private void OnAdd(object sender, RoutedEventArgs e)
        {
            vieModel.Add();
        }

        /// <summary>
        /// An elemete need Scrolling,use this method,
        /// this method guarantee the elements can scroll followe the parent scrollviewer.
        /// </summary>
        private void UseTheScrollViewerScrolling(FrameworkElement fElement)
        {
            // Re-raises the wheel input as a MouseWheel event with the same delta on the element,
            // so it bubbles to ancestors such as a parent ScrollViewer.
            fElement.PreviewMouseWheel += new MouseWheelEventHandler((sender, e) =>
            {
                var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
                eventArg.RoutedEvent = MouseWheelEvent;
                eventArg.Source = sender;
                fElement.RaiseEvent(eventArg);
            });
        }

        private void dgUserDefineMCode_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (dgUserDefineMCode.SelectedIndex >= 0)
            {
                string filePath = MCodeManager.Instance.MCodeAdds[dgUserDefineMCode.SelectedIndex].MCodePath;
                // Setting tbMCodeName fires TextChanged, which loads the record's program from its
                // own path. The description is set after that, so it overrides the one LoadMCode
                // filled in.
                MCodeAdd mCodeAdd = new MCodeAdd(MCodeManager.Instance.UsersDefineMCodeDefaultFile);
                mCodeAdd.tbMCodeName.Text = MCodeManager.Instance.MCodeAdds[dgUserDefineMCode.SelectedIndex].MCodeName.ToString();
                mCodeAdd.tbMCodeDescribe.Text = MCodeManager.Instance.MCodeAdds[dgUserDefineMCode.SelectedIndex].MCodeDescribe;
                mCodeAdd.tbMCodeDescribe.Focus();
                mCodeAdd.ShowDialog();
            }
        }

        private void miUserDefineMCodeDelete_Click(object sender, RoutedEventArgs e)
        {
            if (dgUserDefineMCode.SelectedIndex >= 0)
            {
                // Each step reads the selected index again, so the file, descriptions and binding
                // must all be removed before the record itself is removed.
                File.Delete(MCodeManager.Instance.MCodeAdds[dgUserDefineMCode.SelectedIndex].MCodePath);
                MCodeManager.Instance.DeleteMFunctionDescriptions(MCodeManager.Instance.MCodeAdds[dgUserDefineMCode.SelectedIndex].MCodeValue);
                // Bindings are keyed by the M code number.
                MCodeViewModel.Instance.MelroRixBindings.Remove(MCodeManager.Instance.MCodeAdds[dgUserDefineMCode.SelectedIndex].MCodeName);
                MCodeManager.Instance.MCodeAdds.Remove(MCodeManager.Instance.MCodeAdds[dgUserDefineMCode.SelectedIndex]);
                MCodeManager.Instance.SaveMCodeFile();
                MCodeViewModel.Instance.IsModified = true;
            }
        }

        /// <summary>
        /// The row's number as text, captured in BeginningEdit and compared with the committed
        /// text.
        /// </summary>
        string oldValue = string.Empty;
        private void dgUserDefineMCode_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            string value = (e.EditingElement as TextBox).Text;
            // Unchanged text ends here whatever the edit action.
            if (value == oldValue)
            {
                return;
            }
            if (e.EditAction == DataGridEditAction.Commit)
            {
                var column = e.Column as DataGridBoundColumn;
                if (column != null)
                {
                    var bindingPath = (column.Binding as System.Windows.Data.Binding).Path.Path;
                    if (bindingPath == "MCodeName")
                    {
                        int rowIndex = e.Row.GetIndex();
                        TextBox textBox = e.EditingElement as TextBox;
                        // A number already in any row is refused, and the editor text is reset to
                        // the old value.
                        for (int i = 0; i < MCodeManager.Instance.MCodeAdds.Count; i++)
                        {
                            if (MCodeManager.Instance.MCodeAdds[i].MCodeName.ToString() == textBox.Text)
                            {
                                textBox.Text = oldValue;
                                MessageBox.Show(ResourceService.GetString("NcConfigAddins.MCodeConfig.MCodeExist"), "NcConfig", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }
                        }
                        // Locates the record that still holds the old number.
                        for (int i = 0; i < MCodeManager.Instance.MCodeAdds.Count; i++)
                        {
                            if (MCodeManager.Instance.MCodeAdds[i].MCodeName.ToString() == oldValue)
                            {
                                // The old number is the fallback if the new text does not parse,
                                // since TryParse would otherwise write 0.
                                var record = int.Parse(oldValue);
                                int parsed;
                                if (int.TryParse(value, out parsed))
                                {
                                    record = parsed;
                                }
                                // For example, old "100" with new "105" stores 105; with new "abc"
                                // it stays 100.
                                MCodeManager.Instance.MCodeAdds[i].MCodeName = record;
                                break;
                            }
                        }
                        MCodeManager.Instance.SaveMCodeFile();
                        MCodeViewModel.Instance.IsModified = true;
                    }
                }
            }
        }

        private void dgUserDefineMCode_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Read before the edit starts, so the duplicate check and the lookup by old number
            // have a reference value.
            oldValue = (dgUserDefineMCode.SelectedItem as MCodeAddViewModel).MCodeName.ToString();
        }

        public void ClearSource()
        {
            // Detaches all three grids from their sources.
            dataGridActions.ItemsSource = null;
            dataGridPorts.ItemsSource = null;
            dgUserDefineMCode.ItemsSource = null;
        }
    }
}
