// Test-only stand-in for the few WPF types that the tested NcConfig code paths reach (Mono has no WPF): built as
// PresentationCore and as PresentationFramework into the test output only. A dialog the test does not expect fails it.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
#if CORE
    public class RoutedEventArgs : EventArgs
    {
        public object Source { get; set; }
        public object OriginalSource { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum Visibility { Visible, Hidden, Collapsed }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
        public bool IsEnabled { get; set; } = true;
        public bool Focus() => false;
        public event Input.MouseButtonEventHandler MouseRightButtonDown;
    }
#else
    public class FrameworkElement : UIElement
    {
        public object Parent { get; set; }
        public event RoutedEventHandler Loaded;
        public object DataContext { get; set; }
        public Controls.ContextMenu ContextMenu { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public enum MessageBoxButton { OK, OKCancel, YesNoCancel = 3, YesNo = 4 }

    public enum MessageBoxImage { None, Hand = 16, Question = 32, Exclamation = 48, Asterisk = 64, Error = 16, Warning = 48, Information = 64 }

    public enum MessageBoxResult { None, OK, Cancel, Yes = 6, No = 7 }

    public class Window : Controls.ContentControl { }

    /// <summary>The application: its dispatcher runs on a background thread of its own, made on first use.</summary>
    public class Application : Threading.DispatcherObject
    {
        private static readonly Lazy<Application> current = new Lazy<Application>(Start);

        public static Application Current => current.Value;

        private static Application Start()
        {
            Application app = null;
            var made = new System.Threading.ManualResetEvent(false);
            new System.Threading.Thread(() => { _ = Threading.Dispatcher.CurrentDispatcher; app = new Application(); made.Set(); Threading.Dispatcher.Run(); }) { IsBackground = true }.Start();
            made.WaitOne();
            return app;
        }
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string text) => throw new InvalidOperationException(text);
        public static MessageBoxResult Show(string text, string caption) => throw new InvalidOperationException(caption + ": " + text);
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button) => throw new InvalidOperationException(caption + ": " + text);
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon) => throw new InvalidOperationException(caption + ": " + text);
    }
#endif
}

#if CORE
namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs { }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public class RoutedCommand { }

    public sealed class ExecutedRoutedEventArgs : RoutedEventArgs { }

    public sealed class CanExecuteRoutedEventArgs : RoutedEventArgs
    {
        public bool CanExecute { get; set; }
    }
}

namespace System.Windows.Media
{
    public abstract class Brush { }

    public sealed class SolidColorBrush : Brush { }

    public static class Brushes
    {
        public static SolidColorBrush Green { get; } = new SolidColorBrush();
        public static SolidColorBrush OrangeRed { get; } = new SolidColorBrush();
    }
}
#else
namespace System.Windows.Controls
{
    using System.Collections.Generic;
    using System.Windows.Input;

    public class Control : FrameworkElement
    {
        public event MouseButtonEventHandler MouseDoubleClick;
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl { }

    public class ItemCollection : List<object>
    {
        public new int Add(object item)
        {
            base.Add(item);
            return Count - 1;
        }
    }

    public class ItemsControl : Control
    {
        public ItemCollection Items { get; } = new ItemCollection();
    }

    public class HeaderedItemsControl : ItemsControl
    {
        public object Header { get; set; }
    }

    public class TreeView : ItemsControl { }

    public class TreeViewItem : HeaderedItemsControl
    {
        public bool IsExpanded { get; set; }
        public bool IsSelected { get; set; }
        public event RoutedEventHandler Expanded;
    }

    public class MenuBase : ItemsControl { }

    public class ContextMenu : MenuBase { }

    public class MenuItem : HeaderedItemsControl
    {
        public event RoutedEventHandler Click;
    }

    public class Separator : Control { }
}
#endif

