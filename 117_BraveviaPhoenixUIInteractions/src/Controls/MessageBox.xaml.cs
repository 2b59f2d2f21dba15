using System;
using System.Windows;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.UI.Interactions.Controls
{
    /// <summary>
    /// A Custom Message Box that is during runtime
    /// </summary>
    internal partial class CustomMessageBoxWindow : Window
    {
        #region Property
        /// <summary>
        /// Caption to be displayed
        /// </summary>
        internal string Caption
        {
            set
            {
                this.Title = value;
            }

            get
            {
                return this.Title;
            }
        }

        /// <summary>
        /// Message to be displayed
        /// </summary>
        internal string Message
        {
            set
            {
                this.TextBlock_Message.Text = value;
            }

            get
            {
                return this.TextBlock_Message.Text;
            }
        }

        /// <summary>
        /// Ok Button Text.
        /// </summary>
        internal string OkButtonText
        {
            set
            {
                // A null text throws here, because the extension calls Contains on it.
                this.Label_Ok.Content = value.TryAddKeyboardAccellerator();
            }

            get
            {
                // Returns the label content as stored, with any underscore still in it, for
                // example "_OK" from the XAML.
                return this.Label_Ok.Content.ToString();
            }
        }

        /// <summary>
        /// Cancel Button Text
        /// </summary>
        internal string CancelButtonText
        {
            set
            {
                this.Label_Cancel.Content = value.TryAddKeyboardAccellerator();
            }

            get
            {
                return this.Label_Cancel.Content.ToString();
            }
        }

        /// <summary>
        /// Yes Button Text
        /// </summary>
        internal string YesButtonText
        {
            set
            {
                this.Label_Yes.Content = value.TryAddKeyboardAccellerator();
            }

            get
            {
                return this.Label_Yes.Content.ToString();
            }
        }

        /// <summary>
        /// No Button Text
        /// </summary>
        internal string NoButtonText
        {
            set
            {
                this.Label_No.Content = value.TryAddKeyboardAccellerator();
            }

            get
            {
                return this.Label_No.Content.ToString();
            }
        }

        /// <summary>
        /// Message box result
        /// </summary>
        public System.Windows.MessageBoxResult Result { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor with just a message to be displayed
        /// </summary>
        /// <param name="message">Message to be displayed</param>
        internal CustomMessageBoxWindow(string message)
        {
            InitializeComponent();
            // Needs Application.Current.MainWindow to be set. With no main window this line throws
            // before the dialog is built.
            this.Icon = Application.Current.MainWindow.Icon;

            //Set Message from params
            this.Message = message;
            // The XAML leaves the 32x32 image visible. Without collapsing it, an empty slot and
            // its margin would push the message to the right.
            this.Image_MessageBox.Visibility = Visibility.Collapsed;

            this.DisplayButtons(MessageBoxButton.OK);
        }

        /// <summary>
        /// Constructor with a message to be displayed and caption
        /// </summary>
        /// <param name="message">Message to be displayed</param>
        /// <param name="caption">Caption to be displayed</param>
        internal CustomMessageBoxWindow(string message, string caption)
        {
            InitializeComponent();
            this.Icon = Application.Current.MainWindow.Icon;

            //Set Message and Caption from params
            this.Message = message;
            this.Caption = caption;
            this.Image_MessageBox.Visibility = Visibility.Collapsed;

            this.DisplayButtons(MessageBoxButton.OK);
        }

        /// <summary>
        /// Constructor with message, caption and button to be displayed
        /// </summary>
        /// <param name="message">Message to be displayed</param>
        /// <param name="caption">Caption to be displayed</param>
        /// <param name="button">Buttons to be displayed</param>
        internal CustomMessageBoxWindow(string message, string caption, System.Windows.MessageBoxButton button)
        {
            InitializeComponent();
            this.Icon = Application.Current.MainWindow.Icon;

            //Set Message and Caption from params
            this.Message = message;
            this.Caption = caption;
            this.Image_MessageBox.Visibility = Visibility.Collapsed;

            this.DisplayButtons(button);
        }
        

        /// <summary>
        /// Constructor with message, caption and image to be displayed
        /// </summary>
        /// <param name="message">Message to be displayed</param>
        /// <param name="caption">Caption to be displayed</param>
        /// <param name="image">Image to be displayed</param>
        internal CustomMessageBoxWindow(string message, string caption, System.Windows.MessageBoxImage image)
        {
            InitializeComponent();
            this.Icon = Application.Current.MainWindow.Icon;

            //Set Message and Caption from params
            this.Message = message;
            this.Caption = caption;

            // DisplayImage collapses the image itself for None, so no collapse is needed before
            // it.
            this.DisplayImage(image);
            this.DisplayButtons(MessageBoxButton.OK);
        }

        /// <summary>
        /// Constructor with message, caption, button and image to be displayed
        /// </summary>
        /// <param name="message">Message to be displayed</param>
        /// <param name="caption">Caption to be displayed</param>
        /// <param name="button">Buttons to be displayed</param>
        /// <param name="image">Image to be displayed</param>
        internal CustomMessageBoxWindow(string message, string caption, System.Windows.MessageBoxButton button, System.Windows.MessageBoxImage image)
        {
            InitializeComponent();
            this.Icon = Application.Current.MainWindow.Icon;

            //Set Message and Caption from params
            this.Message = message;
            this.Caption = caption;
            // DisplayImage sets the final visibility in every case, so this collapse is always
            // overwritten.
            this.Image_MessageBox.Visibility = Visibility.Collapsed;

            this.DisplayButtons(button);
            this.DisplayImage(image);
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// This useful function displays the buttons (loads them into UI) based on the MessageBoxButton param
        /// </summary>
        /// <param name="button">MessageBoxButton that is sent to the MessageBox</param>
        private void DisplayButtons(System.Windows.MessageBoxButton button)
        {
            // Each branch sets the visibility of all four buttons and focuses the first one, OK or
            // Yes. That focus is what lets Enter pick a result in OnPreviewKeyDown. Any value
            // outside the three named sets falls through to the OK-only layout.
            switch (button)
            {
                case MessageBoxButton.OKCancel:
                    this.Button_OK.Visibility = Visibility.Visible;
                    this.Button_OK.Focus();
                    this.Button_Cancel.Visibility = Visibility.Visible;
                    this.Button_Yes.Visibility = Visibility.Collapsed;
                    this.Button_No.Visibility = Visibility.Collapsed;
                    break;

                case MessageBoxButton.YesNo:
                    this.Button_Yes.Visibility = Visibility.Visible;
                    this.Button_Yes.Focus();
                    this.Button_No.Visibility = Visibility.Visible;
                    this.Button_No.IsCancel = true;

                    this.Button_OK.Visibility = Visibility.Collapsed;
                    this.Button_Cancel.Visibility = Visibility.Collapsed;
                    break;

                case MessageBoxButton.YesNoCancel:
                    this.Button_Yes.Visibility = Visibility.Visible;
                    this.Button_Yes.Focus();
                    this.Button_No.Visibility = Visibility.Visible;
                    this.Button_Cancel.Visibility = Visibility.Visible;

                    this.Button_OK.Visibility = Visibility.Collapsed;
                    break;

                default:
                    this.Button_OK.Visibility = Visibility.Visible;
                    this.Button_OK.Focus();

                    this.Button_Yes.Visibility = Visibility.Collapsed;
                    this.Button_No.Visibility = Visibility.Collapsed;
                    this.Button_Cancel.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// This useful function displays the image (loads them into UI) based on the MessageBoxImage param
        /// </summary>
        /// <param name="image">MessageBoxImage that is sent to this control</param>
        private void DisplayImage(MessageBoxImage image)
        {
            // Returns before Source is assigned, so with None the image stays empty and takes no
            // space.
            if (image == MessageBoxImage.None)
            {
                this.Image_MessageBox.Visibility = Visibility.Collapsed;
                return;
            }

            System.Drawing.Icon displayIcon;
            // Every named MessageBoxImage member reaches one of these cases. Error and Stop share
            // Hand's value, Warning shares Exclamation's and Information shares Asterisk's, so the
            // default only catches values outside the enum.
            switch (image)
            {
                case MessageBoxImage.Exclamation: displayIcon = System.Drawing.SystemIcons.Exclamation; break;
                case MessageBoxImage.Hand: displayIcon = System.Drawing.SystemIcons.Hand; break;
                case MessageBoxImage.Asterisk: displayIcon = System.Drawing.SystemIcons.Information; break;
                case MessageBoxImage.Question: displayIcon = System.Drawing.SystemIcons.Question; break;
                default: displayIcon = System.Drawing.SystemIcons.Information; break;

            }
            // We use this static method to convert the System.Drawing.Icon to a usable ImageSource
            this.Image_MessageBox.Source = Util.ToImageSource(displayIcon);
            this.Image_MessageBox.Visibility = Visibility.Visible;
        }
        #endregion

        #region Button Event Handlers
        /// <summary>
        /// Event handler for Ok Button click
        /// </summary>
        /// <param name="sender">Button_Ok</param>
        /// <param name="e">EventArgs</param>
        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            // Result is set before Close, so a caller that reads it after ShowDialog returns sees
            // the chosen button. Closing through the title bar leaves Result at its default,
            // MessageBoxResult.None.
            this.Result = System.Windows.MessageBoxResult.OK;
            this.Close();
        }

        /// <summary>
        /// Event handler for Cancel Button click
        /// </summary>
        /// <param name="sender">Button_Cancel</param>
        /// <param name="e">EventArgs</param>
        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Result = System.Windows.MessageBoxResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Event handler for Yes Button click
        /// </summary>
        /// <param name="sender">Button_Yes</param>
        /// <param name="e">EventArgs</param>
        private void Button_Yes_Click(object sender, RoutedEventArgs e)
        {
            this.Result = System.Windows.MessageBoxResult.Yes;
            this.Close();
        }

        /// <summary>
        /// Event handler for No Button click
        /// </summary>
        /// <param name="sender">Button_No</param>
        /// <param name="e">EventArgs</param>
        private void Button_No_Click(object sender, RoutedEventArgs e)
        {
            this.Result = System.Windows.MessageBoxResult.No;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Handler for preview key down event
        /// </summary>
        /// <param name="e">EventArgs event</param>
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // While Alt is held, WPF reports the key as Key.System and puts the real key in
            // SystemKey, so both are checked. Escape always gives Cancel, whichever button set is
            // shown.
            if (e.Key == Key.Escape || e.SystemKey == Key.Escape)
            {
                this.Result = System.Windows.MessageBoxResult.Cancel;
                this.Close();

                e.Handled = true;
            }

            // Key.Enter and Key.Return are the same value. Enter answers with whichever visible
            // button has focus.
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                if (this.Button_OK.Visibility == Visibility.Visible && this.Button_OK.IsFocused)
                {
                    this.Result = System.Windows.MessageBoxResult.OK;
                   
                }
                else if (this.Button_Yes.Visibility == Visibility.Visible && this.Button_Yes.IsFocused)
                {
                    this.Result = System.Windows.MessageBoxResult.Yes;
                }
                else if (this.Button_No.Visibility == Visibility.Visible && this.Button_No.IsFocused)
                {
                    this.Result = System.Windows.MessageBoxResult.No;
                }
                else if (this.Button_Cancel.Visibility == Visibility.Visible && this.Button_Cancel.IsFocused)
                {
                    this.Result = System.Windows.MessageBoxResult.Cancel;
                }
                else
                {
                    // Nothing matched, so the key is left unhandled and routes on as usual.
                    return;
                }
                // Setting Handled stops the rest of the key routing, so later KeyDown handlers do
                // not see this key.
                this.Close();
                e.Handled = true;
            }
        }
    }

    internal static class Util
    {
        /// <summary>
        /// Wraps the icon's native handle, so the icon must not be disposed before this call.
        /// Int32Rect.Empty takes the whole image, and the empty size options keep its native size.
        /// </summary>
        internal static System.Windows.Media.ImageSource ToImageSource(this System.Drawing.Icon icon)
        {
            return Imaging.CreateBitmapSourceFromHIcon(
                icon.Handle,
                System.Windows.Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
        }

        internal static string TryAddKeyboardAccellerator(this string input)
        {
            if (input.Contains("_"))
            {
                return input;
            }
            else
            {
                return input;
            }
        }
    }
}
