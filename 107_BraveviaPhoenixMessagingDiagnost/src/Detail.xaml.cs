/*
 * A window that lists the individual timing rows belonging to one address group. The grid is bound
 * once to an observable collection, and each activation refills that collection from TotalList
 * filtered by TimeCostGroup.Address, so both properties must be set before the window is first
 * activated.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Bravevia.Phoenix.Messaging.Diagnostics
{
    /// <summary>
    /// Detail.xaml 的交互逻辑
    /// </summary>
    public partial class Detail : Window
    {
        internal TimeCostGroupDto TimeCostGroup { set; get; }
        internal IList<TimeCostDto> TotalList { set; get; }
        readonly IList<TimeCostDto> timeCostInfo = new ObservableCollection<TimeCostDto>();
        internal Detail()
        {
            InitializeComponent();
            var binding = new Binding
            {
                Source = CollectionViewSource.GetDefaultView(timeCostInfo),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(dGrid1, DataGrid.ItemsSourceProperty, binding);
        }

        /// <summary>
        /// Clears before adding so repeated activations do not duplicate rows; the observable
        /// collection raises change notifications, so the bound grid updates without rebinding.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e)
        {
            var list = TotalList.Where(x => x.Address == TimeCostGroup.Address).ToList();
            timeCostInfo.Clear();
            foreach (var item in list)
            {
                this.timeCostInfo.Add(item);
            }
        }
    }
}
