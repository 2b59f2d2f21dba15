using System.Windows.Controls;

namespace Machine
{
    /// <summary>The older machine-parts view (MachineComponentsView); its data is MachineComponentsViewModel.</summary>
    public partial class MacnineComponents : UserControl
    {
        public MacnineComponents()
        {
            InitializeComponent();
            DataContext = MachineComponentsViewModel.Instance;
        }
    }
}
