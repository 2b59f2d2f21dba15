/*
 * Provides three XAML markup extensions that reach script-side data by path. Phoenix and
 * PhoenixForUI build a WPF Binding to a source object's Value property and, instead of relying on
 * change notifications, subscribe to the application's MajorTimer and call UpdateTarget on every
 * tick. Phoenix resolves its path once through Framework.Phoenix.GetAccessor, while PhoenixForUI
 * reads Scripts.Lua[path] on each access. Polling stops when the hosting window closes or when a
 * refresh throws. Uri turns a relative path, or one starting with a $(...) object reference, into
 * an absolute System.Uri.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Xaml;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions.Properties;
using System.Windows.Threading;

namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// Phoenix标记：与Lua对象的简单绑定
    /// 特点：UI控件线程安全，绑定安全（绑定对象为null不报异常）
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class Phoenix : MarkupExtension
    {
        /// <summary>
        /// Raw path text; setting Path also rebuilds BindingSource and InnerBinding.
        /// </summary>
        string _path;

        /// <summary>
        /// Created once per extension and reused; its Source and Path are filled by the Path setter
        /// before ProvideValue runs.
        /// </summary>
        Binding InnerBinding = new Binding();

        object BindingSource;

        /// <summary>
        /// Set by ProvideValue and read on every timer tick; null means there is nothing to
        /// refresh, either because no expression was produced yet or because a refresh failed.
        /// </summary>
        BindingExpression bindingExpression;

        /// <summary>
        /// Kept so that PhoenixSource can withhold values until this root element is initialized.
        /// </summary>
        FrameworkElement rootObject;

        /// <summary>
        /// Only used to describe the bound element in the warning written when a refresh fails.
        /// </summary>
        object targetObject;

        public Phoenix(string path)
        {
            // In the designer no source is built and no timer handler is attached, so ProvideValue
            // later returns null.
            if (UIFrames.IsInDesignerMode)
                return;

            // Path must be set before subscribing, because the setter creates the source the timer
            // handler depends on.
            this.Path = path;

            //监听Phoenix改变，更新绑定
            Runtime.Instance.Application
                .MajorTimer.Tick += DispatcherTimer_Tick;
        }

        public string Path
        {
            get { return _path; }
            set
            {
                _path = value;

                //设计器模式不执行
                if (UIFrames.IsInDesignerMode)
                    return;
                // A missing or unknown path leaves BindingSource null, which makes ProvideValue
                // return null instead of a binding.
                BindingSource = GetSource();
                if (BindingSource == null)
                    return;

                InnerBinding.Source = BindingSource;
                // The binding always targets the wrapper's Value property, never the script member
                // directly.
                InnerBinding.Path = new PropertyPath("Value");
            }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Without a resolved source the target property simply receives null, so a bad path
            // produces no binding error.
            if (BindingSource == null)
                return null;

            IProvideValueTarget valueProvider = serviceProvider as IProvideValueTarget;
            if (valueProvider != null)
            {
                targetObject = valueProvider.TargetObject;
            }

            IRootObjectProvider rootObjectProvider = serviceProvider as IRootObjectProvider;
            if (rootObjectProvider != null)
            {
                rootObject = rootObjectProvider.RootObject as FrameworkElement;
                if (rootObject != null)
                {
                    // Deferred to Loaded priority because during XAML parsing the root is usually
                    // not yet inside a window, so Window.GetWindow would return null.
                    Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
                    {
                        Window window = Window.GetWindow(rootObject);
                        if (window != null)
                        {
                            // Removing before adding keeps at most one Closed handler per
                            // extension even if ProvideValue is called more than once.
                            window.Closed -= OnWindowClosed;
                            window.Closed += OnWindowClosed;
                        }

                    }));
                }
            }


            // On a dependency property this yields a BindingExpression; in other contexts (for
            // example inside a template) WPF returns the binding itself, and then nothing is
            // stored for the timer to refresh.
            object provideValue = InnerBinding.ProvideValue(serviceProvider);
            BindingExpression bp = provideValue as BindingExpression;
            if (bp != null)
            {
                bindingExpression = bp;
            }
            return provideValue;
        }

        /// <summary>
        /// Detaches from the application timer when the window closes, so this extension is no
        /// longer refreshed or kept referenced by the timer.
        /// </summary>
        private void OnWindowClosed(object s, EventArgs e)
        {
            Runtime.Instance.Application
                .MajorTimer.Tick -= DispatcherTimer_Tick;
        }

        /// <summary>
        /// Returns null and logs a warning when the path is empty or the accessor lookup finds no
        /// member.
        /// </summary>
        private PhoenixSource GetSource()
        {
            if (string.IsNullOrEmpty(Path))
            {
                Log.Warning(Resources.BindingPathIsNull, null);
                return null;
            }

            var m = Framework.Phoenix.GetAccessor(Path);
            if (m == null)
            {
                Log.Warning(string.Format(Resources.PathIsNotExist, Path), null);
                return null;
            }

            return new PhoenixSource(m, this);
        }

        /// <summary>
        /// Runs on every MajorTimer tick; it refreshes the target, and a failed refresh removes
        /// this handler for good.
        /// </summary>
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (bindingExpression != null)
            {
                if (!Update())
                {
                    /*当绑定路径有异常时不再监控 */
                    Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
                }
            }
        }

        /// <summary>
        /// Pulls the current value into the target; returns false only when UpdateTarget throws,
        /// after logging and dropping the expression.
        /// </summary>
        private bool Update()
        {
            if (bindingExpression != null)
            {
                try
                {
                    bindingExpression.UpdateTarget();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    string errorStackTrace = ex.StackTrace;

                    // Some wrapped exceptions carry an empty message, so the inner exception's
                    // message and stack trace are used instead.
                    if (string.IsNullOrWhiteSpace(errorMessage))
                    {
                        errorMessage = ex.InnerException.Message;
                        errorStackTrace = ex.InnerException.StackTrace;
                    }
                    var targetObjectDetails = string.Empty;
                    if (targetObject != null)
                    {
                        targetObjectDetails = "\nTargetObject: " + targetObject.ToString();
                        var fe = targetObject as FrameworkElement;
                        if (fe != null && !string.IsNullOrWhiteSpace(fe.Name))
                        {
                            targetObjectDetails += "\nName: " + fe.Name;
                        }
                    }

                    // The warning combines the error text, the target's type text and Name when
                    // present, and the binding path, to locate the failing element.
                    errorMessage = $"Phoenix {Resources.UpdateError}: {errorMessage}\n详细信息: {targetObjectDetails}\nPath: {Path}";
                    Log.Warning(errorMessage, errorStackTrace);

                    // Clearing the expression makes any further tick a no-op, even before the
                    // handler is removed.
                    bindingExpression = null;
                    return false;
                }

            }
            return true;
        }
        #region NoCacheObject

        /// <summary>
        /// Plain wrapper exposing the accessor's member as Value, with no change notification and
        /// no initialization check.
        /// </summary>
        public class NoCacheObject
        {
            public NoCacheObject(MemberAccessor accessor) { Accessor = accessor; }

            public MemberAccessor Accessor { get; private set; }

            public object Value
            {
                get
                {
                    if (Accessor == null) return null;

                    object memberValue = null;
                    // A failed read yields null rather than a stale or partial value.
                    var r = Accessor.GetMemberValue(out memberValue);
                    return r ? memberValue : null;
                }
                set
                {
                    if (Accessor == null) return;
                    Accessor.SetMemberValue(value);
                }
            }
        }
        #endregion
        /// <summary>
        /// Binding source used by Phoenix; it reads the member through the accessor on every get,
        /// so each timer-driven UpdateTarget sees the latest script value.
        /// </summary>
        public class PhoenixSource : System.ComponentModel.INotifyPropertyChanged
        {
            Phoenix target;
            public PhoenixSource(MemberAccessor accessor, Phoenix po)
            {
                Accessor = accessor;
                target = po;
            }

            public MemberAccessor Accessor { get; private set; }

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            public object Value
            {
                get
                {
                    if (Accessor == null)
                        return null;
                    // Returns null until the root element is initialized, so no script value is
                    // pushed into a half-built tree.
                    if (target.rootObject != null && !target.rootObject.IsInitialized)
                    {
                        return null;
                    }
                    else
                    {
                        object memberValue = null;
                        var r = Accessor.GetMemberValue(out memberValue);
                        return r ? memberValue : null;
                    }
                }
                set
                {
                    if (Accessor == null)
                        return;
                    Accessor.SetMemberValue(value);
                    // Raised after the write so that other bindings on this same source pick up
                    // the new value.
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Value"));
                }
            }
        }
    }

    #region Uri

    /// <summary>
    /// 相对路径转绝对路径标记
    /// </summary>
    public class Uri : MarkupExtension
    {
        /// <summary>
        /// Holds the resolved absolute path text, or null when resolution failed.
        /// </summary>
        string path;

        #region Construction

        public Uri() { }

        public Uri(string path)
        {
            if (UIFrames.IsInDesignerMode)
            {
                return;
            }
            // Through the Value setter, so a bad path is logged and leaves the value null instead
            // of throwing from the constructor.
            Value = path;
        }
        #endregion

        #region Public Properties

        public string Value
        {
            get { return path; }
            set
            {
                try
                {
                    // An unchanged value skips resolving again.
                    if (value == path) return;
                    // When ParsePath returns null or throws, the exception is caught below,
                    // logged, and path becomes null.
                    path = ParsePath(value).ToString();
                }
                catch (Exception ex)
                {
                    Log.Warning(ex.Message, null);
                    path = null;
                }
            }
        }

        #endregion


        #region Private Method

        /// <summary>
        /// 解析路径，路径可为相对路径，如Images/picture.png，或者引用片段路径，如$(scripts.xxx)/pictures/picture.png
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private object ParsePath(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return null;
                }
                // Example: "$(scripts.xxx)/pictures/picture.png" has its first ')' at index 13, so
                // gpath is "scripts.xxx" and the remainder is "/pictures/picture.png".
                if (path.StartsWith("$("))
                {
                    int indexLastMark = path.IndexOf(')');
                    if (indexLastMark == -1)
                    {
                        //有误情况！！！！
                        return null;
                    }
                    var gpath = path.Substring(2, indexLastMark - 2);
                    if (GPathParser.IsGPath(gpath) == false)
                    {
                        throw new Exception(Resources.PathBinding_Error + "(" + gpath + ");");
                    }
                    // Leading separators are trimmed because Path.Combine drops the base when the
                    // second part is rooted; the example remainder becomes "pictures/picture.png".
                    var localPath = path.Substring(indexLastMark + 1, path.Length - indexLastMark - 1)
                        .TrimStart(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
                    var basePathObj = Framework.Phoenix.GetObject(gpath);
                    if (basePathObj == null)
                    {
                        throw new Exception(Resources.PathBinding_Error + "(" + gpath + ");");
                    }
                    // The referenced object's string form is used as the base directory and made
                    // absolute before the local part is appended.
                    return System.IO.Path.Combine(System.IO.Path.GetFullPath(basePathObj.ToString()), localPath);
                }
                else
                {
                    // Relative paths are resolved against UIFrames.UIDir, and GetFullPath
                    // normalizes segments such as "..".
                    return System.IO.Path.GetFullPath(System.IO.Path.Combine(UIFrames.UIDir, path));
                }
            }
            catch (Exception e)
            {
                // Every failure is rethrown with the input path in the message, and the original
                // exception is kept as the inner exception.
                throw new Exception(string.Format(Resources.xxPathBinding, "Path", e.Message, path), e);
            }
        }

        #endregion

        #region MarkupExtension Members

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            try
            {
                // Only absolute URIs are accepted; a null or malformed Value is logged and the
                // markup yields null.
                var uri = new System.Uri(Value, System.UriKind.Absolute);
                return uri;
            }
            catch (Exception ex)
            {
                Log.Warning(ex.Message, null);
                return null;
            }
        }
        #endregion
    }

    #endregion


    #region PhoenixForUI

    /// <summary>
    /// Phoenix标记：将lua表中的对象运用NLua读取出来传递给UI控件。
    /// 特点：UI控件线程安全，绑定安全（绑定对象为null不报异常）
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class PhoenixForUI : MarkupExtension
    {
        /// <summary>
        /// Same polling design as Phoenix, but the source looks up Scripts.Lua by path on every
        /// read instead of caching an accessor.
        /// </summary>
        string _path;

        Binding InnerBinding = new Binding();

        object BindingSource;

        BindingExpression bindingExpression;

        object targetObject;

        public PhoenixForUI(string path)
        {
            if (UIFrames.IsInDesignerMode)
                return;

            // A second design-time check reads the default of
            // DesignerProperties.IsInDesignModeProperty, which is true inside the designer.
            bool isInDesignMode = (bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.
                    GetMetadata(typeof(DependencyObject)).DefaultValue;
            if (isInDesignMode)
                return;

            this.Path = path;

            //监听Phoenix改变，更新绑定
            Runtime.Instance.Application.MajorTimer.Tick += DispatcherTimer_Tick;
        }

        public string Path
        {
            get { return _path; }
            set
            {
                _path = value;

                //设计器模式不执行
                if (UIFrames.IsInDesignerMode)
                    return;
                BindingSource = GetSource();
                if (BindingSource == null)
                    return;

                InnerBinding.Source = BindingSource;
                InnerBinding.Path = new PropertyPath("Value");
            }
        }

        /// <summary>
        /// Only an empty path fails here; an unknown Lua path still gives a source whose Value
        /// reads as null.
        /// </summary>
        private UISource GetSource()
        {
            if (string.IsNullOrEmpty(Path))
            {
                Log.Warning(string.Format(Resources.DynamicBindingBehaviorOfPathIsNull, "PhoenixForUI"), null);
                return null;
            }

            return new UISource(Path);
        }

        /// <summary>
        /// Same steps as Phoenix.ProvideValue, except that the root element is only used to find
        /// the window and is not kept.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (BindingSource == null)
                return null;

            IProvideValueTarget valueProvider = serviceProvider as IProvideValueTarget;
            if (valueProvider != null)
            {
                targetObject = valueProvider.TargetObject;
            }

            IRootObjectProvider rootObjectProvider = serviceProvider as IRootObjectProvider;
            FrameworkElement rootObject = rootObjectProvider?.RootObject as FrameworkElement;
            if (rootObject != null)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
                {
                    Window window = Window.GetWindow(rootObject);
                    if (window != null)
                    {
                        window.Closed -= OnWindowClosed;
                        window.Closed += OnWindowClosed;
                    }

                }));
            }

            object provideValue = InnerBinding.ProvideValue(serviceProvider);
            BindingExpression bp = provideValue as BindingExpression;
            if (bp != null)
            {
                bindingExpression = bp;
            }
            return provideValue;
        }

        /// <summary>
        /// Stops polling once the window that hosts the root element closes.
        /// </summary>
        private void OnWindowClosed(object s, EventArgs e)
        {
            Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
        }

        /// <summary>
        /// Each tick refreshes the target; the first failed refresh unsubscribes this handler
        /// permanently.
        /// </summary>
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (bindingExpression != null)
            {
                if (!Update())
                {
                    /*当绑定路径有异常时不再监控 */
                    Runtime.Instance.Application.MajorTimer.Tick -= DispatcherTimer_Tick;
                }
            }
        }

        /// <summary>
        /// Returns false only when UpdateTarget throws; the error is logged with target details and
        /// the expression is dropped.
        /// </summary>
        private bool Update()
        {
            if (bindingExpression != null)
            {
                try
                {
                    bindingExpression.UpdateTarget();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    string errorStackTrace = ex.StackTrace;

                    if (string.IsNullOrWhiteSpace(errorMessage))
                    {
                        errorMessage = ex.InnerException.Message;
                        errorStackTrace = ex.InnerException.StackTrace;
                    }
                    var targetObjectDetails = string.Empty;
                    if (targetObject != null)
                    {
                        targetObjectDetails = "\nTargetObject: " + targetObject.ToString();
                        var fe = targetObject as FrameworkElement;
                        if (fe != null && !string.IsNullOrWhiteSpace(fe.Name))
                        {
                            targetObjectDetails += "\nName: " + fe.Name;
                        }
                    }
                    errorMessage = $"Phoenix {Resources.UpdateError}: {errorMessage}\n详细信息: {targetObjectDetails}\nPath: {Path}";
                    Log.Warning(errorMessage, errorStackTrace);

                    bindingExpression = null;
                    return false;
                }
            }
            return true;
        }

        #region NoCacheObject
        /// <summary>
        /// 每次都用公开成员路径重新查找并返回对象
        /// </summary>
        public class UISource : System.ComponentModel.INotifyPropertyChanged
        {
            /// <summary>
            /// Lua global path looked up on every get and set.
            /// </summary>
            private string path;
            public UISource(string path)
            {
                this.path = path;
            }
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            public object Value
            {
                get
                {
                    object luaValue = null;
                    try
                    {
                        // Any lookup exception is swallowed and reported to the binding as null.
                        luaValue = Scripts.Lua[path];
                    }
                    catch
                    {
                        return null;
                    }
                    return luaValue;
                }
                set
                {
                    try
                    {
                        // Write failures are ignored silently, and then no change notification is
                        // raised.
                        Scripts.Lua[path] = value;
                        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Value"));
                    }
                    catch { }
                }
            }
        }
        #endregion
    }
    #endregion
}
