/*
 * Shows bus servo drive parameters in a WPF grid with one editable column per bus axis, hosted in
 * a SharpDevelop pad. The view model supplies Source (rows whose DPInfos are keyed by axis name)
 * and BusAxes. Whenever Source changes or the DataContext binding transfers a value, DoBinding
 * rebuilds every grid column from scratch. Axis cells use templates built as XAML at run time: the
 * display template bolds modified values, and the edit template validates input and pops up the
 * error. A ParamExcuted event from the servo manager opens a modal progress dialog only while the
 * view model's Tag flag is set.
 */
#region Using directives

using System;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Linq;
using ICSharpCode.SharpDevelop.Workbench;
using ICSharpCode.Core;
using Bravevia.Phoenix.MotionControl.BusServo;
using Bravevia.Phoenix.UI.Controls.BusServo;
using Bravevia.Phoenix.UI.Controls.BusServo.ServoParameter;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Bravevia.Phoenix.MotionControl.Core;
using Bravevia.Phoenix.MotionControl.Channel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
#endregion

namespace NcTune
{
    /// <summary>
    /// View listing the drive parameters of all bus axes
    /// </summary>
    public partial class DriverParameterView_AllAxis :UserControl
    {
        /// <summary>
        /// Supplies Source, BusAxes, SelectedItem and Tag, and is the direct DataContext of the
        /// toolbar buttons and the servo type selector.
        /// </summary>
        private DriverParameterViewMode_AllAxis viewModel;
        /// <summary>
        /// Same manager the view model receives; its ParamExcuted event drives the progress dialog.
        /// </summary>
        private ServoManager servos;
        /// <summary>
        /// The view model is created before InitializeComponent, so the DataContext binding and
        /// column rebuilding depend on it from the start.
        /// </summary>
        public DriverParameterView_AllAxis(ServoManager servos, Channels channels)
        {
            this.servos = servos;
            viewModel = new DriverParameterViewMode_AllAxis(servos,channels);
            viewModel.SourceChanged += ViewModel_SourceChanged;
            

            // The control's own DataContext follows viewModel.DataContext one way.
            // NotifyOnTargetUpdated raises TargetUpdated on each transfer, and
            // DriverParameterView_TargetUpdated turns that into a column rebuild.
            Binding b = new System.Windows.Data.Binding();
            b.Source = viewModel;
            b.Path = new System.Windows.PropertyPath("DataContext", new object[0]);
            b.Mode = BindingMode.OneWay;
            b.NotifyOnTargetUpdated = true;
            this.TargetUpdated += new EventHandler<DataTransferEventArgs>(this.DriverParameterView_TargetUpdated);
            this.SetBinding(FrameworkElement.DataContextProperty, b);

            InitializeComponent();

            // Removing before adding keeps exactly one subscription from this instance, even if
            // the lines run more than once.
            gd.PreviewKeyDown -= new KeyEventHandler(Gd_PreviewKeyDown);
            gd.PreviewKeyDown += new KeyEventHandler(Gd_PreviewKeyDown);
            servos.ParamExcuted -= OnServosParamExcuted;
            servos.ParamExcuted += OnServosParamExcuted;

            // These controls bind to the view model itself rather than to the inherited
            // DataContext, which is viewModel.DataContext.
            freshBtn.DataContext = viewModel;
            ImportBtn.DataContext = viewModel;
            exportBtn.DataContext = viewModel ;
            factroyResetBtn.DataContext = viewModel;
            servoTypes.DataContext = viewModel;
        }

        /// <summary>
        /// BeginInvoke queues DoBinding on this control's dispatcher, so the columns are rebuilt on
        /// the UI thread whatever thread raised SourceChanged, and the raiser does not wait.
        /// </summary>
        private void ViewModel_SourceChanged()
        {
            this.Dispatcher.BeginInvoke(new Action(() => {
                this.DoBinding();
            }));
        }

      

