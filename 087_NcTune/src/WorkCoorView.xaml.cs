/*
 * Shows three editable offset grids (work coordinates, public offsets and tool offsets) whose
 * columns are generated at run time from the axis keys of the first entity in each list. The cell
 * templates for those columns are built as XML trees and parsed by XamlReader. The view's
 * DataContext is bound one way to the view model's DataContext property, and each transfer raises
 * TargetUpdated, which detaches the idle-tick refreshers, rebuilds every grid through DoBinding
 * and reattaches them. On each MajorTimer idle tick the refreshers raise PropertyChanged for
 * DisplayValue on every offset so the displayed numbers follow their sources. Editing a grid
 * detaches that grid's refresher until the edit has ended, and Enter on a cell not yet in edit
 * starts an edit.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Xml.Linq;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Gui;
using NcTune;
using Bravevia.Phoenix.Framework;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    /// <summary>
    /// WorkCoorView.xaml 的交互逻辑
    /// </summary>
    public partial class WorkCoorView : UserControl
    {
        /// <summary>
        /// View model created in the constructor; it is the source of this control's DataContext
        /// and of the WorkCoorType binding set at the end of DoBinding.
        /// </summary>
        private WorkCoorViewModel vm;
        /// <summary>
        /// Work-coordinate list captured by DoBinding; the CurrentWorkCoor change callback walks
        /// it, so it stays null until a DoBinding pass reaches the work-coordinate section.
        /// </summary>
        private ObservableCollection<OffsetEntity> wl;

        public WorkCoorView()
        {
            vm = new WorkCoorViewModel();
            // DataContext is not assigned directly but bound one way to vm.DataContext with
            // NotifyOnTargetUpdated, so every value the view model publishes raises TargetUpdated
            // on this control and rebuilds the grids.
            System.Windows.Data.Binding myBinding = new System.Windows.Data.Binding();
            myBinding.Source = vm;
            myBinding.Path = new PropertyPath("DataContext");
            myBinding.Mode = System.Windows.Data.BindingMode.OneWay;
            myBinding.NotifyOnTargetUpdated = true;
            // The handler is attached before SetBinding so no transfer through the binding is
            // raised before it is listening.
            TargetUpdated += WorkCoorView_TargetUpdated;
            System.Windows.Data.BindingOperations.SetBinding(this, UserControl.DataContextProperty, myBinding);
            this.InitializeComponent();
            Loaded += WorkCoorView_Loaded;
            Unloaded += WorkCoorView_Unloaded;
            // The three refreshers start subscribed; afterwards they are only ever reattached with
            // -= before +=, so at most one copy of each stays on IdleTick.
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick += UpdateWorkCoorOffSet;
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick += UpdatePublicOffSet;
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick += UpdateToolOffSet;
            // Edit events pause and resume the refresher of the grid being edited; the key
            // handlers are attached in Loaded instead.
            workCoorGrid.BeginningEdit += WorkCoorGrid_BeginningEdit;
            workCoorGrid.CellEditEnding += WorkCoorGrid_CellEditEnding;
            publicGrid.BeginningEdit += PublicGrid_BeginningEdit;
            publicGrid.CellEditEnding += PublicGrid_CellEditEnding;
            toolGrid.BeginningEdit += ToolGrid_BeginningEdit;
            toolGrid.CellEditEnding += ToolGrid_CellEditEnding;
        }

        /// <summary>
        /// Runs when a public-offset cell edit ends. The check is posted at SystemIdle so it runs
        /// after the DataGrid has finished committing or cancelling; only if the selected row is no
        /// longer editing is the refresher reattached, removed first so a repeat does not subscribe
        /// it twice.
        /// </summary>
        private void PublicGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            publicGrid.Dispatcher.BeginInvoke(
                new System.Action(() =>
                {
                    DataGrid table = sender as DataGrid;
                    // The row is found through SelectedItem; if no container exists for it, for
                    // example when nothing is selected, the refresher stays detached until a later
                    // edit ends or TargetUpdated runs.
                    DataGridRow row = table.ItemContainerGenerator.ContainerFromItem(table.SelectedItem) as DataGridRow;
                    if (row != null)
                    {
                        if (!row.IsEditing)//单元格没有在编辑的时候更新
                        {
                            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick -= UpdatePublicOffSet;
                            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick += UpdatePublicOffSet;
                        }
                    }
                }), DispatcherPriority.SystemIdle);
        }

        /// <summary>
        /// Stops the per-tick DisplayValue notifications for the public grid while one of its cells
        /// is being edited, so the values are not re-notified during the edit.
        /// </summary>
        private void PublicGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick -= UpdatePublicOffSet;
        }

        /// <summary>
        /// Same pattern as the public grid: deferred to SystemIdle, located through SelectedItem,
        /// and reattaching UpdateToolOffSet only once the row has left edit mode.
        /// </summary>
        private void ToolGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            toolGrid.Dispatcher.BeginInvoke(
                new System.Action(() =>
                {
                    DataGrid table = sender as DataGrid;
                    DataGridRow row = table.ItemContainerGenerator.ContainerFromItem(table.SelectedItem) as DataGridRow;
                    if (row != null)
                    {
                        if (!row.IsEditing)//单元格没有在编辑的时候更新
                        {
                            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick -= UpdateToolOffSet;
                            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick += UpdateToolOffSet;
                        }
                    }
                }), DispatcherPriority.SystemIdle);
        }

        /// <summary>
        /// Pauses the tool-offset refresh for the duration of an edit; ToolGrid_CellEditEnding
        /// resumes it.
        /// </summary>
        private void ToolGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick -= UpdateToolOffSet;
        }

        /// <summary>
        /// Raised after the DataContext binding pushes a new value. All three refreshers are
        /// detached first so no idle tick walks the lists while DoBinding clears and rebuilds the
        /// columns, then reattached once each, which also restores any refresher still paused by an
        /// unfinished edit.
        /// </summary>
        private void WorkCoorView_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick -= UpdateWorkCoorOffSet;
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick -= UpdatePublicOffSet;
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick -= UpdateToolOffSet;
            DoBinding();
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick += UpdateWorkCoorOffSet;
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick += UpdatePublicOffSet;
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick += UpdateToolOffSet;
        }

        /// <summary>
        /// Holds the current work-coordinate name; defaults to null, and every change runs
        /// OnCurrentWorkCoorPropertyValueChanged. DoBinding binds it to the view model's
        /// WorkCoorType.
        /// </summary>
        public static readonly DependencyProperty CurrentWorkCoorProperty =
           DependencyProperty.Register("CurrentWorkCoor", typeof(string), typeof(WorkCoorView),
           new PropertyMetadata(null, new PropertyChangedCallback(OnCurrentWorkCoorPropertyValueChanged)));

        public string CurrentWorkCoor
        {
            get
            {
                return (string)GetValue(CurrentWorkCoorProperty);
            }
            set
            {
                SetValue(CurrentWorkCoorProperty, value);
            }
        }

        /// <summary>页面载入</summary>
        private void WorkCoorView_Loaded(object sender, RoutedEventArgs e)
        {
            // These handlers are paired with the removals in Unloaded, so loading the view again
            // does not attach them twice.
            workCoorGrid.PreviewKeyDown += WorkCoorGrid_PreviewKeyDown;
            publicGrid.PreviewKeyDown += publicGrid_PreviewKeyDown;
            toolGrid.PreviewKeyDown += toolGrid_PreviewKeyDown;
            // Language changes relabel the fixed first column of the work-coordinate and tool
            // grids.
            SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;

        }

        /// <summary>
        /// Same deferred reattach as the other grids, except that the row is found from CurrentItem
        /// rather than SelectedItem.
        /// </summary>
        private void WorkCoorGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            workCoorGrid.Dispatcher.BeginInvoke(
                new System.Action(() =>
                {
                    DataGrid table = sender as DataGrid;
                    DataGridRow row = table.ItemContainerGenerator.ContainerFromItem(table.CurrentItem) as DataGridRow;
                    if (row != null)
                    {
                        if (!row.IsEditing)//单元格没有在编辑的时候更新
                        {
                            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick -= UpdateWorkCoorOffSet;
                            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick += UpdateWorkCoorOffSet;
                        }
                    }
                }), DispatcherPriority.SystemIdle);
        }

        /// <summary>
        /// Pauses the work-coordinate refresh while a cell is edited; WorkCoorGrid_CellEditEnding
        /// resumes it.
        /// </summary>
        private void WorkCoorGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            Bravevia.Phoenix.Framework.Runtime.Instance.Application.MajorTimer.IdleTick -= UpdateWorkCoorOffSet;
        }

        /// <summary>
        /// Idle-tick refresher: raises PropertyChanged for DisplayValue on every offset value of
        /// every work-coordinate entity, including axes that have no column, so bound cells re-read
        /// it; 3 entities with 4 axes each give 12 notifications per tick. It expects DataContext
        /// to be a WorkCoorDataContext.
        /// </summary>
        void UpdateWorkCoorOffSet(object sender, EventArgs e)
        {
            foreach (var item in (DataContext as WorkCoorDataContext).WorkCoorOffsetList)
            {
                foreach (var pair in item.OffsetDics)
                {
                    pair.Value.OnPropertyChanged("DisplayValue");
                }
            }
        }

        /// <summary>
        /// Same per-tick refresh, walking the public offsets list.
        /// </summary>
        void UpdatePublicOffSet(object sender, EventArgs e)
        {
            foreach (var item in (DataContext as WorkCoorDataContext).PublicOffsetList)
            {
                foreach (var pair in item.OffsetDics)
                {
                    pair.Value.OnPropertyChanged("DisplayValue");
                }
            }
        }

        /// <summary>
        /// Same per-tick refresh, walking the tool offsets list.
        /// </summary>
        void UpdateToolOffSet(object sender, EventArgs e)
        {
            foreach (var item in (DataContext as WorkCoorDataContext).ToolOffsetList)
            {
                foreach (var pair in item.OffsetDics)
                {
                    pair.Value.OnPropertyChanged("DisplayValue");
                }
            }
        }

        /// <summary>
        /// Column 0 exists only after DoBinding has built the grid, hence the count checks; the
        /// public grid has no fixed name column, so only these two headers change.
        /// </summary>
        void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            if (workCoorGrid.Columns.Count > 0)
                workCoorGrid.Columns[0].Header = ResourceService.GetString("NcTune.WorkCoor.Coor");
            if (toolGrid.Columns.Count > 0)
                toolGrid.Columns[0].Header = ResourceService.GetString("NcTune.WorkCoor.ToolNumber");
        }

        /// <summary>
        /// Enter on a current cell that is not already editing begins an edit and marks the key
        /// handled, so the DataGrid's own Enter handling, which commits and moves down a row, does
        /// not run. No current item, no row container, or a row already in edit leaves the key to
        /// the grid.
        /// </summary>
        private void publicGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //当前单元格处于选中状态且回车，进入编辑模式
            try
            {
                // Key.Enter and Key.Return share one value in WPF, so either test matches the same
                // key.
                if (e.Key == Key.Enter || e.Key == Key.Return)
                {
                    var currentItem = publicGrid.CurrentCell.Item;
                    if (currentItem == null)
                    {
                        return;
                    }
                    var row = publicGrid.ItemContainerGenerator.ContainerFromItem(currentItem) as DataGridRow;
                    if (row == null || row.IsEditing)
                    {
                        return;
                    }
                    publicGrid.BeginEdit();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as errors here; the work-coordinate grid's handler logs
                // the same case as a warning.
                Log.Error(ex.Message, null);
            }
        }

        /// <summary>
        /// Enter-to-edit handling for the tool grid, with the same checks as the public grid's.
        /// </summary>
        private void toolGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //当前单元格处于选中状态且回车，进入编辑模式
            try
            {
                if (e.Key == Key.Enter || e.Key == Key.Return)
                {
                    var currentItem = toolGrid.CurrentCell.Item;
                    if (currentItem == null)
                    {
                        return;
                    }
                    var row = toolGrid.ItemContainerGenerator.ContainerFromItem(currentItem) as DataGridRow;
                    if (row == null || row.IsEditing)
                    {
                        return;
                    }
                    toolGrid.BeginEdit();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, null);
            }
        }

        /// <summary>
        /// Detaches only the key handlers added in Loaded; the edit and idle-tick subscriptions
        /// made in the constructor are kept.
        /// </summary>
        private void WorkCoorView_Unloaded(object sender, RoutedEventArgs e)
        {
            workCoorGrid.PreviewKeyDown -= WorkCoorGrid_PreviewKeyDown;
            publicGrid.PreviewKeyDown -= publicGrid_PreviewKeyDown;
            toolGrid.PreviewKeyDown -= toolGrid_PreviewKeyDown;
        }

        /// <summary>
        /// Enter-to-edit handling for the work-coordinate grid, with the same checks as the other
        /// two grids.
        /// </summary>
        private void WorkCoorGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //当前单元格处于选中状态且回车，进入编辑模式
            try
            {
                if (e.Key == Key.Enter || e.Key == Key.Return)
                {
                    var currentItem = workCoorGrid.CurrentCell.Item;
                    if (currentItem == null)
                    {
                        return;
                    }
                    var row = workCoorGrid.ItemContainerGenerator.ContainerFromItem(currentItem) as DataGridRow;
                    if (row == null || row.IsEditing)
                    {
                        return;
                    }
                    workCoorGrid.BeginEdit();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message, null);
            }
        }

        /// <summary>当前工作坐标系改变</summary>
        private static void OnCurrentWorkCoorPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Any non-null new value makes each work-coordinate entity raise PropertyChanged for
            // IsCurrentCoor, so the name column re-evaluates its highlight trigger; the tool list,
            // which uses the same name template, is not notified here.
            if (e.NewValue == null)
            {
                return;
            }
            if (e.NewValue.ToString() == null)
            {
                return;
            }
            // wl is assigned in DoBinding just before the binding that drives this property is
            // created.
            foreach (var item in ((WorkCoorView)d).wl)
            {
                item.OnPropertyChanged("IsCurrentCoor");
            }
        }

        /// <summary>
        /// Rebuilds the columns of the public, tool and work-coordinate grids, in that order, then
        /// binds CurrentWorkCoor. An empty list returns at once, so the grids after it stay cleared
        /// and CurrentWorkCoor is not bound; an exception is logged as a warning and ends the pass
        /// the same way.
        /// </summary>
        void DoBinding()
        {
            try
            {
                publicGrid.Columns.Clear();
                ObservableCollection<OffsetEntity> pl = (DataContext as WorkCoorDataContext).PublicOffsetList;
                if (pl.Count <= 0)
                {
                    return;
                }
                // Columns come only from the first entity, so every entity in the list is expected
                // to have the same axis keys. Example: keys X, Y, Z, C with C in RotateAxisList
                // give three columns headed X, Y and Z, bound to OffsetDics[X], OffsetDics[Y] and
                // OffsetDics[Z].
                var dics = pl[0].OffsetDics.Keys;
                var rl = pl[0].RotateAxisList;
                foreach (var item in dics)
                {
                    var dgtc = new DataGridTemplateColumn();
                    dgtc.Header = item;
                    // Rotate axes get no column in this grid.
                    if (rl.Contains(item))
                    {
                        continue;
                    }
                    else
                    {
                        dgtc.MinWidth = 70;
                        // isCanClear is false, so public cells get no clear context menu.
                        dgtc.CellTemplate = CreateDataTemplate(("OffsetDics[" + item + "]"), item, false);
                        dgtc.CellEditingTemplate = CreateEditDataTemplate(("OffsetDics[" + item + "]"));
                        publicGrid.Columns.Add(dgtc);
                    }
                }
                publicGrid.ItemsSource = pl;

                toolGrid.Columns.Clear();
                ObservableCollection<OffsetEntity> tl = (DataContext as WorkCoorDataContext).ToolOffsetList;
                if (tl.Count <= 0)
                {
                    return;
                }
                // Read-only first column showing each entry's CoorName through the same template
                // as the work-coordinate grid.
                var dgtctool = new DataGridTemplateColumn();
                dgtctool.Header = ResourceService.GetString("NcTune.WorkCoor.ToolNumber");
                dgtctool.IsReadOnly = true;
                dgtctool.Width = 70;
                dgtctool.MinWidth = 50;
                dgtctool.CellTemplate = CreateWorkCoorTemplate("CoorName", "IsCurrentCoor");
                toolGrid.Columns.Add(dgtctool);
                // Axis columns for the tool grid follow the same key and rotate-axis rules as the
                // public grid.
                var dicstool = tl[0].OffsetDics.Keys;
                var rltool = tl[0].RotateAxisList;
                foreach (var item in dicstool)
                {
                    var dgtc = new DataGridTemplateColumn();
                    dgtc.Header = item;
                    if (rltool.Contains(item))
                    {
                        continue;
                    }
                    else
                    {
                        dgtc.MinWidth = 70;
                        dgtc.CellTemplate = CreateDataTemplate(("OffsetDics[" + item + "]"), item, false);
                        dgtc.CellEditingTemplate = CreateEditDataTemplate(("OffsetDics[" + item + "]"));
                        toolGrid.Columns.Add(dgtc);
                    }
                }
                toolGrid.ItemsSource = tl;

                workCoorGrid.Columns.Clear();
                // Stored in the field so the CurrentWorkCoor callback can notify these entities.
                wl = (DataContext as WorkCoorDataContext).WorkCoorOffsetList;
                if (wl.Count <= 0)
                {
                    return;
                }
                var dgtcc = new DataGridTemplateColumn();
                dgtcc.Header = ResourceService.GetString("NcTune.WorkCoor.Coor");
                dgtcc.IsReadOnly = true;
                dgtcc.Width = 70;
                dgtcc.MinWidth = 50;
                dgtcc.CellTemplate = CreateWorkCoorTemplate("CoorName", "IsCurrentCoor");
                workCoorGrid.Columns.Add(dgtcc);
                var dics1 = wl[0].OffsetDics.Keys;
                var rl1 = wl[0].RotateAxisList;
                foreach (var item in dics1)
                {
                    var dgtc = new DataGridTemplateColumn();
                    dgtc.Header = item;
                    dgtc.MinWidth = 70;
                    if (rl1.Contains(item))
                    {
                        continue;
                    }
                    else
                    {
                        // isCanClear is true here, so each work-coordinate value cell gets a
                        // context menu whose clear command receives the axis name.
                        dgtc.CellTemplate = CreateDataTemplate(("OffsetDics[" + item + "]"), item, true);
                        dgtc.CellEditingTemplate = CreateEditDataTemplate(("OffsetDics[" + item + "]"));
                        workCoorGrid.Columns.Add(dgtc);
                    }
                }
                workCoorGrid.ItemsSource = wl;

                // Bound last, after wl and the columns exist, so the change callback has a list to
                // walk.
                var binding = new System.Windows.Data.Binding("WorkCoorType");
                binding.Source = vm;
                SetBinding(CurrentWorkCoorProperty, binding);
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message, null);
            }
        }

        /// <summary>
        /// Builds the display template for one offset cell as an XML tree and parses it with
        /// XamlReader.Load; any failure is logged as a warning and returns null, leaving the column
        /// without a cell template. bindingstr is the path to one offset, such as OffsetDics[X],
        /// and axesName becomes the clear command's parameter.
        /// </summary>
        public DataTemplate CreateDataTemplate(string bindingstr, string axesName, bool isCanClear)
        {
            DataTemplate dataTempate = null;
            try
            {
                XNamespace presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                XNamespace local = "clr-namespace:NcTune;assembly=NcTune.WorkCoor";
                XNamespace Interactivity = "http://schemas.microsoft.com/expression/2010/interactivity";
                XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
                var loc = "clr-namespace:ICSharpCode.Core.Presentation;assembly=ICSharpCode.Core.Presentation";
                //显示数据的面板
                var grid = new XElement(presentation + "Grid");
                //修改后变色的标识符
                grid.Add(new XElement(presentation + "TextBlock", new XAttribute("Name", "modify"),
                    new XAttribute("Text", "{Binding " + bindingstr + ".IsModify}"), new XAttribute("Visibility", "Collapsed")));
                //数据
                var valueTextBlock = new XElement(presentation + "TextBlock",
                    new XAttribute("Name", "value"), new XAttribute("Style", "{x:Null}"), new XAttribute("Width", "Auto"),
                    new XAttribute("Text", "{Binding " + bindingstr + ".DisplayValue,ValidatesOnExceptions = true}"),
                    new XAttribute("HorizontalAlignment", "Stretch"), new XAttribute("VerticalAlignment", "Center"));
                // When isCanClear is set, the value TextBlock gets a context menu item, labelled
                // through the loc Localize extension, that invokes WorkCoorClearCommand with the
                // axis name, for example CommandParameter X.
                if (isCanClear)
                {
                    var contextMenu = new XElement(presentation + "TextBlock.ContextMenu");
                    var contextMenu2 = new XElement(presentation + "ContextMenu");
                    var menuItem = new XElement(presentation + "MenuItem",
                        new XAttribute("Header", "{loc:Localize NcTune.WorkCoor.CoorClear}"));
                    var interaction = new XElement(Interactivity + "Interaction.Triggers");
                    var eventTrigger = new XElement(Interactivity + "EventTrigger", new XAttribute("EventName", "Click"));
                    var invokeCommandAction = new XElement(Interactivity + "InvokeCommandAction",
                        new XAttribute("Command", "{Binding WorkCoorClearCommand}"),
                        new XAttribute("CommandParameter", axesName));
                    eventTrigger.Add(invokeCommandAction);
                    interaction.Add(eventTrigger);
                    menuItem.Add(interaction);
                    contextMenu2.Add(menuItem);
                    contextMenu.Add(contextMenu2);
                    valueTextBlock.Add(contextMenu);
                }
                grid.Add(valueTextBlock);
                //触发器
                var dataTempateTriggers = new XElement(presentation + "DataTemplate.Triggers");
                // The hidden modify block shows IsModify as text; the trigger compares that text
                // with the string True, which is how a true value renders, and then sets the value
                // text bold, while false leaves normal weight.
                var trigger = new XElement(presentation + "Trigger", new XAttribute("Property", "Text"),
                    new XAttribute("Value", "True"), new XAttribute("SourceName", "modify"));
                var setter = new XElement(presentation + "Setter", new XAttribute("Property", "FontWeight"),
                    new XAttribute("Value", "Bold"), new XAttribute("TargetName", "value"));
                trigger.Add(setter);
                dataTempateTriggers.Add(trigger);

                // The root declares the default, x and loc namespaces as attributes so the
                // {x:Null} and {loc:Localize ...} strings inside attribute values resolve;
                // elements in the interactivity namespace carry their own namespace, which LINQ to
                // XML declares when the tree is read.
                var dataTempateElement = new XElement(presentation + "DataTemplate",
                    new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                    new XAttribute(XNamespace.Xmlns + "local", "clr-namespace:NcTune;assembly=NcTune.WorkCoor"),
                    new XAttribute(XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml"),
                    new XAttribute(XNamespace.Xmlns + "loc", "clr-namespace:ICSharpCode.Core.Presentation;assembly=ICSharpCode.Core.Presentation"));
                dataTempateElement.Add(grid);
                dataTempateElement.Add(dataTempateTriggers);
                // The parsed object is cast with as, so anything that is not a DataTemplate also
                // yields null.
                dataTempate = XamlReader.Load(dataTempateElement.CreateReader()) as DataTemplate;
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message, null);
            }
            return dataTempate;
        }

        /// <summary>
        /// Builds the editing template for an offset cell: a TextBox bound two way to
        /// InputDisplayValue under bindingstr and checked by OffsetValidationRule, plus a popup
        /// that shows the first validation error under the box. Like the display template, it logs
        /// a warning and returns null when building or parsing fails.
        /// </summary>
        public DataTemplate CreateEditDataTemplate(string bindingstr)
        {
            DataTemplate dataTempate = null;
            try
            {
                #region namespace
                XNamespace presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                XNamespace local = "clr-namespace:NcTune;assembly=NcTune.WorkCoor";
                XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
                XNamespace Interactivity = "http://schemas.microsoft.com/expression/2010/interactivity";
                XNamespace Interactions = "clr-namespace:NcTune;assembly=NcTune.Base";
                var Core = "clr-namespace:Microsoft.Expression.Interactivity.Core;assembly=Microsoft.Expression.Interactions";
                #endregion

                // Resource ControlTemplate for the error label: a red rounded border around the
                // content and a small canvas rotated by 90 degrees, keyed PopUPControlTemplate so
                // the label below can use it as a StaticResource.
                var dataTempateResources = new XElement(presentation + "DataTemplate.Resources");
                var resourceDictionary = new XElement(presentation + "ResourceDictionary",
                    new XAttribute(XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml"));
                var controlTemplate = new XElement(presentation + "ControlTemplate", new XAttribute(x + "Key", "PopUPControlTemplate"),
                    new XAttribute("TargetType", "{x:Type Label}"));
                var grid = new XElement(presentation + "Grid");
                var border = new XElement(presentation + "Border", new XAttribute("BorderBrush", "Red"),
                    new XAttribute("BorderThickness", "0"), new XAttribute("CornerRadius", "4"), new XAttribute("Margin", "0,3,0,0"));
                var borderBackGround = new XElement(presentation + "Border.Background");
                var solidColorBrush = new XElement(presentation + "SolidColorBrush", new XAttribute("Color", "Red"));
                var contentPresenter = new XElement(presentation + "ContentPresenter", new XAttribute("HorizontalAlignment", "Left"),
                    new XAttribute("VerticalAlignment", "Center"), new XAttribute("Margin", "5,0"));
                border.Add(contentPresenter);
                borderBackGround.Add(solidColorBrush);
                border.Add(borderBackGround);
                grid.Add(border);
                var canvas = new XElement(presentation + "Canvas", new XAttribute("HorizontalAlignment", "Left"),
                    new XAttribute("VerticalAlignment", "Top"), new XAttribute("Margin", "8,0,0,0")
                    , new XAttribute("RenderTransformOrigin", "0.5,0.5"), new XAttribute("Background", "#FF9F9C9C"));
                var canvasRenderTransform = new XElement(presentation + "Canvas.RenderTransform");
                var transformGroup = new XElement(presentation + "TransformGroup");
                var scaleTransform = new XElement(presentation + "ScaleTransform");
                var skewTransform = new XElement(presentation + "SkewTransform");
                var rotateTransform = new XElement(presentation + "RotateTransform", new XAttribute("Angle", "90"));
                var translateTransform = new XElement(presentation + "TranslateTransform");
                transformGroup.Add(scaleTransform);
                transformGroup.Add(skewTransform);
                transformGroup.Add(rotateTransform);
                transformGroup.Add(translateTransform);
                canvasRenderTransform.Add(transformGroup);
                canvas.Add(canvasRenderTransform);
                grid.Add(canvas);
                controlTemplate.Add(grid);
                resourceDictionary.Add(controlTemplate);
                dataTempateResources.Add(resourceDictionary);

                var stackPanel = new XElement(presentation + "StackPanel");
                // The TextBox is named value so the popup placement and both trigger conditions
                // can refer to it; its tooltip shows the first entry of its own Validation.Errors.
                var textBox = new XElement(presentation + "TextBox", new XAttribute("VerticalContentAlignment", "Center"),
                            new XAttribute("Height", "21"), new XAttribute("Padding", "0"), new XAttribute("Style", "{x:Null}"),
                            new XAttribute("Name", "value"), new XAttribute("TextAlignment", "Left"),
                            new XAttribute("ToolTip", "{Binding RelativeSource={RelativeSource Self},\n                                                        Path = (Validation.Errors)[0].ErrorContent}"));
                var textBox_Text = new XElement(presentation + "TextBox.Text");
                // UpdateSourceTrigger LostFocus pushes the text, and so runs OffsetValidationRule,
                // only when the box loses focus, not on each keystroke.
                var binding = new XElement(presentation + "Binding",
                    new XAttribute("Path", bindingstr + ".InputDisplayValue"),
                    new XAttribute("UpdateSourceTrigger", "LostFocus"));
                var validationRules = new XElement(presentation + "Binding.ValidationRules");
                // OffsetValidationRule and CommonPopup are created in XNamespaces taken from
                // clr-namespace strings, so LINQ to XML declares those mappings itself when the
                // tree is read.
                var offsetValidationRule = new XElement(local + "OffsetValidationRule");
                validationRules.Add(offsetValidationRule);
                binding.Add(validationRules);
                textBox_Text.Add(binding);
                textBox.Add(textBox_Text);
                stackPanel.Add(textBox);
                var commonPopup = new XElement(Interactions + "CommonPopup", new XAttribute("PlacementTarget", "{Binding ElementName=value}")
                    , new XAttribute("Placement", "Bottom"),
                    new XAttribute("Name", "tt"), new XAttribute("HorizontalOffset", "15"), new XAttribute("AllowsTransparency", "True"));
                // The label reads its message from Validation.Errors of the enclosing DataGridRow
                // rather than from the TextBox.
                var label = new XElement(presentation + "Label", new XAttribute("Content", "{Binding  RelativeSource={RelativeSource AncestorType={x:Type DataGridRow}},\n                                                       Path = (Validation.Errors)[0].ErrorContent}"),
                    new XAttribute("Foreground", "White"), new XAttribute("Template", "{StaticResource PopUPControlTemplate}"));
                commonPopup.Add(label);
                stackPanel.Add(commonPopup);


                var dataTempateTriggers = new XElement(presentation + "DataTemplate.Triggers");

                // The popup opens only while the TextBox is visible and has a validation error;
                // once either condition is false the IsOpen setter stops applying.
                var multiTrigger = new XElement(presentation + "MultiTrigger");
                var multiTriggerConditions = new XElement(presentation + "MultiTrigger.Conditions");
                multiTrigger.Add(multiTriggerConditions);
                var isVisibleCondition = new XElement(presentation + "Condition", new XAttribute("Property", "IsVisible"),
                                    new XAttribute("Value", "True"), new XAttribute("SourceName", "value"));
                var hasErrCondition = new XElement(presentation + "Condition", new XAttribute("Property", "Validation.HasError"),
                                    new XAttribute("Value", "True"), new XAttribute("SourceName", "value"));
                multiTriggerConditions.Add(isVisibleCondition);
                multiTriggerConditions.Add(hasErrCondition);

                var isOpenSetter = new XElement(presentation + "Setter", new XAttribute("Property", "IsOpen"),
                                new XAttribute("Value", "True"), new XAttribute("TargetName", "tt"));
                multiTrigger.Add(isOpenSetter);
                dataTempateTriggers.Add(multiTrigger);

                var dataTempateElement = new XElement(presentation + "DataTemplate",
                    new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                    new XAttribute(XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml"));

                dataTempateElement.Add(dataTempateResources);
                dataTempateElement.Add(stackPanel);
                dataTempateElement.Add(dataTempateTriggers);
                // Parsed the same way as the display template, so a result that is not a
                // DataTemplate comes back as null.
                dataTempate = XamlReader.Load(dataTempateElement.CreateReader()) as DataTemplate;
                return dataTempate;
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message, null);
                return dataTempate;
            }
        }

        /// <summary>
        /// Builds the template for the read-only name column: bindingstr names the text property,
        /// CoorName in both calls, and IsCurrentCoor names the flag that highlights the row. A
        /// context menu item invokes SetWorkCoorCommand with the row's own displayed name as its
        /// parameter. Failures are logged as warnings and give null.
        /// </summary>
        DataTemplate CreateWorkCoorTemplate(string bindingstr, string IsCurrentCoor)
        {
            DataTemplate dataTempate = null;
            try
            {
                //显示当前工作坐标系
                XNamespace presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                XNamespace Interactivity = "http://schemas.microsoft.com/expression/2010/interactivity";
                XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
                var loc = "clr-namespace:ICSharpCode.Core.Presentation;assembly=ICSharpCode.Core.Presentation";
                var local = "clr-namespace:NcTune;assembly=NcTune.WorkCoor";
                //显示数据的面板
                var grid = new XElement(presentation + "Grid");
                //修改后变色的标识符
                grid.Add(new XElement(presentation + "TextBlock",
                    new XAttribute("Name", "modify"), new XAttribute("Text", "{Binding " + IsCurrentCoor + "}"),
                    new XAttribute("Visibility", "Collapsed")));
                //数据
                var valueTextBlock = new XElement(presentation + "TextBlock",
                    new XAttribute("Name", "value"), new XAttribute("Style", "{x:Null}"), new XAttribute("Width", "Auto"),
                    new XAttribute("Text", "{Binding " + bindingstr + "}"),
                    new XAttribute("HorizontalAlignment", "Stretch"), new XAttribute("VerticalAlignment", "Stretch"));
                var contextMenu = new XElement(presentation + "TextBlock.ContextMenu");
                var contextMenu2 = new XElement(presentation + "ContextMenu");
                var menuItem = new XElement(presentation + "MenuItem",
                    new XAttribute("Header", "{loc:Localize NcTune.WorkCoor.SetCoor}"));
                var interaction = new XElement(Interactivity + "Interaction.Triggers");
                var eventTrigger = new XElement(Interactivity + "EventTrigger", new XAttribute("EventName", "Click"));
                var invokeCommandAction = new XElement(Interactivity + "InvokeCommandAction",
                    new XAttribute("Command", "{Binding SetWorkCoorCommand}"), new XAttribute("CommandParameter", "{Binding " + bindingstr + "}"));
                eventTrigger.Add(invokeCommandAction);
                interaction.Add(eventTrigger);
                menuItem.Add(interaction);
                contextMenu2.Add(menuItem);
                contextMenu.Add(contextMenu2);
                valueTextBlock.Add(contextMenu);
                grid.Add(valueTextBlock);
                //触发器
                var dataTempateTriggers = new XElement(presentation + "DataTemplate.Triggers");
                // Two triggers on the name block: a hidden text of True gives it the #FF9AF587
                // background, and focus on the block gives red; when both apply, the later
                // trigger's red wins.
                var trigger = new XElement(presentation + "Trigger", new XAttribute("Property", "Text"),
                    new XAttribute("Value", "True"), new XAttribute("SourceName", "modify"));
                var setter = new XElement(presentation + "Setter", new XAttribute("Property", "Background"),
                    new XAttribute("Value", "#FF9AF587"), new XAttribute("TargetName", "value"));
                var trigger1 = new XElement(presentation + "Trigger", new XAttribute("Property", "IsFocused"),
                    new XAttribute("Value", "True"), new XAttribute("SourceName", "value"));
                var setter1 = new XElement(presentation + "Setter", new XAttribute("Property", "Background"),
                    new XAttribute("Value", "Red"), new XAttribute("TargetName", "value"));
                trigger.Add(setter);
                trigger1.Add(setter1);
                dataTempateTriggers.Add(trigger);
                dataTempateTriggers.Add(trigger1);

                // Only the default, x and loc namespaces are declared on the root, which covers
                // {x:Null} and the loc:Localize menu header in attribute values.
                var dataTempateElement = new XElement(presentation + "DataTemplate",
                    new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                    new XAttribute(XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml"),
                    new XAttribute(XNamespace.Xmlns + "loc", "clr-namespace:ICSharpCode.Core.Presentation;assembly=ICSharpCode.Core.Presentation"));
                dataTempateElement.Add(grid);
                dataTempateElement.Add(dataTempateTriggers);
                dataTempate = XamlReader.Load(dataTempateElement.CreateReader()) as DataTemplate;
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message, null);
            }
            return dataTempate;
        }
    }
}
