/*
 * Hosts a page's content in a custom-chromed window that registers itself in
 * PageManager.WindowList under its id and unregisters when closed. Loaded picks which caption
 * buttons show from ResizeMode and WindowState, the caption buttons then change state and swap the
 * maximize and restore buttons, and a left press anywhere drags the window. Closing the window
 * whose id is "Diagnosis.MainPage" clears both page lists and fires TimerClose instead of removing
 * one entry.
 */
namespace Diagnosis
{
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Media;
  using System.Windows.Media.Animation;

  /// <summary>
  /// Interaction logic for BaseWindow.xaml
  /// </summary>
  public partial class BaseWindow : Window
  {
    /// <summary>
    /// Key under which the window is registered; a blank id makes the closed handler do nothing.
    /// </summary>
    private string id;

    public BaseWindow(string id, ContentControl content, string title = "HeathSystem", ImageSource imageSource = null)
    {
      this.id = id;
      this.InitializeComponent();
      this.WindowContent.Content = content;
      // A blank title keeps the caption set in XAML, and a null image keeps the XAML icon.
      if (!string.IsNullOrWhiteSpace(title)) { this.WindowTitle.Content = title; }
      if (imageSource != null) { this.WindowIco.Source = imageSource; }
      PageManager.WindowList.Add(this.id, this);
      this.Loaded += this.MainWindow_Loaded;
      this.MouseLeftButtonDown += this.MainWindowEx_MouseLeftButtonDown;
      this.Closed += this.BaseWindow_Closed;
    }

    private void BaseWindow_Closed(object sender, EventArgs e)
    {
      if (string.IsNullOrWhiteSpace(this.id)) { return; }
      // The main page's window ends the session: every registered window and page is dropped and
      // TimerClose is raised with null arguments.
      if (this.id == "Diagnosis.MainPage")
      {
        PageManager.WindowList.Clear();
        PageManager.PageList.Clear();
        PageManager.TimerClose?.Invoke(null, null);
      }
      else { PageManager.WindowList.Remove(this.id); }
    }

    private void MainWindow_Loaded(object sender, EventArgs e)
    {
      // Only the buttons named in each case change; CanMinimize shows minimize and leaves the
      // other two as the XAML set them.
      switch (this.ResizeMode)
      {
        case ResizeMode.NoResize:
          this.btnNormal.Visibility = Visibility.Collapsed;
          this.btnMax.Visibility = Visibility.Collapsed;
          this.btnMin.Visibility = Visibility.Collapsed;
          break;
        case ResizeMode.CanMinimize:
          this.btnMin.Visibility = Visibility.Visible;
          break;
        case ResizeMode.CanResize:
        case ResizeMode.CanResizeWithGrip:
          {
            this.btnMin.Visibility = Visibility.Visible;
            // Any other window state leaves both the restore and maximize buttons unchanged.
            if (this.WindowState == WindowState.Normal)
            {
              this.btnNormal.Visibility = Visibility.Collapsed;
              this.btnMax.Visibility = Visibility.Visible;
            }
            else if (this.WindowState == WindowState.Maximized)
            {
              this.btnNormal.Visibility = Visibility.Visible;
              this.btnMax.Visibility = Visibility.Collapsed;
            }
          }
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Works as a toggle, like btnNormal_Click: Normal becomes Maximized and shows restore,
    /// Maximized becomes Normal and shows maximize, and Minimized does nothing.
    /// </summary>
    private void btnMax_Click(object sender, RoutedEventArgs e)
    {
      switch (this.WindowState)
      {
        case WindowState.Normal:
          this.WindowState = WindowState.Maximized;
          this.btnNormal.Visibility = Visibility.Visible;
          this.btnMax.Visibility = Visibility.Collapsed;
          break;
        case WindowState.Maximized:
          this.WindowState = WindowState.Normal;
          this.btnNormal.Visibility = Visibility.Collapsed;
          this.btnMax.Visibility = Visibility.Visible;
          break;
      }
    }

    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
      this.Close();
    }

    private void btnMin_Click(object sender, RoutedEventArgs e)
    {
      this.WindowState = WindowState.Minimized;
    }

    private void btnNormal_Click(object sender, RoutedEventArgs e)
    {
      switch (this.WindowState)
      {
        case WindowState.Normal:
          this.WindowState = WindowState.Maximized;
          this.btnNormal.Visibility = Visibility.Visible;
          this.btnMax.Visibility = Visibility.Collapsed;
          break;
        case WindowState.Maximized:
          this.WindowState = WindowState.Normal;
          this.btnNormal.Visibility = Visibility.Collapsed;
          this.btnMax.Visibility = Visibility.Visible;
          break;
        default:
          break;
      }
    }

    private void MainWindowEx_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // DragMove needs the left button to be down, which this handler's event guarantees.
      this.DragMove();
    }
  }
}
