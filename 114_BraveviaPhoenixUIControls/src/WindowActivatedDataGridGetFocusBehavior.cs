/*
 * ListView behavior that, each time its window is activated, focuses the list and puts focus on
 * the selected row. An out-of-range selection is reset to the first item before scrolling to it.
 * The window hook is made on Loaded only if the list is visible, and removed on Unloaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Bravevia.Phoenix.UI.Controls
{
  public class WindowActivatedDataGridGetFocusBehavior : Behavior<ListView>
  {
    private System.Windows.Window parentWindow;

    protected override void OnAttached()
    {
      this.AssociatedObject.Loaded += new RoutedEventHandler(this.AssociatedObject_Loaded);
      this.AssociatedObject.Unloaded += new RoutedEventHandler(this.AssociatedObject_Unloaded);
    }

    protected override void OnDetaching()
    {
      this.AssociatedObject.Loaded -= new RoutedEventHandler(this.AssociatedObject_Loaded);
      this.AssociatedObject.Unloaded -= new RoutedEventHandler(this.AssociatedObject_Unloaded);
    }

    private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
    {
      if (!this.AssociatedObject.IsVisible)
        return;
      this.parentWindow = Window.GetWindow(sender as DependencyObject);
      if (this.parentWindow == null)
        return;
      // Subscribes each time a visible load finds a window. Unloaded removes the subscription and
      // clears the window.
      this.parentWindow.Activated += new EventHandler(this.Window_Activated);
    }

    private void AssociatedObject_Unloaded(object sender, RoutedEventArgs e)
    {
      if (this.parentWindow == null)
        return;
      this.parentWindow.Activated -= new EventHandler(this.Window_Activated);
      this.parentWindow = (System.Windows.Window) null;
    }

    private void Window_Activated(object sender, EventArgs e)
    {
      this.AssociatedObject.Focus();
      if (this.AssociatedObject.Items.Count <= 0)
        return;
      // A selection of -1 (none) or past the end is reset to 0, so an empty list only takes focus.
      if (this.AssociatedObject.SelectedIndex >= this.AssociatedObject.Items.Count || this.AssociatedObject.SelectedIndex < 0)
        this.AssociatedObject.SelectedIndex = 0;
      this.AssociatedObject.ScrollIntoView((object) this.AssociatedObject.SelectedIndex);
      // ContainerFromIndex returns null while the row's container is not generated. In that case
      // only the list itself keeps focus.
      Control container = this.AssociatedObject.ItemContainerGenerator.ContainerFromIndex(this.AssociatedObject.SelectedIndex) as Control;
      if (container == null)
        return;
      container.Focus();
    }
  }
}
