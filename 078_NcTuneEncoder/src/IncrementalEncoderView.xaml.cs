namespace NcTune.Encoder
{
    /// <summary>Panel of EncoderView (plainest form, see IncrementalEncoderView.xaml).</summary>
    public partial class IncrementalEncoderView
    {
        public IncrementalEncoderView()
        {
            InitializeComponent();
        }
    }
}
