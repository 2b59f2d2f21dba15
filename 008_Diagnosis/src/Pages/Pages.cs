using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Diagnosis.Model;
using Diagnosis.ViewModel;
using Microsoft.Win32;

namespace Diagnosis
{
    /// <summary>Axis parameters of all axes, refreshed by the shared timer while shown.</summary>
    public partial class MotionControlPage : CustomControl
    {
        private MotionControlViewModel viewModel;

        public MotionControlPage()
        {
            InitializeComponent();
        }

        public override void Enter()
        {
            DataContext = viewModel = new MotionControlViewModel();
        }

        public override void Show() { viewModel?.AddTimerTick(); }

        public override void UnShow() { viewModel?.DeleteTimerTick(); }
    }

    /// <summary>Elapsed times of the PLC levels and the queues.</summary>
    public partial class PlcStateMonitor : CustomControl
    {
        private readonly PlcStateViewModel viewModel = new PlcStateViewModel();

        public PlcStateMonitor()
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        public override void Enter() { viewModel.Initialize(); }

        public override void Show() { viewModel.AttachTimer(); }

        public override void UnShow() { viewModel.DetachTimer(); }
    }

    /// <summary>PLC variables and globals, filtered by access, value type and level.</summary>
    public partial class PlcDataMonitor : CustomControl
    {
        private readonly PlcDataViewModel viewModel = new PlcDataViewModel();

        public PlcDataMonitor()
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        public override void Enter()
        {
            viewModel.LoadData();
            CollectionViewSource.GetDefaultView(viewModel.PlcDatas).Filter = o =>
            {
                var info = (PlcInfo)o;
                return viewModel.AccessCriteria.Match(info) && viewModel.AtomicCriteria.Match((object)info.Value) && viewModel.NetworkCriteria.Match(info);
            };
        }

        public override void Show() { viewModel.AttachTimer(); }

        public override void UnShow() { viewModel.DetachTimer(); }

        private void Filter_Click(object sender, RoutedEventArgs e)
        {
            CollectionViewSource.GetDefaultView(viewModel.PlcDatas).Refresh();
        }
    }

    /// <summary>The cached G accessors by kind.</summary>
    public partial class PropertiesTypePage : CustomControl
    {
        private readonly PropertiesTypeViewModel viewModel = new PropertiesTypeViewModel();

        public PropertiesTypePage()
        {
            InitializeComponent();
            kinds.ItemsSource = Enum.GetValues(typeof(PropertyType));
            DataContext = viewModel;
            CollectionViewSource.GetDefaultView(viewModel.PropertiesDatas).Filter = o => viewModel.PropertyDataCriteria.Match((PropertyData)o);
        }

        public override void Show()
        {
            viewModel.Initialization();
            viewModel.AddTimerTick();
        }

        public override void UnShow() { viewModel.DeleteTimerTick(); }

        private void Filter_Click(object sender, RoutedEventArgs e)
        {
            CollectionViewSource.GetDefaultView(viewModel.PropertiesDatas).Refresh();
        }

        private void Kinds_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CollectionViewSource.GetDefaultView(viewModel.PropertiesDatas).Refresh();
        }
    }

    /// <summary>Pulse FIFO data of a diagnosis file as marker graphs, clipped at a maximum when chosen.</summary>
    public partial class PulseMonitorView : CustomControl
    {
        private readonly PulseMonitorViewModel viewModel = new PulseMonitorViewModel();

        public PulseMonitorView()
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        private void FiFoFile_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { InitialDirectory = XDiagnosis.DiagnosisDirPath, Filter = "*.dm|*.dm|*.*|*.*" };
            if (dialog.ShowDialog() == true)
            {
                viewModel.ParseFifoData(dialog.FileName);
            }
        }
    }
}
