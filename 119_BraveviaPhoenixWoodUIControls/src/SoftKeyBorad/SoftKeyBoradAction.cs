/*
 * A trigger action that opens, closes or rebuilds the one shared soft-keyboard popup. IsOpen
 * chooses between opening and closing, Type chooses the layout, and PlacementTarget sets where the
 * popup appears. IsReLoad disposes the popup before the open or close.
 */
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Bravevia.Phoenix.Wood.UI.Controls;

namespace Bravevia.Phoenix.Wood.UI.Controls.SoftKeyBorad
{
    public class SoftKeyBoradAction : TriggerAction<DependencyObject>
    {
        public KeyBoardType Type { get; set; } = KeyBoardType.ABC;

        public bool IsOpen { get; set; }

        public bool IsReLoad { get; set; }

        /// <summary>
        /// 获取或设置PlacementTarget
        /// </summary>
        public FrameworkElement PlacementTarget
        {
            get { return GetValue(PlacementTargetProperty) as FrameworkElement; }
            set { SetValue(PlacementTargetProperty, value); }
        }

        /// <summary>
        /// The property is registered as object, but the getter casts to FrameworkElement, so a
        /// value that is not an element reads back as null.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty =
            DependencyProperty.Register("PlacementTarget", typeof(object), typeof(SoftKeyBoradAction), null);

        protected override void Invoke(object parameter)
        {
            // An open request without reload does nothing when the popup is already open. A close
            // request always reaches Close.
            if (!IsReLoad && IsOpen && (SoftKeyBoradPopup.Instance.IsOpen == IsOpen))
            {
                return;
            }

            if (IsReLoad)
            {
                SoftKeyBoradPopup.Dispose();
            }

            if (IsOpen)
            {
                SoftKeyBoradPopup.Open(PlacementTarget, this.Type);
            }
            else
            {
                SoftKeyBoradPopup.Close();
            }
        }
    }
}
