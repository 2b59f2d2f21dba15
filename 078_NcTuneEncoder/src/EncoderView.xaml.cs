/*
 * Code-behind for an encoder settings view. Three button handlers each pass a fixed index to
 * Check_Click, which stores the chosen encoder type in a field and makes one of three toggles
 * checked and one of three panels visible. A further button opens a dialog that hosts a new
 * CaculateThreadPitch control.
 */
using System.Data;
using System.Text;
using System.Windows;
using NcTune.Encoder;
using NcTune.DialogBox;
using ICSharpCode.Core;

namespace NcTune.Encoder
{
    /// <summary>
    /// Interaction logic for EncoderView.xaml
    /// </summary>
    public partial class EncoderView
    {

        /// <summary>
        /// Only Check_Click sets this field. Until one of the three buttons is clicked, it keeps
        /// the enum's default value.
        /// </summary>
        EncoderType encoderType;
        public EncoderView()
        {
            InitializeComponent();
        }

        private void NoBtnAuth_Click(object sender, RoutedEventArgs e)
        {
            Check_Click(1);
        }

        private void AbBtnAuth_Click(object sender, RoutedEventArgs e)
        {
            Check_Click(2);
        }

        private void InBtnAuth_Click(object sender, RoutedEventArgs e)
        {
            Check_Click(3);
        }

        /// <summary>
        /// Index 1, 2 and 3 map to NoEncoder, AbsoluteEncoder and IncrementalEncoder. Each case
        /// sets all three toggles and all three panels, so exactly one of each ends up checked or
        /// visible. Any other index falls to default and changes nothing; for example,
        /// Check_Click(4) leaves the earlier selection in place.
        /// </summary>
        private void Check_Click(int i)
        {
            switch (i)
            {
                case 1:
                    encoderType = EncoderType.NoEncoder;
                    NoEncoder.IsChecked = true;
                    AbsoluteEncoder.IsChecked = false;
                    IncrementalEncoder.IsChecked = false;
                    NoEncoderView.Visibility = Visibility.Visible;
                    AbsoluteEncoderView.Visibility = Visibility.Collapsed;
                    IncrementalEncoderView.Visibility = Visibility.Collapsed;
                    break;
                case 2:
                    encoderType = EncoderType.AbsoluteEncoder;
                    NoEncoder.IsChecked = false;
                    AbsoluteEncoder.IsChecked = true;
                    IncrementalEncoder.IsChecked = false;

                    NoEncoderView.Visibility = Visibility.Collapsed;
                    AbsoluteEncoderView.Visibility = Visibility.Visible;
                    IncrementalEncoderView.Visibility = Visibility.Collapsed;
                    break;
                case 3:
                    encoderType = EncoderType.IncrementalEncoder;
                    NoEncoder.IsChecked = false;
                    AbsoluteEncoder.IsChecked = false;
                    IncrementalEncoder.IsChecked = true;

                    NoEncoderView.Visibility = Visibility.Collapsed;
                    AbsoluteEncoderView.Visibility = Visibility.Collapsed;
                    IncrementalEncoderView.Visibility = Visibility.Visible;
                    break;
                default:
                    break;
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            ShowCaculate();
        }
        private void ShowCaculate()
        {
            // Each click builds a fresh control, so no values carry over from an earlier dialog.
            Encoder.DialogBox.CaculateThreadPitch c = new DialogBox.CaculateThreadPitch();
            // The dialog title is read by resource key each time the dialog opens.
            Input.ShowSingleDialog(ResourceService.GetString("NcTune.Encoder.Calculate"), c, null);
        }
    }
}
