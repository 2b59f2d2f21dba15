/*
 * Button whose text, image, hot key and enabled state come from a ScriptButtonItem built from the
 * Lua table at ScriptPath. The item is created in OnInitialized, and setting ScriptItem rebuilds
 * one-way bindings to it. While the button is loaded and the item has a state function, the
 * application's MajorTimer polls the state binding; Unloaded stops the polling. A click runs the
 * item's action before the normal Click handling and then refreshes the state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Bravevia.Phoenix.Framework;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using Bravevia.Phoenix.UI.Interactions.Properties;
using System.Windows.Threading;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    public class FButtonBase : Button
    {

        #region DependencyProperty
        /// <summary>
        /// 按钮的脚本路径
        /// </summary>
        public static readonly DependencyProperty ScriptPathProperty =
            DependencyProperty.Register("ScriptPath", typeof(string), typeof(FButtonBase), new UIPropertyMetadata(null));

        /// <summary>
        /// 按钮的状态
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State", typeof(ScriptItemState), typeof(FButtonBase), new UIPropertyMetadata(ScriptItemState.ENABLED));

        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(ImageSource), typeof(FButtonBase), new UIPropertyMetadata(null));

        public static readonly DependencyProperty HotKeyProperty =
            DependencyProperty.Register("HotKey", typeof(string), typeof(FButtonBase), new UIPropertyMetadata(null));
        #endregion DependencyProperty

        #region Local variable declaration
        /// <summary>
        /// Backing field for ScriptItem; replacing it rebuilds every binding.
        /// </summary>
        private ScriptButtonItem scriptItem;

        private Binding stateBinding;
        /// <summary>
        /// Null until the state binding has been applied by UpdateState; reset whenever the item
        /// changes so that the next update binds to the new item.
        /// </summary>
        private BindingExpression stateBindingExprission;

        private Binding textBinding;
        private Binding imageBinding;
        private Binding hotKeyBinding;

        /// <summary>
        /// Guards against attaching MajorTimer_Tick twice when Loaded fires more than once.
        /// </summary>
        private bool isStateMonited;

        private XPage ownerPage;
        #endregion Local variable declaration

        /// <summary>
        /// 构造
        /// </summary>
        public FButtonBase()
            : this(false)
        { }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="isFButton">是否是FButton</param>
        public FButtonBase(bool isFButton)
        {
            // 设计器模式不执行
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // In design mode no Loaded or Unloaded handlers are attached, so no polling ever
                // starts.
                return;
            }
            IsFButton = isFButton;

            Loaded += (s, e) =>
            {
                // Polling starts only while the button is loaded, so a button removed from the
                // tree stops being polled.
                TryAddStateMonitor();

                if (ScriptItem != null)
                {
                    // Default and cancel roles are copied once per Loaded from the script item.
                    IsDefault = ScriptItem.IsDefault;
                    IsCancel = ScriptItem.IsCancel;
                }
            };
            Unloaded += (s, e) =>
            {
                TryRemoveStateMonitor();
            };
        }

        /// <summary>
        /// 是否是功能按钮
        /// </summary>
        public bool IsFButton
        {
            get;
            protected set;
        }

        /// <summary>
        /// 尝试添加状态监视
        /// </summary>
        protected virtual void TryAddStateMonitor()
        {
            if (isStateMonited)
            {
                return;
            }
            // Polling is only needed when the item defines a state function; otherwise the state
            // is read once by UpdateState.
            if (ScriptItem != null && ScriptItem.StateFunction != null)
            {
                Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
                isStateMonited = true;
            }
        }

        /// <summary>
        /// 尝试移除状态监视
        /// </summary>
        protected virtual void TryRemoveStateMonitor()
        {
            if (isStateMonited)
            {
                Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
                isStateMonited = false;
            }
        }

        /// <summary>
        /// 更新状态监视
        /// </summary>
        protected virtual void UpdateStateMonitor()
        {
            // Called after each item change so that polling follows whether the new item has a
            // state function.
            if (ScriptItem == null || ScriptItem.StateFunction == null)
            {
                TryRemoveStateMonitor();
                return;
            }
            TryAddStateMonitor();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Without a ScriptPath no item is created, and ScriptItem may still be assigned from
            // code.
            if (string.IsNullOrEmpty(ScriptPath))
                return;

            object table = Scripts.Lua[ScriptPath];
            // A non-table value at the path is treated as a configuration error and throws, with
            // the message "<resource text>:<ScriptPath>。".
            if (!LuaNet.NLua.IsLuaTable(table))
                throw new Exception(string.Format("{0}:{1}。", Bravevia.Phoenix.UI.Interactions.Properties.Resources.InvalidLuaTable, ScriptPath));
            ScriptItem = new ScriptButtonItem(table);
        }

        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            UpdateState();
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        private void UpdateState()
        {
            if (ScriptItem == null)
                return;
            // Skipped while the item's action is running, and while the button is hidden, to avoid
            // refreshing state during those periods.
            if (ScriptItem.IsInAction)
                return;

            //没显示不执行
            if (!IsVisible)
                return;

            if (stateBindingExprission != null)
            {
                stateBindingExprission.UpdateTarget();
            }
            else
            {
                // The first visible update applies the state binding, and later updates only
                // refresh it; so an item set while the button is hidden gets its state binding on
                // the first later update in which it is visible.
                BindingOperations.SetBinding(this, FButtonBase.StateProperty, stateBinding);
                stateBindingExprission = GetBindingExpression(FButtonBase.StateProperty);
            }
        }

        public virtual ScriptButtonItem ScriptItem
        {
            get { return scriptItem; }
            set
            {
                // Assigning an equal item does nothing, which avoids rebuilding bindings and
                // monitors.
                if (scriptItem != null && scriptItem.Equals(value))
                    return;

                scriptItem = value;
                if (scriptItem == null)
                {
                    // A null item removes all four bindings, so those properties fall back to
                    // their own values or defaults.
                    BindingOperations.ClearBinding(this, FButtonBase.StateProperty);
                    BindingOperations.ClearBinding(this, FButtonBase.ContentProperty);
                    BindingOperations.ClearBinding(this, FButtonBase.ImageProperty);
                    BindingOperations.ClearBinding(this, FButtonBase.HotKeyProperty);
                    stateBinding = null;
                    stateBindingExprission = null;

                    textBinding = null;
                    imageBinding = null;
                    hotKeyBinding = null;
                }
                else
                {
                    stateBindingExprission = null;
                    stateBinding = new Binding()
                    {
                        Source = ScriptItem,
                        Path = new PropertyPath("State"),
                        Mode = BindingMode.OneWay
                    };

                    textBinding = new Binding()
                    {
                        Source = ScriptItem,
                        Path = new PropertyPath("Text"),
                        Mode = BindingMode.OneWay
                    };
                    imageBinding = null;
                    // The image is loaded once from the item's Image string, which must form a
                    // valid absolute URI, and is bound as a fixed source.
                    if (ScriptItem.Image != null)
                    {
                        string image = ScriptItem.Image;
                        Uri uri = new Uri(image);
                        BitmapImage bitmapImage = new BitmapImage(new System.Uri(image));
                        imageBinding = new Binding()
                        {
                            Source = bitmapImage,
                            Mode = BindingMode.OneWay
                        };
                    }

                    hotKeyBinding = new Binding()
                    {
                        Source = ScriptItem,
                        Path = new PropertyPath("HotKey"),
                        Mode = BindingMode.OneWay
                    };

                    BindingOperations.SetBinding(this, FButtonBase.ContentProperty, textBinding);
                    if (imageBinding != null)
                        BindingOperations.SetBinding(this, FButtonBase.ImageProperty, imageBinding);
                    else
                        BindingOperations.ClearBinding(this, FButtonBase.ImageProperty);
                    BindingOperations.SetBinding(this, FButtonBase.HotKeyProperty, hotKeyBinding);
                }

                // Monitoring is adjusted first, and then the state is read immediately, so the
                // button does not wait for the next tick.
                UpdateStateMonitor();
                UpdateState();
            }
        }

        public string ScriptPath
        {
            get { return (string)GetValue(ScriptPathProperty); }
            set { SetValue(ScriptPathProperty, value); }
        }

        public ScriptItemState State
        {
            get { return (ScriptItemState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public ImageSource Image
        {
            get { return (BitmapImage)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public string HotKey
        {
            get { return (string)GetValue(HotKeyProperty); }
            set { SetValue(HotKeyProperty, value); }
        }

        /// <summary>
        /// 按钮所属页面
        /// </summary>
        public XPage OwnerPage
        {
            get
            {
                // Walks up the logical Parent chain and caches the first XPage found; when none is
                // found the result is null and the walk is repeated on the next access.
                if (ownerPage == null)
                {
                    FrameworkElement fe = this;
                    while (fe != null)
                    {
                        if (fe is XPage)
                        {
                            ownerPage = fe as XPage;
                            break;
                        }
                        fe = fe.Parent as FrameworkElement;
                    }
                }
                return ownerPage;
            }
        }

        protected override void OnClick()
        {
            // The script action runs before base.OnClick, so Click handlers and the command see
            // the state after the action.
            ClickAction();
            base.OnClick();
        }

        protected virtual void ClickAction()
        {
            if (ScriptItem != null)
            {
                ScriptItem.DoAction(this);
                // The state is refreshed right after the action, without waiting for the next
                // timer tick.
                UpdateState();
            }
        }
    }
}