        /// <summary>
        /// Passes the parameter entry under the current cell to the view model. Any exception is
        /// swallowed, which leaves SelectedItem as it was.
        /// </summary>
        private void Gd_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            try
            {
                ItemEntity currentItem = gd.CurrentCell.Item as ItemEntity;
                // Axis column headers are axis names, so a cell in column "X" selects
                // DPInfos["X"]. The number, name, range and effect columns have resource-string
                // headers that are not DPInfos keys, so they clear the selection.
                if (currentItem.DPInfos.ContainsKey(gd.CurrentColumn.Header.ToString()))
                {
                    viewModel.SelectedItem =currentItem.DPInfos[ gd.CurrentColumn.Header.ToString()];
                   
                }
                else
                {
                    viewModel.SelectedItem = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Other bound properties raising TargetUpdated are ignored; only a DataContext transfer
        /// rebuilds the columns.
        /// </summary>
        private void DriverParameterView_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            if (e.Property.Name != "DataContext")
            {
                return;
            }
            this.DoBinding();
        }

        /// <summary>
        /// Enter opens the selected row for editing instead of leaving the grid's default handling
        /// to act on it.
        /// </summary>
        private void Gd_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return || e.Key == Key.Return)
                {
                    if (gd.SelectedValue == null) return;
                    DataGridRow row = gd.ItemContainerGenerator.ContainerFromItem(gd.SelectedValue) as DataGridRow;
                    if (row == null) return;
                    // A row that is already editing returns with Handled still false, so the
                    // DataGrid processes Enter itself.
                    if (row.IsEditing) return;

                    gd.BeginEdit();
                    // Marking the key handled stops the DataGrid's own Enter handling, which would
                    // otherwise move to the next row.
                    e.Handled = true;

                }
            }
            catch { }


        }
        
        /// <summary>
        /// Does nothing unless the view model set Tag. This lets the view react only to parameter
        /// operations flagged through the view model.
        /// </summary>
        private void OnServosParamExcuted(ServoManager servos,string axisName, BackUpAction action)
        {
            if (viewModel.Tag)
            {
                // A blank or whitespace axis name means the operation covers the whole manager, so
                // the dialog gets all servos.
                if (string.IsNullOrWhiteSpace(axisName))
                {
                    ServoParamProgress progress = new ServoParamProgress(servos, action);
                    progress.ShowDialog();
                }
                else
                {
                    // Otherwise the dialog follows only the one servo looked up by name.
                    ServoParamProgress progress = new ServoParamProgress(servos[axisName], action);
                    progress.ShowDialog();
                }
                // Runs only after the modal dialog closes. Clearing Tag means a later ParamExcuted
                // shows nothing until Tag is set again.
                viewModel.Tag = false;
            }
        }

        /// <summary>
        /// Rebuilds the grid in this order: number, name, one column per axis, range, then effect
        /// time. Any exception is logged, and the grid may then hold only the columns added so far.
        /// </summary>
        private void DoBinding()
        {

            try
            {
                this.gd.Columns.Clear();
                var dic = this.viewModel.Source;
                // With no rows or no bus axes the grid keeps no columns, and ItemsSource is left
                // unchanged.
                if (dic.Count <= 0) { return; }
                if (viewModel.BusAxes.Count <= 0) { return; }
                // Picks the axis whose entry feeds the shared columns. For example, with BusAxes
                // X, Y, Z and a first row holding only Y and Z, index becomes 1, so the number,
                // name, range and effect columns read DPInfos[Y]. If no axis matches, index stays
                // 0.
                int index = 0;
                foreach (var item in viewModel.Source)
                {
                    for (int i = 0; i < viewModel.BusAxes.Count; i++)
                    {
                        if (item.Value.DPInfos.ContainsKey(viewModel.BusAxes[i].Value))
                        {
                            index = i;
                            break;
                        }
                    }
                    // Only the first entry of Source is examined.
                    break;
                }
                DataGridTextColumn IDColumn = new DataGridTextColumn();
                IDColumn.IsReadOnly = true;
                IDColumn.Header = ResourceService.GetString("NcTune.BusAdjust.ParameterNumber");
                IDColumn.MinWidth = 50;

                // The indexer path is written as text, for example "DPInfos[Y].IDStr", so the key
                // must match the DPInfos key exactly.
                IDColumn.Binding = new System.Windows.Data.Binding(string.Format("DPInfos[{0}].IDStr", viewModel.BusAxes[index].Value));
                this.gd.Columns.Add(IDColumn);

                DataGridTextColumn NameColumn = new DataGridTextColumn();
                NameColumn.Header = ResourceService.GetString("NcTune.BusAdjust.ParameterName");
                NameColumn.IsReadOnly = true;
                NameColumn.MinWidth = 50;

                NameColumn.Binding = new System.Windows.Data.Binding(string.Format("DPInfos[{0}].Name", viewModel.BusAxes[index].Value));
                ((Binding)NameColumn.Binding).UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.gd.Columns.Add(NameColumn);
                
                // Adds one template column per bus axis, in BusAxes order.
                foreach (var item in viewModel.BusAxes)
                {
                    // An axis is skipped when no row holds an entry for it.
                    if (viewModel.Source.Where(p => p.Value.DPInfos.ContainsKey(item.Value)).Count() > 0)
                    {
                        DataGridTemplateColumn TCColumn = new DataGridTemplateColumn();
                        // The header doubles as the lookup key used by Gd_SelectedCellsChanged.
                        TCColumn.Header = item.Value;
                        TCColumn.MinWidth = 70;
                        TCColumn.CellTemplate = CreateDataTemplate(string.Format("DPInfos[{0}]", item.Value),item.Value,true);
                        TCColumn.CellEditingTemplate = CreateEditDataTemplate(string.Format("DPInfos[{0}]", item.Value));
                        this.gd.Columns.Add(TCColumn);
                    }
                    
                    
                }
                DataGridTextColumn RangeColumn = new DataGridTextColumn();
                RangeColumn.Header = ResourceService.GetString("NcTune.BusAdjust.RangOfValue");
                RangeColumn.IsReadOnly = true;
                RangeColumn.MinWidth = 50;

                RangeColumn.Binding = new System.Windows.Data.Binding(string.Format("DPInfos[{0}].Range", viewModel.BusAxes[index].Value));
                ((Binding)RangeColumn.Binding).UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.gd.Columns.Add(RangeColumn);

                DataGridTextColumn EffectColumn = new DataGridTextColumn();
                EffectColumn.Header = ResourceService.GetString("NcTune.BusAdjust.TakeEffectTime");
                EffectColumn.IsReadOnly = true;
                EffectColumn.MinWidth = 50;


                EffectColumn.Binding = new System.Windows.Data.Binding(string.Format("DPInfos[{0}].EffectStr", viewModel.BusAxes[index].Value));
                ((Binding)EffectColumn.Binding).UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                this.gd.Columns.Add(EffectColumn);

                // The rows are a new list copied from the dictionary values, so later changes to
                // Source appear only after the next rebuild.
                this.gd.ItemsSource = dic.Values.ToList();
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message);
            }

        }
        /// <summary>
        /// Builds the read-only cell template as XAML text and parses it. It returns null if
        /// parsing fails, which leaves that column with no cell template.
        /// </summary>
        public DataTemplate CreateDataTemplate(string bindingstr, string axesName,bool isCanClear)
        {
            DataTemplate ret = null;
            try
            {
                XNamespace av = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                XNamespace expr = "http://schemas.microsoft.com/expression/2010/interactivity";
                XNamespace sys = "http://schemas.microsoft.com/winfx/2006/xaml";

                // A hidden TextBlock holds the entry's IsModify value as text, so the trigger
                // below can test it by name.
                XElement canvas = new XElement(av + "Canvas",
                    new XElement(av + "TextBlock", new XAttribute("Name", "modify"),
                    new XAttribute("Text", "{Binding " + bindingstr + ".IsModify}"),
                    new XAttribute("Visibility", "Collapsed")));
                // Style is set to null so the cell does not take an implicit TextBlock style.
                XElement content = new XElement(av + "TextBlock",
                    new XAttribute("Name", "value"),
                    new XAttribute("Style", "{x:Null}"),
                     new XAttribute("Width", "Auto"),
                    new XAttribute("Text", "{Binding " + bindingstr + ".ValStr}"),
                    new XAttribute("HorizontalAlignment", "Stretch"),
                    new XAttribute("VerticalAlignment", "Center"));


                canvas.Add(content);

                XElement triggers = new XElement(av + "DataTemplate.Triggers");

                // A true IsModify shows as the text "True", so modified parameters are drawn bold.
                XElement trigger = new XElement(av + "Trigger",
                    new XAttribute("Property", "Text"),
                    new XAttribute("Value", "True"),
                    new XAttribute("SourceName", "modify"));

                XElement setter = new XElement(av + "Setter",
                    new XAttribute("Property", "FontWeight"),
                    new XAttribute("Value", "Bold"),
                    new XAttribute("TargetName", "value"));
                trigger.Add(setter);
                triggers.Add(trigger);

                // The root declares the default and x namespaces so the reader can resolve
                // {x:Null} and the element names.
                XElement cellTemplate = new XElement(av + "DataTemplate"
                    , new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                    , new XAttribute(XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml"));

                cellTemplate.Add(canvas);
                cellTemplate.Add(triggers);
                ret = XamlReader.Load(cellTemplate.CreateReader()) as System.Windows.DataTemplate;

            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// Builds the editing template: a text box with validation and a popup showing the first
        /// validation error. It returns null if parsing fails.
        /// </summary>
        public DataTemplate CreateEditDataTemplate(string bindingstr)
        {
            DataTemplate ret = null;
            try
            {
                XNamespace av = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                // ctrl resolves the validation rule type and cb resolves the popup type, each from
                // its own assembly.
                XNamespace ctrl = "clr-namespace:NcTune;assembly=NcTune.BusAdjust";
    
                XNamespace sys = "http://schemas.microsoft.com/winfx/2006/xaml";
                XNamespace expr = "http://schemas.microsoft.com/expression/2010/interactivity";
                XNamespace cb = "clr-namespace:NcTune;assembly=NcTune.Base";
                XNamespace cc = "clr-namespace:Microsoft.Expression.Interactivity.Core;assembly=Microsoft.Expression.Interactions";


                XElement resources = new XElement(av + "DataTemplate.Resources");
                XElement resourceDic = new XElement(av + "ResourceDictionary"
                   , new XAttribute(XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml"));

                // Declared in the template's own resources so the label's StaticResource lookup
                // resolves inside the parsed template.
                XElement tmp = new XElement(av + "ControlTemplate",
                    new XAttribute(sys+"Key", "PopUPControlTemplate"),
                    new XAttribute("TargetType", "{x:Type Label}"));
                XElement border = new XElement(av + "Border",
                    new XAttribute("BorderBrush", "Red"),
                    new XAttribute("BorderThickness", "0"),
                    new XAttribute("CornerRadius", "4"),
                    new XAttribute("Margin", "0,3,0,0"));
                XElement broB = new XElement(av + "Border.Background");
                XElement solidC = new XElement(av + "SolidColorBrush",
                    new XAttribute("Color", "Red"));
                XElement conP = new XElement(av + "ContentPresenter",
                    new XAttribute("HorizontalAlignment", "Left"),
                    new XAttribute("VerticalAlignment", "Center"),
                    new XAttribute("Margin", "5,0"));

                border.Add(conP);
                broB.Add(solidC);
                border.Add(broB);
                tmp.Add(border);
                resourceDic.Add(tmp);
                resources.Add(resourceDic);

                XElement stackPanel = new XElement(av + "StackPanel");

                XElement textbox = new XElement(av + "TextBox",
                    new XAttribute("VerticalContentAlignment", "Center"),
                    new XAttribute("Height", "21"),
                    new XAttribute("Padding", "0"),
                    new XAttribute("Style", "{x:Null}"),
                    new XAttribute("Name", "value"),
                    new XAttribute("TextAlignment", "Left"));
            
                XElement txt = new XElement(av + "TextBox.Text");
                // The value is pushed on LostFocus, and the validation rule runs then. Under
                // standard WPF binding rules, a value that fails the rule is not written to the
                // source.
                XElement ccc = new XElement(av + "Binding",
                    new XAttribute("Path", bindingstr + ".ValStr"),
                    new XAttribute("UpdateSourceTrigger", "LostFocus"));

                XElement validaterules = new XElement(av + "Binding.ValidationRules");
                XElement driverParameterValidationRule = new XElement(ctrl  + "DriverParameterValidationRule_AllAxis");
                // Anchored to the text box named "value", below it and shifted 15 units to the
                // right.
                XElement commonPopup = new XElement(cb + "CommonPopup",
                    new XAttribute("PlacementTarget", "{Binding ElementName=value}"),
                    new XAttribute("Placement", "Bottom"),
                    new XAttribute("Name", "tt"),
                    new XAttribute("HorizontalOffset", "15"),
                    new XAttribute("AllowsTransparency", "True"));
                // Shows the first validation error of the containing DataGridRow inside the red
                // rounded template.
                XElement label = new XElement(av + "Label",
                    new XAttribute("Content", "{Binding  RelativeSource={RelativeSource AncestorType={x:Type DataGridRow}},\r\n                                                       Path = (Validation.Errors)[0].ErrorContent}"),
                    new XAttribute("Foreground", "White"),
                    new XAttribute("Template", "{StaticResource PopUPControlTemplate}"));
                commonPopup.Add(label);
                validaterules.Add(driverParameterValidationRule);
                ccc.Add(validaterules);
                txt.Add(ccc);
                textbox.Add(txt);

                stackPanel.Add(textbox);
                stackPanel.Add(commonPopup);

                XElement triggers = new XElement(av + "DataTemplate.Triggers");
                // The popup opens only while the text box is visible and also has a validation
                // error.
                XElement trigger = new XElement(av + "MultiTrigger");
                XElement triggers2 = new XElement(av + "MultiTrigger.Conditions");
                trigger.Add(triggers2);
                XElement condit= new XElement(av + "Condition",
                    new XAttribute("Property", "IsVisible"),
                    new XAttribute("Value", "True"),
                    new XAttribute("SourceName", "value"));
                XElement condit2 = new XElement(av + "Condition",
                     new XAttribute("Property", "Validation.HasError"),
                     new XAttribute("Value", "True"),
                    new XAttribute("SourceName", "value"));
                triggers2.Add(condit);
                triggers2.Add(condit2);
                XElement velemetn = new XElement(av + "Setter",
                    new XAttribute("Property", "IsOpen"),
                    new XAttribute("Value", "True"),
                    new XAttribute("TargetName", "tt"));

                trigger.Add(velemetn);
                triggers.Add(trigger);

                XElement cellEditTemplate = new XElement(av + "DataTemplate"
                    , new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                    , new XAttribute(XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml"));

                cellEditTemplate.Add(resources);
                cellEditTemplate.Add(stackPanel);
                cellEditTemplate.Add(triggers);
                // Returns null, with a logged warning, if the generated markup fails to load.
                ret = XamlReader.Load(cellEditTemplate.CreateReader()) as System.Windows.DataTemplate;

            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message);
            }
            return ret;
        }
    }


    /// <summary>
    /// SharpDevelop pad hosting the drive parameter view
    /// </summary>
    public class DriverParameterPad : AbstractPadContent
    {
        /// <summary>
        /// Created on the first read of Control and then reused.
        /// </summary>
        private NcTune.BusAdjust.DriverParameterView view;

        /// <summary>
        /// Looks up the servo manager and channels at first access, not at pad construction.
        /// </summary>
        public override object Control
        {
            get
            {
                if (view == null)
                {
                    // The cast gives null if the global Servos object is not a ServoManager.
                    var servos = Bravevia.Phoenix.Framework.Phoenix.G.Servos as ServoManager;
                    var channels = ChannelManager.Channels;
                    // Without channels the pad shows nothing, and because view stays null, the
                    // next read tries again.
                    if(channels == null)
                    {
                        Log.Warning("#Channels为null");
                        return null;
                    }
                    view = new NcTune.BusAdjust.DriverParameterView(servos,channels);
                }

                return view;
            }
        }
    }
}
