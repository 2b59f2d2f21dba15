/*
 * Extends a WPF DataGrid with two features: per-column show/hide chosen from a header right-click
 * menu, and per-column value filters opened from a funnel icon placed in the header. Column
 * visibility and whether each column shows the filter icon are loaded from an XML file the first
 * time the grid loads, and written back to the active config directory whenever the column menu
 * closes. Filter choices are kept in the bound Task's FilterList, keyed by column name and listing
 * the values to keep. The icon's fill marks whether a column has an active filter, and it resets
 * when the task's file list empties.
 */
using Microsoft.CSharp.RuntimeBinder;
using MultiFilesBasic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using Path = System.Windows.Shapes.Path;

namespace MultiFilesTask
{
    /// <summary>
    /// Header style, key handling, edit tracking and both menus are wired in code. The grid's
    /// DataContext is expected to be a MultiFilesBasic.Task for filtering to work.
    /// </summary>
    public class TaskDataGrid : DataGrid
    {
        /// <summary>
        /// Set after the first Loaded run, so the saved column layout is read only once even if
        /// Loaded fires again.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Holds the text of the cell that was showing when the last edit began.
        /// </summary>
        private string oldSelectValue = "";
        /// <summary>
        /// Maps column name to the filter icon clicked for that column, so Files_CollectionChanged
        /// can reset every icon's fill. It is created on the first icon click.
        /// </summary>
        private Dictionary<string, Path> ClieckPath;
        /// <summary>
        /// True between the start and end of a cell edit; it decides what the Return key does.
        /// </summary>
        private bool bIsEditing;

        /// <summary>
        /// Builds the column header style in code: a right-click on any header opens the column
        /// menu, with centred text and a fixed 35-unit height.
        /// </summary>
        public TaskDataGrid()
        {
            this.Loaded += LoadedProcess;

            Style headStyle = new Style { TargetType = typeof(DataGridColumnHeader) };
            // An EventSetter in the style attaches HeaderClick to every generated column header,
            // including headers of columns added later.
            EventSetter eventSetter = new EventSetter(MouseRightButtonDownEvent, new MouseButtonEventHandler(HeaderClick));
            headStyle.Setters.Add(eventSetter);
            headStyle.Setters.Add(new Setter(HorizontalContentAlignmentProperty, HorizontalAlignment.Center));
            headStyle.Setters.Add(new Setter(BackgroundProperty, new SolidColorBrush(Color.FromRgb(0xb8, 0xc0, 0xd7))));
            headStyle.Setters.Add(new Setter(ForegroundProperty, Brushes.Black));
            headStyle.Setters.Add(new Setter(FontFamilyProperty, new FontFamily("Microsoft YaHei")));
            headStyle.Setters.Add(new Setter(BorderThicknessProperty, new Thickness(1, 1, 0, 1)));
            headStyle.Setters.Add(new Setter(BorderBrushProperty, Brushes.White));
            headStyle.Setters.Add(new Setter(HeightProperty, 35.0));
            ColumnHeaderStyle = headStyle;
        }

        /// <summary>
        /// Applies the saved column layout on the first load only; later Loaded events return at
        /// once because the flag is already set.
        /// </summary>
        public void LoadedProcess(object sender, RoutedEventArgs e)
        {
            if (this.isLoading)
            {
                return;
            }

            ReadColumnVisibility();

            this.isLoading = true;
        }

        /// <summary>
        /// Overrides keyboard handling; every other key falls through to the base DataGrid.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Delete is marked handled and goes no further, so the base grid never acts on it.
            if (e.Key == Key.Delete)
            {
                e.Handled = true;
                return;
            }
            // Return toggles editing: it commits and then leaves edit mode if a cell is being
            // edited, or starts an edit otherwise. Either way it is handled, so it never moves to
            // the next row.
            if (e.Key == Key.Return)
            {
                if (bIsEditing)
                {
                    CommitEdit();
                    CancelEdit();
                }
                else
                {
                    BeginEdit();
                }

                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Records that editing has started and keeps the current text when the cell shows a
        /// TextBlock. Other cell content leaves the old value in place.
        /// </summary>
        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            bIsEditing = true;
            TextBlock txtBlock = e.Column.GetCellContent(e.Row) as TextBlock;
            if (txtBlock != null)
            {
                this.oldSelectValue = txtBlock.Text;
            }
        }

