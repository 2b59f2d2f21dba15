/*
 * When a named event fires, opens the XPage file at XPagePath in a CommonDialog through
 * ShowDialog, titled by DialogTitle and handed Parameter. OnAttached resolves the event on the
 * attached element or on an object reached by a GPath, and adds a handler compiled to the event's
 * delegate type that ignores the arguments. On each trigger, IsSingle picks the path: the single
 * path first asks HasModal whether another window's thread runs a modal loop and refuses if so.
 * Both paths then check the file, pick an owner with GetOwnerWindow and block until the dialog
 * closes; besides that check they differ only in the taskbar setting.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Interactivity;
using System.Linq;
using System.Windows.Controls;
using Bravevia.Phoenix.UI.Interactions.Properties;
using System.Windows.Interop;
using Bravevia.Phoenix.UI.Interactions.Controls;
using System.IO;

namespace Bravevia.Phoenix.UI.Interactions
{
    /// <summary>
    /// 显示模态对话框
    /// </summary>
    public class ShowDialogBehavior : Behavior<FrameworkElement>
    {

        #region Fields

        /// <summary>
        /// An event name on the associated element, or a GPath whose part after the last '.' names
        /// the event.
        /// </summary>
        public static readonly DependencyProperty EventNameProperty =
               DependencyProperty.Register("EventName", typeof(string), typeof(ShowDialogBehavior), new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty DialogTitleProperty =
               DependencyProperty.Register("DialogTitle", typeof(string), typeof(ShowDialogBehavior), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Checked with File.Exists on every trigger; a relative path is resolved against the
        /// process's current directory.
        /// </summary>
        public static readonly DependencyProperty XPagePathProperty =
               DependencyProperty.Register("XPagePath", typeof(string), typeof(ShowDialogBehavior), new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty ParameterProperty =
              DependencyProperty.Register("Parameter", typeof(object), typeof(ShowDialogBehavior), new UIPropertyMetadata(null));

        /// <summary>
        /// Read at trigger time, so changes made after attaching apply to the next event.
        /// </summary>
        public static readonly DependencyProperty IsSingleProperty =
              DependencyProperty.Register("IsSingle", typeof(bool), typeof(ShowDialogBehavior), new UIPropertyMetadata(false));


        private EventInfo eventInfo;

        private object eventSource;

        /// <summary>
        /// Compiled handler, cached by TriggerEventHandle.
        /// </summary>
        private Delegate updateSourceEventHandle;

        #endregion

        #region Public Properties

        /// <summary>
        /// 事件名称
        /// </summary>
        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }
        /// <summary>
        /// 对话框标题
        /// </summary>
        public string DialogTitle
        {
            get { return (string)GetValue(DialogTitleProperty); }
            set { SetValue(DialogTitleProperty, value); }
        }

        /// <summary>
        /// 对话框显示的XPage
        /// </summary>
        public string XPagePath
        {
            get { return (string)GetValue(XPagePathProperty); }
            set { SetValue(XPagePathProperty, value); }
        }

        public object Parameter
        {
            get { return GetValue(ParameterProperty); }
            set { SetValue(ParameterProperty, value); }
        }


        /// <summary>
        /// 是否单例模式
        /// </summary>
        public bool IsSingle
        {
            get { return (bool)GetValue(IsSingleProperty); }
            set { SetValue(IsSingleProperty, value); }
        }

        #endregion

        #region Trigger Method

        protected override void OnAttached()
        {
            base.OnAttached();

            if (UIFrames.IsInDesignerMode)
            {
                return;
            }

            // An empty EventName attaches nothing and, unlike a failed lookup, logs nothing.
            if (string.IsNullOrWhiteSpace(EventName))
            {
                this.eventInfo = null;
                this.eventSource = null;
                return;
            }
            EventInfo sourceEventInfo;
            object sourceEventSource;

            this.FindEventItem(this.EventName, out sourceEventInfo, out sourceEventSource);

            if (sourceEventInfo != null && sourceEventSource != null)
            {
                // eventInfo is set before TriggerEventHandle is read, because the getter builds
                // the delegate from its handler type.
                this.eventInfo = sourceEventInfo;
                this.eventSource = sourceEventSource;
                this.eventInfo.AddEventHandler(this.eventSource, this.TriggerEventHandle);
            }
            else
            {
                LogService.Log.Warning(string.Format(Interactions.Properties.Resources.DynamicBindingBehaviorEventNotExist, "ShowDialogBehavior", EventName));
            }
        }

        private Delegate TriggerEventHandle
        {
            get
            {
                if (this.updateSourceEventHandle == null)
                {
                    this.updateSourceEventHandle = this.CreateEventDelegate(this.eventInfo, new System.Action(() =>
                                         {
                                             if (IsSingle)
                                             {
                                                 ShowSingleDialog();

                                             }
                                             else
                                             {
                                                 ShowDialog();
                                             }
                                         }));
                }
                return this.updateSourceEventHandle;
            }
        }

        private void ShowDialog()
        {
            if (string.IsNullOrEmpty(XPagePath))
            {
                LogService.Log.Warning(string.Format(Interactions.Properties.Resources.xxxxIsNull, "ShowDialogBehavior", "XPagePath"));
                return;
            }

            // A missing file only logs a warning; no dialog opens.
            if (!File.Exists(XPagePath))
            {
                LogService.Log.Warning(string.Format(Interactions.Properties.Resources.xxxxnotExsit, "ShowDialogBehavior", "XPagePath"));
                return;
            }

            var ownerWindow = GetOwnerWindow();

            // Hidden from the taskbar, fixed size and centred on the owner.
            CommonDialog dialog = new CommonDialog()
            {
                UserTitle = DialogTitle,
                Page = new XPage { Path = XPagePath },
                Owner = ownerWindow,
                ShowInTaskbar = false,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Parameter = this.Parameter
            };
            // Blocks the calling thread until the dialog closes.
            dialog.ShowDialog();
        }

        /// <summary>
        /// Runs on the application dispatcher and, for each window except MainWindow, asks that
        /// window's own dispatcher whether its thread is inside a modal loop such as ShowDialog,
        /// stopping at the first yes. Windows sharing one thread give the same answer, so with a
        /// single UI thread the first non-main window checked decides the result; with only the
        /// main window open it returns false.
        /// </summary>
        public static bool HasModal()
        {
            bool hasModal = false;
            Application.Current.Dispatcher.Invoke(() =>
            {

                foreach (var window in Application.Current.Windows)
                {
                    var currentWindow = window as Window;
                    if (window == Application.Current.MainWindow)
                        continue;

                    // Invoke runs synchronously on the window's thread because IsThreadModal
                    // reports the state of the calling thread.
                    currentWindow.Dispatcher.Invoke(() =>
                    {
                        hasModal = ComponentDispatcher.IsThreadModal;
                    });
                    if (hasModal)
                        break;
                }

            });
            return hasModal;
        }

        /// <summary>
        /// Same as ShowDialog, except that it first refuses when HasModal finds a modal loop, and
        /// it shows the dialog in the taskbar.
        /// </summary>
        private void ShowSingleDialog()
        {
            //1.查找当前应用程序是否有对话框，有则提示返回，maintrainwindow自带的对话框
            if (HasModal())
            {
                LogService.Log.Warning(Interactions.Properties.Resources.HaveDialogNotOprete);
                return;
            }

            if (string.IsNullOrEmpty(XPagePath))
            {
                LogService.Log.Warning(string.Format(Interactions.Properties.Resources.xxxxIsNull, "ShowDialogBehavior", "XPagePath"));
                return;
            }

            if (!File.Exists(XPagePath))
            {
                LogService.Log.Warning(string.Format(Interactions.Properties.Resources.xxxxnotExsit, "ShowDialogBehavior", "XPagePath"));
                return;
            }
            //获取显示用户对话框的Owner窗口。
            var ownerWindow = GetOwnerWindow();

            //2.放开对话框，允许用户切换工程
            CommonDialog dialog = new CommonDialog()
            {
                UserTitle = DialogTitle,
                ShowInTaskbar = true,
                Owner = ownerWindow,
                Page = new XPage { Path = XPagePath },
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Parameter = this.Parameter,
                ResizeMode = ResizeMode.NoResize
            };

            dialog.ShowDialog();
        }



        /// <summary>
        /// Walks Application.Current.Windows from the last entry down and returns the first window
        /// whose thread is modal, or MainWindow when none is. With all windows on one thread only
        /// the last window's answer matters: while a modal loop runs that window becomes the owner,
        /// otherwise MainWindow does; an empty collection also gives MainWindow.
        /// </summary>
        private static Window GetOwnerWindow()
        {
            //1.遍历窗口
            var winColl = Application.Current.Windows;
            Window forWindow = null;

            bool isfind = false;

            for (int i = winColl.Count - 1; i >= 0; i--)
            {
                forWindow = winColl[i];
                // IsThreadModal is per thread, so the check runs on each window's dispatcher.
                forWindow.Dispatcher.Invoke(new System.Action(() =>
                    {
                        isfind = ComponentDispatcher.IsThreadModal;
                    }));

                if (isfind)
                    break;
            }
            //2.返回拥有者对话框
            if (!isfind)
            {
                return Application.Current.MainWindow;
            }

            return forWindow;
        }

        /// <summary>
        /// Compiles a lambda of the event's handler type whose parameters mirror the handler's
        /// Invoke signature and whose body calls action.Invoke() with no arguments, so any event
        /// signature can call a parameterless Action; e.g. for EventHandler it is (object a,
        /// EventArgs b) =&gt; action.Invoke().
        /// </summary>
        private System.Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            var handlerType = ei.EventHandlerType;
            var eventParams = handlerType.GetMethod(@"Invoke").GetParameters().Select(parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType)).ToArray();
            var actionInvoke = System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(action), "Invoke", System.Type.EmptyTypes);
            var lambda = System.Linq.Expressions.Expression.Lambda(handlerType, actionInvoke, eventParams);
            return lambda.Compile();
        }

        private void FindEventItem(string eventPath, out EventInfo ei, out object source)
        {
            ei = null;
            source = null;

            if (GPathParser.IsGPath(eventPath))
            {
                // Example: "x.y.Loaded" gives object path "x.y" and event "Loaded"; a path without
                // '.' is logged and rejected.
                int index = eventPath.LastIndexOf('.');
                if (index == -1)
                {
                    LogService.Log.Warning(string.Format(Interactions.Properties.Resources.InvaildEventPath, eventPath));
                    return;
                }
                string objPath = eventPath.Substring(0, index);
                string eventName = eventPath.Substring(index + 1);

                var selectItem = Bravevia.Phoenix.Framework.Phoenix.GetObject(objPath);
                if (selectItem == null)
                {
                    LogService.Log.Warning(string.Format(Interactions.Properties.Resources.InvaildEventPath, eventPath));
                    return;
                }
                source = selectItem;
                // GetEvent returns null for a name that isn't a public event, and OnAttached then
                // logs it.
                ei = selectItem.GetType().GetEvent(eventName);
            }
            else
            {
                // A plain name is looked up on the element the behavior is attached to.
                source = this.AssociatedObject;
                ei = this.AssociatedObject.GetType().GetEvent(eventPath);
            }
        }

        #endregion
    }
}
