#define SMART_CONTROLS

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Controls;

namespace Bravevia.Phoenix.Wood.UI.Controls.SoftKeyBorad
{
    public class SoftKeyBoradManager : SerializableObjectBase
    {
        public static readonly DependencyProperty KeyBoardTypeProperty =
            DependencyProperty.RegisterAttached("KeyBoardType",
            typeof(KeyBoardType),
            typeof(SoftKeyBoradManager),
            new PropertyMetadata(KeyBoardType.ABC));

        public static readonly DependencyProperty UseSoftKeyBoradInputProperty =
            DependencyProperty.RegisterAttached("UseSoftKeyBoradInput",
            typeof(bool),
            typeof(SoftKeyBoradManager),
            new PropertyMetadata(false, UseSoftKeyBoradInputPropertyChangedCallback));

        private SoftKeyBoradManager(string name = "SoftKeyBoradManager") : base(name) { Load = true; }
        public static SoftKeyBoradManager Instance { get; } = new SoftKeyBoradManager();
        public static ResourceDictionary SoftKeyBoradResourceDictionary { get; }

        static SoftKeyBoradManager()
        {
            var uri = new Uri("pack://application:,,,/Bravevia.Phoenix.Wood.UI.Controls;component/SoftKeyBorad/SoftKeyBoradTheme.xaml", UriKind.RelativeOrAbsolute);
            SoftKeyBoradResourceDictionary = new ResourceDictionary() { Source = uri };
            
#if SMART_CONTROLS
            if (ControlsInput.WindowSetting == null)
            {
                ControlsInput.WindowSetting -= GetWindowWithSoftKeyBorad;
                ControlsInput.WindowSetting += GetWindowWithSoftKeyBorad;
            }
#endif
            //解决滑动变色问题
            EventManager.RegisterClassHandler(typeof(ScrollViewer), ScrollViewer.ManipulationBoundaryFeedbackEvent, new EventHandler<ManipulationBoundaryFeedbackEventArgs>((sender, e) =>
            {
                e.Handled = true;
            }));

            Window GetWindowWithSoftKeyBorad(InputDataContext o)
            {
                var d = new LuaInputMain(o);
                if (o.ValueType == typeof(double) || o.ValueType == typeof(int))
                {
                    d.Resources.Add(typeof(TextBox), SoftKeyBoradResourceDictionary["TextBox_SoftKeyBorad_NUM"]);
                }
                else
                {
                    d.Resources.Add(typeof(TextBox), SoftKeyBoradResourceDictionary["TextBox_SoftKeyBorad_ABC"]);
                }
                return d;
            }
        }

        [Param(nameof(Control))]
        [Attr(nameof(Name), "${LS:Mod.UseSoftKeyBoradInput, 是否启用软键盘输入}")]
        [Attr(nameof(Desc), "${LS:Mod.UseSoftKeyBoradInput_Desc, 是否启用软键盘输入，是: 启用；否: 不启用。}")]
        [Attr("Tag", "Manufacturer")]
        public bool UseSoftKeyBoradInput { get; set; } = false;

        public static void SetKeyBoardType(DependencyObject element, KeyBoardType value)
        {
            element.SetValue(KeyBoardTypeProperty, value);
        }
        public static KeyBoardType GetKeyBoardType(DependencyObject element)
        {
            return (KeyBoardType)element.GetValue(KeyBoardTypeProperty);
        }
        public static void SetUseSoftKeyBoradInput(DependencyObject element, bool value)
        {
            element.SetValue(UseSoftKeyBoradInputProperty, value);
        }
        public static bool GetUseSoftKeyBoradInput(DependencyObject element)
        {
            return (bool)element.GetValue(UseSoftKeyBoradInputProperty);
        }

        private static void UseSoftKeyBoradInputPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as Control;
            if (control == null) return;
            control.GotFocus -= TextBox_OpenSoftKeyBorad;
            control.MouseLeftButtonDown -= TextBox_OpenSoftKeyBorad;
            control.PreviewMouseLeftButtonDown -= TextBox_OpenSoftKeyBorad;

            control.LostFocus -= TextBox_CloseSoftKeyBorad;
            control.Unloaded -= TextBox_CloseSoftKeyBorad;

            control.GotFocus += TextBox_OpenSoftKeyBorad;
            control.MouseLeftButtonDown += TextBox_OpenSoftKeyBorad;
            control.PreviewMouseLeftButtonDown += TextBox_OpenSoftKeyBorad;

            control.LostFocus += TextBox_CloseSoftKeyBorad;
            control.Unloaded += TextBox_CloseSoftKeyBorad;
        }

        private static void TextBox_OpenSoftKeyBorad(object sender, RoutedEventArgs e)
        {
            if (sender is Control c && c.IsEnabled && (!(sender is TextBoxBase txt) || !txt.IsReadOnly) && Instance.UseSoftKeyBoradInput)
            {
                SoftKeyBoradPopup.Open(c, ((DependencyObject)sender).GetValue(KeyBoardTypeProperty) as KeyBoardType? ?? KeyBoardType.ABC);
            }
        }
        private static void TextBox_CloseSoftKeyBorad(object sender, RoutedEventArgs e)
        {
            SoftKeyBoradPopup.Close();
        }
    }
}
