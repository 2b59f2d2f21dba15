namespace Bravevia.Phoenix.UI.Interactions.Actions
{
  using NLua;

  using Bravevia.Phoenix.Framework;
  using Bravevia.Phoenix.LogService;

  using System;
  using System.Windows;
  using System.Windows.Interactivity;
  using System.Windows.Threading;

  using Log = Bravevia.Phoenix.LogService.Log;

  /// <summary>
  /// Trigger Action that calls lua-function.如果AssociatedObject发生Unload，仍然会调用Lua
  /// </summary>
  [Obsolete("已过时，请使用CallMainLuaFunctionBehavior")]
  public class CallMainLuaFunctionAction : TriggerAction<FrameworkElement>
  {
    /// <summary>
    /// Identified the <see cref="Function"/> dependency property
    /// </summary>
    public static readonly DependencyProperty FunctionProperty =
      DependencyProperty.Register("Function", typeof(string), typeof(CallMainLuaFunctionAction), null);

    /// <summary>
    /// Identified the <see cref="FunctionParameter"/> dependency property
    /// </summary>
    public static readonly DependencyProperty FunctionParameterProperty =
      DependencyProperty.Register("FunctionParameter", typeof(object), typeof(CallMainLuaFunctionAction), null);

    #region Properties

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

    #endregion

    /// <summary>
    /// Called after the action is attached to an AssociatedObject.
    /// </summary>
    protected override void OnAttached()
    {
      base.OnAttached();

      // In the designer no handle is resolved and Loaded is never hooked.
      if (UIFrames.IsInDesignerMode)
        return;

      try
      {
        if (string.IsNullOrWhiteSpace(Function))
        {
          Log.Warning(string.Format(Properties.Resources.xxxxIsNull, "CallMainLuaFunctionAction", "Function"), null);
          return;
        }

        // The handle comes from the main script and is called through Scripts.MainLua in Invoke.
        // It is looked up only once, so later changes to Function are ignored.
        this.function = Scripts.GetMainFunction(Function);

        // The window-close release is set up only when the name is non-blank and the lookup did
        // not throw.
        base.AssociatedObject.Loaded += OnAssociatedObjectLoaded;
      }
      catch (Exception ex)
      {
        var message = "CallMainLuaFunctionAction.OnAttached: " + ex.Message;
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
      // Loaded can fire more than once. Only the first window found is kept.
      if (window != null)
      {
        return;
      }

      window = Window.GetWindow(base.AssociatedObject);
      if (this.window!=null)
      {
        // Removing before adding keeps OnWindowClosed from being attached to the same window
        // twice.
        window.Closed -= OnWindowClosed;
        window.Closed += OnWindowClosed;
      }
    }

    private void OnWindowClosed(object sender, EventArgs e)
    {
      // Queued at Background priority so the rest of the window-closed work finishes before the
      // handle is released.
      Dispatcher.BeginInvoke(new Action(ReleaseFunction), DispatcherPriority.Background);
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
          Log.Warning(string.Format(Properties.Resources.xxxxIsNull, "CallMainLuaFunctionAction", "Function"), null);
          return;
        }

        if (this.function == null)
        {
          // A missing handle is logged as a warning here, unlike the error in
          // CallLuaFunctionAction.
          Log.Warning(string.Format(Properties.Resources.xxxxnotExsit, "CallMainLuaFunctionAction", Function), null);
          return;
        }

        Scripts.MainLua.CallFunction(function, this.AssociatedObject, FunctionParameter);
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

    /// <summary>
    /// Only a handle that is a LuaBase is disposed. Any other value is left as is.
    /// </summary>
    private void ReleaseFunction()
    {
      (function as LuaBase)?.Dispose();

      // Unhooking and dropping the reference means this action no longer holds the closed window.
      if (window != null)
      {
        window.Closed -= OnWindowClosed;
        window = null;
      }
    }
  }
}
