/*
 * Same pattern: a WPF user control whose constructor loads its layout from XAML.
 */
namespace NcTune.Wizard {
    using System.Windows.Controls;

    public partial class RectangleFrameView : UserControl {
        public RectangleFrameView() {
            InitializeComponent();
        }
    }
}
