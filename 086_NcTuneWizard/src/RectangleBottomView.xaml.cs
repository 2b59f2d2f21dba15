/*
 * WPF user control code-behind; InitializeComponent builds its XAML-declared content when the
 * control is constructed.
 */
namespace NcTune.Wizard {
    using System.Windows.Controls;

    public partial class RectangleBottomView : UserControl {
        public RectangleBottomView() {
            InitializeComponent();
        }
    }
}
