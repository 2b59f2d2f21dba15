/*
 * Plots S speed, Z speed and follow error for the selected axis of a drill-tap run on one chart.
 * The constructor creates its own view model, binds this control's DataContext to that model's
 * DataContext property and subscribes to two of its events. When a run starts, the point sources
 * are emptied and the graphs removed. When data changes, a posted callback appends the selected
 * axis's series and adds three line graphs. A language change replays both handlers so that
 * legends pick up the new resource strings.
 */
namespace NcTune.DrillTap
{
    using GalaSoft.MvvmLight.Messaging;
    using ICSharpCode.SharpDevelop;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using Bravevia.Phoenix.Framework;
    using Bravevia.Phoenix.MotionControl;

    public partial class TappingDebugView : UserControl
    {
        /// <summary>
        /// Each redraw overwrites these with the graphs it adds, and graphErr ends up holding the S
        /// speed graph.
        /// </summary>
        private Microsoft.Research.DynamicDataDisplay.LineGraph graphErr = new Microsoft.Research.DynamicDataDisplay.LineGraph();
        private Microsoft.Research.DynamicDataDisplay.LineGraph graphVecZ = new Microsoft.Research.DynamicDataDisplay.LineGraph();
        private Microsoft.Research.DynamicDataDisplay.LineGraph graphVecA = new Microsoft.Research.DynamicDataDisplay.LineGraph();
        private Microsoft.Research.DynamicDataDisplay.DataSources.ObservableDataSource<Point> dataFollowErrs = new Microsoft.Research.DynamicDataDisplay.DataSources.ObservableDataSource<Point>();
        private Microsoft.Research.DynamicDataDisplay.DataSources.ObservableDataSource<Point> dataZVec = new Microsoft.Research.DynamicDataDisplay.DataSources.ObservableDataSource<Point>();
        private Microsoft.Research.DynamicDataDisplay.DataSources.ObservableDataSource<Point> dataSVec = new Microsoft.Research.DynamicDataDisplay.DataSources.ObservableDataSource<Point>();

        public TappingDebugView()
        {
            this.InitializeComponent();

            var vm = new DrillTapViewModel();
            var binding = new Binding()
            {
                Source = vm,
                Path = new PropertyPath("DataContext"),
            };
            this.SetBinding(FrameworkElement.DataContextProperty, binding);
            // The redraw callback reads the series and the axis selection through this field, not
            // through the bound DataContext.
            this.dataContext = vm.DataContext;

            vm.DrillTapDataChanged += OnDrillTapDataChanged;
            vm.DrillTapStarting += Vm_DrillTapStarting;
            // The handler clears first and then redraws, so the old-language legends are not left
            // stacked under the new ones.
            SD.ResourceService.LanguageChanged += (s, e) =>
               {
                   Vm_DrillTapStarting();
                   OnDrillTapDataChanged();
               };

            var rightAxis = new Microsoft.Research.DynamicDataDisplay.Charts.VerticalAxis()
            {
                Placement = Microsoft.Research.DynamicDataDisplay.Charts.AxisPlacement.Right,
                Name = "Right"
            };
            // The right axis relabels the same ticks divided by 50000, so a tick at 100000 reads
            // as 2.
            rightAxis.LabelProvider.SetCustomFormatter(info => (info.Tick / (double)50000).ToString());
            Microsoft.Research.DynamicDataDisplay.Plotter.SetIsDefaultElement(rightAxis, true);
            plotter.Children.Add(rightAxis);

            plotter.RightPanel.Children.Add(Resources["AxisTitle"] as UIElement);
            (this.plotter.VerticalAxis as Microsoft.Research.DynamicDataDisplay.Charts.VerticalAxis).LabelProvider.SetCustomFormatter((info) => info.Tick.ToString().PadRight(6));
        }

        private void Vm_DrillTapStarting()
        {
            this.dataZVec.Collection.Clear();
            this.dataSVec.Collection.Clear();
            this.dataFollowErrs.Collection.Clear();

            // This removes the line graphs added by earlier redraws and keeps the default
            // elements, including the right axis marked above.
            this.plotter.RemoveUserElements();
        }

        private void OnDrillTapDataChanged()
        {
            // The whole redraw runs inside the callback passed to PostMajor rather than directly
            // in the event handler.
            Runtime.Instance.Application.PostMajor((o) =>
            {
                // The guard reads the follow-error list of the s2zMap entry for the selected axis;
                // it ends the redraw early while that list is empty.
                if (!this.dataContext.s2zMap.Any(p => this.dataContext.channel.Axes[p.Value].Name == this.dataContext.CurrentAxisName && this.dataContext.FollowErrs[p.Value].Count > 0))
                {
                    return;
                }
                // In each map entry, the key indexes SVec and the value indexes Axes, ZVec and
                // FollowErrs.
                foreach (var item in this.dataContext.s2zMap)
                {
                    if (this.dataContext.channel.Axes[item.Value].Name != this.dataContext.CurrentAxisName)
                        continue;

                    // AppendMany adds to whatever the sources already hold, and only the start
                    // handler empties them.
                    this.dataZVec.AppendMany(this.dataContext.ZVec[item.Value]);
                    this.dataSVec.AppendMany(this.dataContext.SVec[item.Key]);
                    this.dataFollowErrs.AppendMany(this.dataContext.FollowErrs[item.Value]);

                    var prefix = this.dataContext.CurrentAxisName + "-";
                    var str = prefix + ICSharpCode.Core.ResourceService.GetString("NcTune.DrillTap.ChartSSpeed");
                    // Each legend is the axis name, a hyphen and a localized label; for axis Z it
                    // is "Z-" followed by the S speed text.
                    this.graphErr = plotter.AddLineGraph(dataSVec, Colors.Red, 1.5, str);
                    str = prefix + ICSharpCode.Core.ResourceService.GetString("NcTune.DrillTap.ChartZSpeed");
                    this.graphVecZ = plotter.AddLineGraph(dataZVec, Colors.Blue, 1.5, str);
                    str = prefix + ICSharpCode.Core.ResourceService.GetString("NcTune.DrillTap.ChartFollowErrors");
                    this.graphVecA = plotter.AddLineGraph(dataFollowErrs, Colors.Green, 1.5, str);
                    // Rescales the viewport so that the newly appended points fit in view.
                    this.plotter.Viewport.FitToView();
                    // Only the first entry that matches the selected axis is plotted.
                    break;
                }
            }, this);
        }
    }
}