        protected override void OnCellEditEnding(DataGridCellEditEndingEventArgs e)
        {
            bIsEditing = false;
        }

        /// <summary>
        /// Builds a new checkable menu listing every column each time a header is right-clicked;
        /// checking or unchecking an item shows or collapses that column at once.
        /// </summary>
        private void HeaderClick(object sender, MouseButtonEventArgs e)
        {
            ContextMenu menu = new ContextMenu();
            for (int i = 0; i < Columns.Count; i++)
            {
                DataGridColumn column = Columns[i];

                MenuItem item = new MenuItem()
                {
                    Header = column.Header.ToString(),
                    IsChecked = column.Visibility == Visibility.Visible,
                    IsCheckable = true
                };
                // The first column's item is disabled, so the menu can never hide it and at least
                // one column stays reachable.
                if (i == 0)
                {
                    item.IsEnabled = false;
                }

                item.Checked += (a, ea) => {
                    column.Visibility = Visibility.Visible;
                };
                item.Unchecked += (b, eb) => {
                    column.Visibility = Visibility.Collapsed;
                };
                // The menu stays open after a click so several columns can be toggled in one pass.
                item.StaysOpenOnClick = true;
                menu.Items.Add(item);
            }
            menu.IsOpen = true;
            // The layout is saved only when the menu closes, once per menu session rather than
            // once per toggle.
            menu.Closed += new RoutedEventHandler(Menu_Closed);
        }

        private void Menu_Closed(object sender, RoutedEventArgs e)
        {
            SaveColumnVisibility();
        }

