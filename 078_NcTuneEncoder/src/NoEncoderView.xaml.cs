namespace NcTune.Encoder
{
    /// <summary>Panel of EncoderView (plainest form, see NoEncoderView.xaml).</summary>
    public partial class NoEncoderView
    {
        public NoEncoderView()
        {
            InitializeComponent();
        }
    }
}
