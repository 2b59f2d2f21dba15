namespace NcTune.Encoder
{
    /// <summary>Panel of EncoderView (plainest form, see AbsoluteEncoderView.xaml).</summary>
    public partial class AbsoluteEncoderView
    {
        public AbsoluteEncoderView()
        {
            InitializeComponent();
        }
    }
}