        /// <summary>
        /// Reads the saved layout and applies it to Columns. It tries the active config directory
        /// first, then the OEM one, then the default one, and uses the first file found.
        /// </summary>
        public void ReadColumnVisibility()
        {
            Log.Inner("ReadTasksDataGridViewColumnsVisibility");

            try
            {
                string UIFileName = "Tasks\\TasksDataGridViewColumnsVisibility.xml";
                string folderName = System.IO.Path.Combine((string)Phoenix.G.Setting.ActiveConfigDir, UIFileName);
                if (!File.Exists(folderName))
                {
                    folderName = System.IO.Path.Combine((string)Phoenix.G.Setting.OEMConfigDir,UIFileName);
                    if (!File.Exists(folderName))
                    {
                        folderName = System.IO.Path.Combine((string)Phoenix.G.Setting.DefaultConfigDir, UIFileName);
                    }
                }
                // If no candidate file exists, the grid keeps its declared layout.
                if (!File.Exists(folderName))
                {
                    return;
                }

                XDocument doc = XDocument.Load(folderName);
                IEnumerable<XElement> columns = doc.Root.Elements();

                // The file must list exactly as many columns as the grid has, otherwise nothing is
                // applied. For example, a file saved with 8 columns is ignored by a grid with 9.
                if (Columns.Count != columns.Count<XElement>())
                {
                    Log.Inner("ColumnsCountAbnormal");
                    return;
                }

                foreach (XElement columnNode in columns)
                {
                    foreach (XElement column in columnNode.Elements())
                    {
                        if (column.Name.ToString() == "Visibility")
                        {
                            if (Convert.ToBoolean(column.Value.ToString()))
                            {
                                // The ID attribute is the column's position as written by
                                // SaveColumnVisibility, and it indexes Columns directly.
                                Columns[Convert.ToInt32(columnNode.Attribute("ID").Value)].Visibility = Visibility.Visible;
                            }
                            else
                            {
                                Columns[Convert.ToInt32(columnNode.Attribute("ID").Value)].Visibility = Visibility.Collapsed;
                            }
                        }

                        if (column.Name.ToString() == "ShowFilter")
                        {
                            if (Convert.ToBoolean(column.Value.ToString()))
                            {
                                DataGridColumn coloumn = Columns[Convert.ToInt32(columnNode.Attribute("ID").Value)];
                                // A true ShowFilter gives the column the filter-icon header. The
                                // column's SortMemberPath becomes the filter key, so it must name
                                // a field that FileItem's indexer accepts.
                                coloumn.HeaderTemplate = this.CreateHeaderTemplate(coloumn.Header.ToString(), coloumn.SortMemberPath);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A bad boolean, a missing ID or an out-of-range ID ends the loop here, after the
                // entries before it have already been applied.
                Log.Inner("ReadTasksDataGridViewColumnsVisibilityAbnormal" + e.ToString());
            }
        }

        /// <summary>
        /// Writes one element per column in the current column order, always into the active config
        /// directory, creating its Tasks subfolder first if needed.
        /// </summary>
        private void SaveColumnVisibility()
        {
            Log.Inner("SaveTasksDataGridViewColumnsVisibility");
            try
            {
                XDocument doc = new XDocument();
                XElement root = new XElement("TasksDataGridViewColumns");
                int i = 0;
                foreach (DataGridColumn column in Columns)
                {
                    XElement UIColumns = new XElement("TasksDataGridViewColumn");
                    // The ID is the column's position, which ReadColumnVisibility uses as an
                    // index.
                    UIColumns.SetAttributeValue("ID", i.ToString());
                    UIColumns.SetElementValue("Header", column.Header.ToString());
                    if (column.Visibility == Visibility.Visible)
                    {
                        UIColumns.SetElementValue("Visibility", "True");
                    }
                    else
                    {
                        UIColumns.SetElementValue("Visibility", "False");
                    }

                    // Any non-null HeaderTemplate counts as showing the filter icon.
                    UIColumns.SetElementValue("ShowFilter", (column.HeaderTemplate != null).ToString());
                    root.Add(UIColumns);
                    i++;
                }
                string folderName = System.IO.Path.Combine((string)Phoenix.G.Setting.ActiveConfigDir, "Tasks");
                if (!Directory.Exists(folderName))
                {
                    Directory.CreateDirectory(folderName);
                }
                string UIFileName = System.IO.Path.Combine((string)Phoenix.G.Setting.ActiveConfigDir, "Tasks\\TasksDataGridViewColumnsVisibility.xml");
                root.Save(UIFileName);

            }
            catch (Exception e)
            {
                Log.Inner("SaveTasksDataGridViewColumnsVisibilityAbnormal" + e.ToString());
            }
        }

        /// <summary>
        /// Builds a header template with a horizontal StackPanel holding the header text and then a
        /// 20x20 funnel-shaped Path. It returns null if building fails, and a null template is
        /// later saved as ShowFilter False.
        /// </summary>
        public DataTemplate CreateHeaderTemplate(string header,string coluName)
        {
            DataTemplate tpNameColumn = null;

            try
            {
                PathGeometry pgeometry = new PathGeometry();
                pgeometry.AddGeometry(Geometry.Parse("M513.74762667 925.99296c-5.82542222 0-11.06830222-1.74762667-15.72864-5.24288-6.99050667-5.24288-135.14979555-116.50844445-135.14979556-116.50844445-5.24288-5.24288-8.15559111-12.23338667-8.15559111-19.22389333V457.62901333L117.61891555 184.41671111c-9.32067555-11.65084445-7.57304889-29.12711111 4.66033778-38.44778666 4.66033778-3.49525333 11.06830222-5.82542222 16.89372445-5.82542223h626.81543111c7.57304889 0 13.98101333 2.91271111 19.22389333 8.15559111 5.24288 5.24288 8.15559111 12.23338667 8.15559111 19.22389334 0 6.40796445-2.33016889 12.81592889-6.40796444 18.05880888L541.12711111 458.21155555v440.40192c0 15.14609778-12.23338667 27.37948445-27.37948444 27.37948445z M681.51978667 870.65144889c-6.99050667 0-13.98101333-2.91271111-19.22389334-8.15559111-5.24288-5.24288-8.15559111-12.23338667-8.15559111-19.22389333 0-15.14609778 12.23338667-27.37948445 27.37948445-27.37948445H893.56515555c15.14609778 0 27.37948445 12.23338667 27.37948445 27.37948445s-12.23338667 27.37948445-27.37948445 27.37948444H681.51978667z m0-171.26741334c-15.14609778 0-27.37948445-12.23338667-27.37948445-27.37948444s12.23338667-27.37948445 27.37948445-27.37948444H893.56515555c15.14609778 0 27.37948445 12.23338667 27.37948445 27.37948444s-12.23338667 27.37948445-27.37948445 27.37948444H681.51978667z m0-169.51978666c-15.14609778 0-27.37948445-12.81592889-26.79694222-27.96202667 0-15.14609778 12.23338667-26.79694222 26.79694222-26.79694222h211.46282666c15.14609778 0 27.37948445 12.23338667 27.37948445 27.37948445s-12.23338667 27.37948445-27.37948445 27.37948444H681.51978667z"));

                FrameworkElementFactory stackPanel = new FrameworkElementFactory(typeof(StackPanel));
                stackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);


                FrameworkElementFactory txtblock = new FrameworkElementFactory(typeof(TextBlock));
                txtblock.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
                txtblock.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Left);
                txtblock.SetValue(FrameworkElement.HeightProperty, 30.0);
                txtblock.SetValue(TextBlock.TextProperty, header);

                FrameworkElementFactory filterIcon = new FrameworkElementFactory(typeof(Path));
                filterIcon.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Bottom);
                filterIcon.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
                filterIcon.SetValue(FrameworkElement.HeightProperty, 20.0);
                filterIcon.SetValue(FrameworkElement.WidthProperty, 20.0);
                filterIcon.SetValue(FrameworkElement.MarginProperty, new Thickness(5, 0, 0, 0));
                // The column name is stored in the icon's Tag, because the click handler only gets
                // the Path as sender and reads the column from it.
                filterIcon.SetValue(FrameworkElement.TagProperty, coluName);
                filterIcon.SetValue(FrameworkElement.CursorProperty, Cursors.Hand);
                filterIcon.SetValue(Shape.StretchProperty, Stretch.Fill);
                filterIcon.SetValue(Shape.FillProperty, new SolidColorBrush(Color.FromRgb(240, 203, 29)));
                filterIcon.SetValue(Path.DataProperty, pgeometry);
                // Handlers added on the factory are attached to every Path the template creates,
                // so each rendered header icon gets the click handler.
                filterIcon.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(MyPath_PreviewMouseLeftButtonDown));

                stackPanel.AppendChild(txtblock);
                stackPanel.AppendChild(filterIcon);

                tpNameColumn = new DataTemplate("HeaderTemplate");
                tpNameColumn.VisualTree = stackPanel;
            }
            catch (Exception exp)
            {
                Log.Warning(exp.Message);
            }
            // On failure the exception message is logged as a warning and null is returned.
            return tpNameColumn;
        }

