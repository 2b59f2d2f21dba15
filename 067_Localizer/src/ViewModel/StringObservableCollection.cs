/*
 * Exposes the collection's protected PropertyChanged notifications, such as count and indexer
 * changes, publicly as ItemChanged so row owners can observe edits.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Localizer.ViewModel
{
    public class StringObservableCollection : ObservableCollection<string>
    {
        public event PropertyChangedEventHandler ItemChanged
        {
            add
            {
                base.PropertyChanged += value;
            }
            remove
            {
                base.PropertyChanged -= value;
            }
        }
    }
}
