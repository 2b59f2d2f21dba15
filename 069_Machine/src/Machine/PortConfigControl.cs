using System.Windows.Controls;
using System.Windows.Data;

namespace Machine
{
    /// <summary>
    /// The port table of a machine-component page: the component's PrivatePortMappings (logic port, controller
    /// port, description) from the DataContext (its BasicAddin view model).
    /// </summary>
    public class PortConfigControl : UserControl
    {
        public PortConfigControl()
        {
            var grid = new DataGrid { AutoGenerateColumns = false };
            grid.Columns.Add(new DataGridTextColumn { Header = "L", Binding = new Binding("LogicAddress"), IsReadOnly = true });
            grid.Columns.Add(new DataGridTextColumn { Header = "P", Binding = new Binding("PhysicalAddress") });
            grid.Columns.Add(new DataGridTextColumn { Header = "D", Binding = new Binding("Desc"), IsReadOnly = true });
            grid.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("PrivatePortMappings"));
            Content = grid;
        }
    }
}