        /// <summary>
        /// Opens the value filter for one column. It first refuses while a row is still editing or
        /// while any channel is not idle. It then lists each distinct value of that column across
        /// task.Files as a checkable item, whose toggles update task.FilterList and the icon fill.
        /// </summary>
        private void MyPath_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Any pending edit is cancelled first. The check below catches a row that still
            // reports editing afterwards.
            CancelEdit();

            if (this.SelectedIndex > -1)
            {
                DataGridRow row = this.ItemContainerGenerator.ContainerFromIndex(this.SelectedIndex) as DataGridRow;
                if (row != null && row.IsEditing)
                {
                    Log.Warning(Localizer.LS("UI.PleaseCancelEdit", "请先结束编辑，再执行此操作！"));
                    return;
                }
            }

            // Channels are counted through a dynamic value. A channel whose Auto.State cannot be
            // read does not block; one that reads as anything but "1" does.
            dynamic channelCount = Phoenix.G.Channels.Count;
            for (int i = 0; i < channelCount; i++)
            {
                object chAutoState;
                if (Phoenix.TryGetObject(string.Format("Phoenix.G.Ch{0}.Auto.State", i), out chAutoState) && !chAutoState.ToString().Equals("1"))
                {
                    Log.Warning(Localizer.LS("UI.NonIdleState", "非空闲状态下，无法执行该操作！"));
                    return;

                }
            }

