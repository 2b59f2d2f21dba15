// Test-only stand-in for the few WPF types that the tested UI.Controls paths reach (Mono has no WPF): built as
// PresentationCore and as PresentationFramework into the test output only.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

#if CORE
namespace System.Windows
{
    /// <summary>The process's own clipboard (file drop list only).</summary>
    public static class Clipboard
    {
        private static Collections.Specialized.StringCollection files = new Collections.Specialized.StringCollection();

        public static void Clear() { files = new Collections.Specialized.StringCollection(); }
        public static void SetFileDropList(Collections.Specialized.StringCollection list) { files = list; }
        public static Collections.Specialized.StringCollection GetFileDropList() => files;
    }
}
#else
namespace System.Windows
{
    /// <summary>The program as seen from the calling thread: its Dispatcher is that thread's (made on first use).</summary>
    public class Application : Threading.DispatcherObject
    {
        private Application()
        {
            _ = Threading.Dispatcher.CurrentDispatcher;
        }

        public static Application Current => new Application();
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
    }

    public static class CollectionViewSource
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, ListView> views = new System.Runtime.CompilerServices.ConditionalWeakTable<object, ListView>();

        public static System.ComponentModel.ICollectionView GetDefaultView(object source) => views.GetValue(source, s => new ListView((Collections.IList)s));

        /// <summary>A filtered view over a list with a current position.</summary>
        private sealed class ListView : System.ComponentModel.ICollectionView
        {
            private readonly Collections.IList list;
            private int position = -1;

            public ListView(Collections.IList list) { this.list = list; }

            private Collections.Generic.List<object> Visible()
            {
                var items = new Collections.Generic.List<object>();
                foreach (var item in list) { if (Filter == null || Filter(item)) items.Add(item); }
                return items;
            }

            public Predicate<object> Filter { get; set; }
            public bool CanFilter => true;
            public bool CanSort => false;
            public bool CanGroup => false;
            public Globalization.CultureInfo Culture { get; set; }
            public Collections.IEnumerable SourceCollection => list;
            public System.ComponentModel.SortDescriptionCollection SortDescriptions { get; } = new System.ComponentModel.SortDescriptionCollection();
            public Collections.ObjectModel.ObservableCollection<System.ComponentModel.GroupDescription> GroupDescriptions => null;
            public Collections.ObjectModel.ReadOnlyObservableCollection<object> Groups => null;
            public bool IsEmpty => Visible().Count == 0;
            public object CurrentItem => position >= 0 && position < Visible().Count ? Visible()[position] : null;
            public int CurrentPosition => position;
            public bool IsCurrentAfterLast => position >= Visible().Count;
            public bool IsCurrentBeforeFirst => position < 0;
            public event EventHandler CurrentChanged;
            public event System.ComponentModel.CurrentChangingEventHandler CurrentChanging;
            public event Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;
            public bool Contains(object item) => Visible().Contains(item);
            public IDisposable DeferRefresh() => null;
            public bool MoveCurrentTo(object item) { position = Visible().IndexOf(item); return position >= 0; }
            public bool MoveCurrentToFirst() => MoveCurrentToPosition(0);
            public bool MoveCurrentToLast() => MoveCurrentToPosition(Visible().Count - 1);
            public bool MoveCurrentToNext() => MoveCurrentToPosition(position + 1);
            public bool MoveCurrentToPrevious() => MoveCurrentToPosition(position - 1);
            public bool MoveCurrentToPosition(int p) { position = p; return p >= 0 && p < Visible().Count; }
            public void Refresh() { }
            public Collections.IEnumerator GetEnumerator() => Visible().GetEnumerator();
        }
    }
}
#endif
