/*
 * Shows MessageBoxWindow as a modal dialog and returns the button the user pressed. Show fills in
 * the text, the title and an optional icon, and collapses each button whose text is empty. It
 * hooks Loaded so the window height follows the message's extent. It then blocks in ShowDialog
 * until the window closes and reads the window's Result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.Windows.Interop;


namespace Packup.Library
{
    public class SetupMessageBox
    {
        public string Caption { get; internal set; }
        public string MessageBoxText { get; internal set; }
        public string Button1Text { get; internal set; }
        public string Button2Text { get; internal set; }        
        public string Button3Text { get; internal set; }

        public SetupMessageBoxButton Show(string messageBoxText, string caption, Bitmap image,  string button1Text = "", string button2Text ="", string button3Text ="")
        {
            var w = new MessageBoxWindow();
            if (image != null)
            {
                // Converts the GDI+ bitmap to a WPF BitmapSource through an HBITMAP handle.
                BitmapSource icon = Imaging.CreateBitmapSourceFromHBitmap(
                            image.GetHbitmap(),
                            IntPtr.Zero,
                            Int32Rect.Empty,
                            BitmapSizeOptions.FromEmptyOptions());
                w.MessageTypeIcon.Source = icon;
                w.MessageTypeIcon.Width = icon.Width;
                w.MessageTypeIcon.Height = icon.Height;
                // Narrows the text area by the icon's width so the text and icon fit side by side.
                // A MaxWidth of 400 with a 32-wide icon leaves 368.
                w.MessageContent.MaxWidth = w.MessageContent.MaxWidth - icon.Width;
            }
            w.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            w.MessageTypeIcon = null;
            w.MessageContent.Text = messageBoxText;
            w.Title = caption;

            // Subscribed before ShowDialog, which is what raises Loaded.
            w.Loaded += Window_Loaded;
            // An empty text collapses the button, so it takes no layout space and cannot be
            // clicked.
            if (!string.IsNullOrEmpty(button1Text))
            {
                w.Button1.Content = button1Text;
            }
            else
            {
                w.Button1.Visibility = System.Windows.Visibility.Collapsed;
            }

            if (!string.IsNullOrEmpty(button2Text))
            {
                w.Button2.Content = button2Text;
            }
            else
            {
                w.Button2.Visibility = System.Windows.Visibility.Collapsed;
            }

            if (!string.IsNullOrEmpty(button3Text))
            {
                w.Button3.Content = button3Text;
            }
            else
            {
                w.Button3.Visibility = System.Windows.Visibility.Collapsed;
            }

            w.ShowDialog();
            // Read after the dialog has closed. The window's click handlers set it, so closing by
            // other means returns its default value.
            return w.Result;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var window = sender as MessageBoxWindow;
            if (window != null)
            {
                // The height is a fixed 130 plus the message's full content height. An extent of
                // 48 gives 178.
                window.Height = 130.0 + window.MessageContent.ExtentHeight;
            }
        }
    }
}
