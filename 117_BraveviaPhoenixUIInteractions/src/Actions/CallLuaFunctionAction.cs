namespace Bravevia.Phoenix.UI.Interactions.Actions
{
  using Bravevia.Phoenix.Framework;
  using Bravevia.Phoenix.LogService;
  using System;
  using System.Windows;
  using System.Windows.Interactivity;
  using System.Windows.Threading;

  using Log = Bravevia.Phoenix.LogService.Log;

  /// <summary>
  /// Trigger Action that calls lua-function.
  /// </summary>
  [Obsolete("已过时，请使用CallLuaFunctionBehavior")]
  public class CallLuaFunctionAction : TriggerAction<FrameworkElement>
  {
    /// <summary>
    /// Identified the <see cref="Function"/> dependency property
    /// </summary>
    public static readonly DependencyProperty FunctionProperty =
      DependencyProperty.Register("Function", typeof(string), typeof(CallLuaFunctionAction), null);

    /// <summary>
    /// Identified the <see cref="FunctionParameter"/> dependency property
    /// </summary>
    public static readonly DependencyProperty FunctionParameterProperty =
      DependencyProperty.Register("FunctionParameter", typeof(object), typeof(CallLuaFunctionAction), null);

    /// <summary>
    /// Gets or sets the parameter to be passed to the lua-function
    /// </summary>
    public object FunctionParameter
    {
      get { return GetValue(FunctionParameterProperty); }
      set { SetValue(FunctionParameterProperty, value); }
    }

    /// <summary>
    /// Gets or sets the name of the lua-function to be called
    /// </summary>
    public string Function
    {
      get { return (string)GetValue(FunctionProperty); }
      set { SetValue(FunctionProperty, value); }
    }

    private object function;
    private Window window;

    /// <summary>
    /// Called after the action is attached to an AssociatedObject.
    /// </summary>
    protected override void OnAttached()
    {
      base.OnAttached();

      // In the designer no handle is resolved and Loaded is never hooked, so nothing here touches
      // the script engine.
      if (UIFrames.IsInDesignerMode)
        return;

      try
      {
        if (string.IsNullOrWhiteSpace(Function))
        {
          Log.Warning(string.Format(Properties.Resources.xxxxIsNull, "CallLuaFunctionAction", "Function"), null);
          return;
        }

        // The handle is looked up once, at attach time. Changing Function afterwards does not look
        // it up again, so Invoke keeps calling the original handle.
        this.function = Scripts.GetLuaFunction(Function);

        // Loaded is hooked only after a non-blank name is looked up without throwing, so the
        // window-close release is never set up otherwise.
        base.AssociatedObject.Loaded += OnAssociatedObjectLoaded;
      }
      catch (Exception ex)
      {
        var message = "CallLuaFunctionAction.OnAttached: " + ex.Message;
        var stackTrace = ex.StackTrace;
        if (ex.InnerException != null)
        {
          message += ex.InnerException.Message;
          stackTrace += ex.InnerException.StackTrace;
        }
        Log.Warning(message, stackTrace);

        // Cleared so that Invoke logs the function as missing rather than calling it.
        this.function = null;
      }
    }

    private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
    {
      // Loaded can fire more than once. Only the first window found is kept and hooked.
      if (window != null)
      {
        return;
      }

      window = Window.GetWindow(base.AssociatedObject);
      if (this.window != null)
      {
        // Removing before adding keeps the handler from being attached to the same window twice.
        window.Closed -= OnWindowClosed;
        window.Closed += OnWindowClosed;
      }
    }

    private void OnWindowClosed(object sender, EventArgs e)
    {
      // Queued at Background priority so the rest of the window-closed work runs before the handle
      // is disposed.
      Dispatcher.BeginInvoke(new Action(() =>
      {
        (function as IDisposable)?.Dispose();

        if (window != null)
        {
          window.Closed -= OnWindowClosed;
          window = null;
        }
      }), DispatcherPriority.Background);
    }

    /// <summary>
    /// Called when the action is being detached from its AssociatedObject, but before it has actually occurred.
    /// </summary>
    protected override void OnDetaching()
    {
      base.OnDetaching();
    }

    /// <summary>
    /// Invokes the action.
    /// </summary>
    /// <param name="parameter">
    /// The parameter to the action. If the action does not require a parameter, the parameter may be set to a null reference.
    /// </param>
    protected override void Invoke(object parameter)
    {
      try
      {
        // Invoke can arrive after the action is detached. It returns quietly then.
        if (this.AssociatedObject == null)
          return;

        if (string.IsNullOrWhiteSpace(Function))
        {
          Log.Warning(string.Format(Properties.Resources.xxxxIsNull, "CallLuaFunctionAction", "Function"), null);
          return;
        }

        // With a non-blank name, null means the lookup failed, threw or was skipped in the
        // designer. This is logged as an error here.
        if (this.function == null)
        {
          Log.Error(string.Format(Properties.Resources.xxxxnotExsit, "CallLuaFunctionAction", Function), null);
          return;
        }

        Scripts.Lua.CallFunction(function, this.AssociatedObject, FunctionParameter);
      }
      catch (Exception ex)
      {
        var message = string.Format(Properties.Resources.CallLuaFunctionException, Function);
        // The stack-trace argument carries the outer exception text, with the inner exception text
        // appended.
        var stackTrace = ex.GetMessage();
        if (ex.InnerException != null)
          stackTrace += ex.InnerException.GetMessage();

        Log.Warning(message, stackTrace);
      }
    }
  }
}
