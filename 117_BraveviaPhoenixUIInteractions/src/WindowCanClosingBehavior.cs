/*
 * Lets a Lua script decide whether the window hosting an element may close. The Function property
 * resolves a script function by name. Attaching hooks the window's message loop so WndProc can
 * record why a close began, and subscribes to Closing and Closed. On Closing, the recorded reason
 * decides whether the script is called, its first result sets Cancel, and the reason is reset. On
 * Closed, the function is disposed.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Interop;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Interactions
{
  /// <summary>
  /// 当Window调用Close方法的时候调用
  /// 这个行为在WPF应用程序里等价于Closing事件
  /// 这样，就可以允许/阻止窗体关闭
  /// </summary>
  public class WindowCanClosingBehavior : Behavior<FrameworkElement>
  {
    #region Properties
    public static readonly DependencyProperty FunctionProperty =
      DependencyProperty.Register("Function", typeof(string), typeof(WindowCanClosingBehavior),
      new UIPropertyMetadata(string.Empty, FunctionPropertyChangedCallback));
    public string Function
    {
      get { return (string)GetValue(FunctionProperty); }
      set { SetValue(FunctionProperty, value); }
    }
    /// <summary>
    /// A blank name or a lookup that throws leaves function null, the latter with a warning, so
    /// later Closing calls pass null to CallFunction.
    /// </summary>
    static void FunctionPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (UIFrames.IsInDesignerMode) return;
      WindowCanClosingBehavior window = d as WindowCanClosingBehavior;
      if (e.NewValue == null || string.IsNullOrWhiteSpace(e.NewValue.ToString()))
      {
        window.function = null;
        return;
      }
      string name = e.NewValue.ToString();
      try
      {
        window.function = Scripts.GetLuaFunction(name);
      }
      catch
      {
        window.function = null;
        Log.Warning(string.Format(Properties.Resources.FunctionNotExist, name));
      }
    }
    #endregion

    #region Methods

    Window window;
    enum CloseReason
    {
      EndByMgrTask,
      SystemShutDown,
      User
    }
    bool isCloseByTaskManager;
    /// <summary>
    /// Starts as EndByMgrTask, the enum's zero value, and returns to it after each Closing, so a
    /// close with no recorded message, such as a Close call from code, is handled as EndByMgrTask.
    /// </summary>
    CloseReason closeReason;
    /// <summary>
    /// Only records the reason and never sets handled, so every message still reaches WPF.
    /// WM_SYSCOMMAND counts as a user close when its command, low four bits masked off, equals
    /// SC_CLOSE, e.g. 0xF061 &amp; 0xFFF0 = 0xF060.
    /// </summary>
    private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr iParam, ref bool handled)
    {
      switch (msg)
      {
        case 0x0011:  // "WM_QUERYENDSESSION"
        case 0x0016:  // "WM_ENDSESSION"
          closeReason = CloseReason.SystemShutDown;
          break;
        case 0x0112:
          {
            // SC_CLOSE = 0xF060; SC_MINIMIZE = 0xF020; SC_MAXIMIZE = 0xF030; SC_RESTORE = 0xF120; SC_KEYMENU = 0xF100;
            if ((((int)wParam) & 0xFFF0) == 0xF060) closeReason = CloseReason.User;
            break;
          }
      }
      return IntPtr.Zero;
    }

    object function;

    #region interface overrides

    protected override void OnAttached()
    {
      if (UIFrames.IsInDesignerMode) return;

      base.OnAttached();

      // This local shadows the window field, which stays unset when the element is itself a
      // Window.
      var window = AssociatedObject as Window;
      if (window != null)
      {
        window.Loaded += (sender, eventArgs) =>
        {
          HwndSource source = PresentationSource.FromDependencyObject(window) as HwndSource;
          if (source != null)
          {
            source.AddHook(WndProc);
          }
        };

        window.Closing += MainWindow_Closing;
        window.Closed += OnWindowClosed;
        return;
      }
      AssociatedObject.Loaded += AssociatedObject_Loaded;
      // For other elements, Closing is wired in AssociatedObject_Loaded and Closed at Loaded
      // priority; removing before adding keeps one subscription if this runs again.
      Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, new Action(() =>
      {
        window = Window.GetWindow(AssociatedObject);
        if (window != null)
        {
          window.Closed -= OnWindowClosed;
          window.Closed += OnWindowClosed;
        }
      }));
    }
    // 挂载AssociatedObject的Loaded事件用于给窗体设置Closing附加行为  
    private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
    {
      ((HwndSource)PresentationSource.FromDependencyObject(AssociatedObject)).AddHook(WndProc);
      // Hook Into Window's Closing Event  
      window = Window.GetWindow(AssociatedObject);
      if (window != null)
      {
        // Might as well be save about this...  
        window.Closing -= MainWindow_Closing;

        window.Closing += MainWindow_Closing;
      }
    }


    void OnWindowClosed(object sender, EventArgs e)
    {
      // Runs at Background priority; handlers are removed only through the window field.
      Dispatcher.BeginInvoke(new Action(() =>
        {
          if (function is NLua.LuaBase)
            (function as NLua.LuaBase).Dispose();

          if (window != null)
          {
            window.Closing -= MainWindow_Closing;
            window.Closed -= OnWindowClosed;
            window = null;
          }
        }), System.Windows.Threading.DispatcherPriority.Background);
    }
    // Hook Into Window's Closing Event  
    private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        object[] args = null;
        switch (closeReason)
        {
          case CloseReason.EndByMgrTask:
            // Under EndByMgrTask the script is not called again once it has let such a close go on;
            // a close it cancels clears the flag, so the next close asks it again.
            if (!isCloseByTaskManager)
            {
              isCloseByTaskManager = true;
              args = Scripts.Lua.CallFunction(function, new object[] { AssociatedObject });
            }
            break;
          case CloseReason.SystemShutDown:
            args = Scripts.Lua.CallFunction(function, new object[] { AssociatedObject });
            break;
          default:
            args = Scripts.Lua.CallFunction(function, new object[] { AssociatedObject });
            break;
        }

        // A skipped EndByMgrTask call or no script result lets the close proceed.
        if (args == null)
        {
          e.Cancel = false;
          return;
        }

        Boolean value = false;
        // Only the first result counts, read as text: a Lua false gives "False" and cancels, 1
        // does not parse and allows the close, and an empty array throws and is caught below.
        if (args[0] == null || !Boolean.TryParse(args[0].ToString(), out value))
        {
          e.Cancel = false;
          return;
        }
        if (value)
        {
          e.Cancel = false;
        }
        else
        {
          e.Cancel = true;
          isCloseByTaskManager = false;
        }
      }
      catch (Exception ex)
      {
        // Any failure while calling the script or reading its result is logged and the close is
        // allowed.
        Log.Warning(string.Format(Properties.Resources.xxxException, "WindowCanClosingBehavior", ex.Message));
        e.Cancel = false;
      }
      finally
      {
        // Each close must be preceded by its own message to count as user or shutdown.
        closeReason = CloseReason.EndByMgrTask;
      }
    }

    #endregion
    #endregion

  }
}
