/*
 * Hosts the on-screen keyboard in one lazily created shared popup. Open places it under the given
 * control, or above it when the bottom of the screen would cut it off, and falls back to absolute
 * placement when neither side has room. Close only hides the popup. Dispose also drops the
 * instance, so the next Instance access builds a new one. Dragging with the left button moves the
 * popup, and its lower edge is held 20 pixels above the bottom of the primary screen.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Bravevia.Phoenix.UI.Interactions;


namespace Bravevia.Phoenix.Wood.UI.Controls.SoftKeyBorad
{
    public class SoftKeyBoradPopup : Popup
    {
        // 定义依赖属性
        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register("Type", typeof(KeyBoardType), typeof(SoftKeyBoradPopup), new PropertyMetadata(KeyBoardType.NUM));

        public KeyBoardType Type
        {
            get { return (KeyBoardType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        /// <summary>
        /// Backing field for Instance: null until first access, and null again after Dispose.
        /// </summary>
        private static SoftKeyBoradPopup InstanceLock = null;
        /// <summary>
        /// Serializes creating, opening, closing and disposing of the shared instance.
        /// </summary>
        private static readonly object lockObj = new object();

        public SoftKeyBoradPopup()
        {
            // The keyboard shows the keys of this popup's Type.
            Child = new SoftKeyBorad { DataContext = this };
            // In the designer only the child is built; popup settings, height and drag handlers
            // are skipped.
            if (UIFrames.IsInDesignerMode) return;
            StaysOpen = true;
            AllowsTransparency = true;
            // The popup takes the keyboard's declared Height; the placement and drag math use this
            // value.
            Height = (Child as SoftKeyBorad).Height;
            MouseLeftButtonDown += SoftKeyBoradPopup_MouseLeftButtonDown;
            MouseLeftButtonUp += SoftKeyBoradPopup_MouseLeftButtonUp;
            MouseMove += SoftKeyBoradPopup_MouseMove;

        }

        public static void Dispose()
        {
            lock (lockObj)
            {
                if (InstanceLock == null) return;
                InstanceLock.IsOpen = false;
                // The next Instance access then creates a fresh popup.
                InstanceLock = null;
            }
       }

        public static void Close()
        {
            lock (lockObj)
            {
                if (InstanceLock == null) return;
                // The instance is kept, so its Type and position remain for the next Open.
                InstanceLock.IsOpen = false;
            }
        }

        public static void Open(FrameworkElement placementTarget, KeyBoardType type)
        {
            lock (lockObj)
            {
                // Instance takes the same lock, and Monitor locks are re-entrant on one thread, so
                // this does not deadlock.
                if (Instance == null) return;
                // Position is recomputed only for a new target. Absolute placement sets
                // PlacementTarget to null, so reopening for that control recomputes it. A null
                // target reuses the last position.
                if (placementTarget != null && Instance.PlacementTarget != placementTarget)
                {
                    // PointToScreen throws for a visual with no presentation source.
                    if (null == PresentationSource.FromVisual(placementTarget)) return;//如果无法获取全局坐标返回
                    if (Instance.ScreenEdgeObscuresPopup(placementTarget))
                    {
                        Instance.Placement = PlacementMode.Absolute;
                        Instance.PlacementTarget = null;
                        // Example: target bottom at screen y 600 and Height 300 give offset 300,
                        // so the keyboard's bottom edge matches the target's bottom.
                        Instance.VerticalOffset = placementTarget.PointToScreen(new Point(0, placementTarget.ActualHeight)).Y - Instance.Height;
                    }
                    else
                    {
                        Instance.PlacementTarget = placementTarget;
                        Instance.Placement = PlacementMode.Bottom;
                        Instance.AutoPlacementTargetOffset();
                    }
                }
                //更改Popup内容
                Instance.Type = type;
                Instance.IsOpen = true;
            }
        }

        /// <summary>
        /// 判断上下屏幕边缘是否足够弹出键盘
        /// </summary>
        private bool ScreenEdgeObscuresPopup(FrameworkElement placementTarget)
        {
            double topHight = placementTarget.PointToScreen(new Point(0, 0)).Y;
            double lowHight = placementTarget.PointToScreen(new Point(0, placementTarget.ActualHeight)).Y;
            // True only when both sides lack room. Example: Height 300, screen 1080, target from
            // 200 to 900: 200 < 300 and 1200 > 1080.
            return topHight < this.Height && lowHight + this.Height > SystemParameters.PrimaryScreenHeight;
        }

        public void AutoPlacementTargetOffset()
        {
            // Does nothing when there is no element target, as after absolute placement.
            if (PlacementTarget is FrameworkElement && Child is FrameworkElement)
            {
                // Resetting first stops earlier drags or flips from adding up.
                this.VerticalOffset = 0;
                this.HorizontalOffset = 0;
                var ele = PlacementTarget as FrameworkElement;
                double eleHeight = ele.ActualHeight;
                double eleTopHeight = ele.PointToScreen(new Point(0, 0)).Y;
                double childHeight = (Child as FrameworkElement).Height;
                if (eleTopHeight + childHeight > SystemParameters.PrimaryScreenHeight)
                {
                    // Example: target top 900, height 40, child 300, screen 1080. Since 1200 >
                    // 1080 the offset is -340, and the keyboard ends at the target's top.
                    this.VerticalOffset = (childHeight + eleHeight) * (-1.0);
                }
            }
        }

        public static SoftKeyBoradPopup Instance
        {
            get
            {
                if (InstanceLock == null)
                {
                    lock (lockObj)
                    {
                        if (InstanceLock == null)
                        {
                            InstanceLock = new SoftKeyBoradPopup();
                        }
                    }
                }
                return InstanceLock;
            }
        }

        #region 拖动操作
        private bool isDragMoving = false;
        private Point oldPos;
        /// <summary>
        /// Set on each button press from the current screen height.
        /// </summary>
        private double maxVertialPos;//判断上下屏幕边缘的默认最大值
        private void SoftKeyBoradPopup_MouseMove(object sender, MouseEventArgs e)
        {
            if (!IsOpen || !isDragMoving) return;
            var pos1 = e.GetPosition(Child);
            var pos2 = Child.PointToScreen(pos1);
            // The change is measured in screen coordinates between consecutive move events.
            var mov = pos2 - oldPos;
            oldPos = pos2;
            double childFromTop = 0;
            double childFromBottom = 0;
            if (PlacementTarget is FrameworkElement target)
            {
                childFromTop = target.ActualHeight;
                childFromBottom = target.PointToScreen(new Point(0, 0)).Y;
            }

            double resultOffSet = this.VerticalOffset + mov.Y;
            // The sum of the two target values is the target's bottom on screen, so offset plus
            // that sum is the popup's top. Example: screen 1080, Height 300 gives a maximum of
            // 760. With target bottom 700, an offset of 100 is cut to 60. Only the lower edge is
            // limited.
            this.VerticalOffset = resultOffSet + childFromTop + childFromBottom > maxVertialPos ? maxVertialPos - childFromTop - childFromBottom : resultOffSet;
            this.HorizontalOffset = this.HorizontalOffset + mov.X;
        }

        private void SoftKeyBoradPopup_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!IsOpen) return;
            this.isDragMoving = false;
            Child.ReleaseMouseCapture();
        }

        private void SoftKeyBoradPopup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsOpen) return;
            maxVertialPos = SystemParameters.PrimaryScreenHeight - this.Height - 20;
            this.isDragMoving = true;
            this.oldPos = Child.PointToScreen(e.GetPosition(Child));
            // Capture keeps move events coming when the pointer leaves the keyboard mid-drag.
            Child.CaptureMouse();
        }

        #endregion
    }
}
