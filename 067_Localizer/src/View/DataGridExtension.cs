/*
 * Attached Columns property that lets a collection of columns be bound onto a DataGrid. On each
 * change the grid's columns are replaced by the new collection's items, and later additions and
 * removals in that collection are mirrored onto the grid. Setting it on anything other than a
 * DataGrid, or to a value that is not an ObservableCollection of DataGridColumn, changes nothing.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Localizer.View
{
    public static class DataGridExtension
    {
        // Using a DependencyProperty as the backing store for Columns.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ColumnsProperty =
            DependencyProperty.RegisterAttached(
                "Columns", 
                typeof (ObservableCollection<DataGridColumn>),
                typeof (DataGridExtension),
                new UIPropertyMetadata(
                    new ObservableCollection<DataGridColumn>(),
                    OnDataGridColumnsPropertyChanged)
                );

        public static ObservableCollection<DataGridColumn> GetColumns(DependencyObject obj)
        {
            return obj.GetValue(ColumnsProperty) as ObservableCollection<DataGridColumn>;
        }

        public static void SetColumns(DependencyObject obj, ObservableCollection<DataGridColumn> value)
        {
            obj.SetValue(ColumnsProperty, value);
        }

        static void OnDataGridColumnsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = d as DataGrid;

            //DataGrid is null -> return
            if(dataGrid == null)return;

            var newValue = e.NewValue as ObservableCollection<DataGridColumn>;

            //ObservableCollection is null -> return
            if(newValue == null)return;

            // Existing grid columns are dropped before the items are copied in, so the grid then
            // shows exactly the collection's columns in their order.
            dataGrid.Columns.Clear();
            
            if(newValue.Count > 0)
            {
                foreach(var i in newValue)
                {
                    dataGrid.Columns.Add(i);
                }
            }

            // The handler keeps a reference to this grid and appends new items to the end of its
            // columns before removing old ones, so a Replace both adds the new column and drops
            // the old one.
            newValue.CollectionChanged += (sender, args) =>
                {
                    if(args.NewItems != null)
                    {
                        foreach(var i in args.NewItems)
                        {
                            dataGrid.Columns.Add((DataGridColumn) i);
                        }
                    }

                    if(args.OldItems != null)
                    {
                        foreach(var i in args.OldItems)
                        {
                            dataGrid.Columns.Remove((DataGridColumn) i);
                        }
                    }
                };
        }
    }
}
