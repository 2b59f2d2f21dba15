/*
 * Lets the user drag a window by pressing the left mouse button on any element that carries this
 * behavior; OnAttached hooks MouseLeftButtonDown and OnDetaching unhooks the same handler.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Bravevia.Phoenix.UI.Interactions.Behaviors
{
    /// <summary>
    ///     拖动窗口行为
    /// </summary>
    public class DragMoveBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.AssociatedObject.MouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
        }

        protected override void OnDetaching()
        {
            base.AssociatedObject.MouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;
        }

        public void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var window = Window.GetWindow(sender as DependencyObject);
            // Window.GetWindow returns null for an element outside any window, so the press is
            // then ignored.
            if (window != null) window.DragMove();
        }
    }
}
