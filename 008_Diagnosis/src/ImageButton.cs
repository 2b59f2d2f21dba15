/*
 * A Button with an extra Source dependency property that holds an image, so templates or bindings
 * can supply the picture.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Diagnosis
{
    public class ImageButton: Button
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source",
            typeof(ImageSource), typeof(ImageButton));

        public ImageSource Source
        {
            get { return (ImageSource) GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
    }
}