            if (DataContext is MultiFilesBasic.Task task)
            {
                string coluName = (sender as Path).Tag.ToString();

                // The dictionary and the CollectionChanged subscription are created together, so
                // the handler is attached only once per grid.
                if (ClieckPath == null)
                {
                    ClieckPath = new Dictionary<string, Path>();
                    task.Files.CollectionChanged += this.Files_CollectionChanged;
                }

                // Only the first icon seen for a column name is kept.
                if (!ClieckPath.ContainsKey(coluName))
                {
                    ClieckPath.Add(coluName, sender as Path);
                }

                ContextMenu menu = new ContextMenu();
                List<string> resu = new List<string>();
                foreach (FileItem item in task.Files)
                {
                    resu.Add(item[coluName]);
                }

                // Duplicate values are merged, so each value gets one menu item. For example,
                // values A, B, A give items A and B.
                resu = resu.Distinct().ToList();
                // Filter values that no longer occur in the files are dropped first. If every
                // current value is still listed, the icon goes back to the default yellow fill,
                // even though the entry is kept.
                if (task.FilterList != null && task.FilterList.ContainsKey(coluName))
                {
                    task.FilterList[coluName].Where(it => !resu.Contains(it)).ToList().ForEach(it => {
                        task.FilterList[coluName].Remove(it);
                    });
                    if (task.FilterList[coluName].Count == resu.Count)
                    {
                        (sender as Path).Fill = new SolidColorBrush(Color.FromRgb(240, 203, 29));
                    }
                }
                else
                {
                    (sender as Path).Fill = new SolidColorBrush(Color.FromRgb(240, 203, 29));
                }

                // Items start checked and are unchecked only when this column has a filter entry
                // that leaves their value out. No entry means every value is shown.
                for (int i = 0; i < resu.Count; i++)
                {
                    MenuItem item = new MenuItem()
                    {
                        Header = resu[i],
                        IsChecked = true,
                        IsCheckable = true

                    };

                    if (task.FilterList != null && task.FilterList.ContainsKey(coluName) && !task.FilterList[coluName].Contains(resu[i]))
                    {
                        item.IsChecked = false;
                    }

                    // Checking a value adds it to the column's keep-list. Once the list covers all
                    // values, the entry is removed and the icon goes back to yellow.
                    item.Checked += (a, ea) =>
                    {
                        Dictionary<string, List<string>> FilterList = task.FilterList;
                        if (FilterList == null)
                        {
                            FilterList = new Dictionary<string, List<string>>();
                        }

                        if (FilterList.ContainsKey(coluName))
                        {
                            FilterList[coluName].Add(item.Header.ToString());
                            if (FilterList[coluName].Count == resu.Count)
                            {
                                FilterList.Remove(coluName);
                                (sender as Path).Fill = new SolidColorBrush(Color.FromRgb(240, 203, 29));
                            }

                        }
                        else
                        {
                            // With no entry yet, the list starts with this value alone. If other
                            // values exist, the icon turns red to mark an active filter.
                            FilterList[coluName] = new List<string>() { item.Header.ToString() };
                            if (FilterList[coluName].Count < resu.Count)
                            {
                                (sender as Path).Fill = new SolidColorBrush(Color.FromRgb(204, 42, 62));
                            }
                        }
                        task.FilterList = FilterList;
                    };
                    // Unchecking a value removes it from the keep-list. The first uncheck builds
                    // the list from all values except this one. For example, with A, B and C,
                    // unchecking B gives [A, C] and a red icon.
                    item.Unchecked += (b, eb) =>
                    {
                        Dictionary<string, List<string>> fList = task.FilterList;
                        if (fList == null)
                        {
                            fList = new Dictionary<string, List<string>>();
                        }

                        if (fList.ContainsKey(coluName))
                        {
                            fList[coluName].Remove(item.Header.ToString());
                        }
                        else
                        {
                            string header = item.Header.ToString();
                            fList.Add(coluName, resu.Where(it => it != header).ToList());
                        }
                        // An empty keep-list removes the entry rather than hiding everything.
                        // Continuing the example, unchecking A and then C empties the list, so the
                        // column goes back to unfiltered with a yellow icon.
                        if (fList[coluName].Count < 1)
                        {
                            fList.Remove(coluName);
                            (sender as Path).Fill = new SolidColorBrush(Color.FromRgb(240, 203, 29));
                        }
                        else
                        {
                            (sender as Path).Fill = new SolidColorBrush(Color.FromRgb(204, 42, 62));
                        }
                        // The dictionary is written back so one created inside this handler is
                        // kept on the task.
                        task.FilterList = fList;
                    };
                    item.StaysOpenOnClick = true;
                    menu.Items.Add(item);
                }
                // The height cap keeps a long value list from growing past 500 units.
                menu.MaxHeight = 500;
                menu.IsOpen = true;

            }
        }

        /// <summary>
        /// When the task's file list becomes empty, all filters are cleared and every recorded icon
        /// is reset to yellow. Other collection changes leave filters as they are.
        /// </summary>
        private void Files_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Task task = this.DataContext as Task;
            if (task.Files.Count <= 0 && ClieckPath!= null)
            {
                task.FilterList?.Clear();
                foreach (string key in ClieckPath.Keys)
                {
                    ClieckPath[key].Fill = new SolidColorBrush(Color.FromRgb(240, 203, 29));
                }
            }
        }

        private void Cb_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Popup_Closed(object sender, EventArgs e)
        {

        }
    }
}
