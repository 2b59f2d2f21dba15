/*
 * Find-and-replace dialog for an editor control. Both actions copy FindText and ReplaceText to
 * Target. Finding sets FindNext, while replacing sets Replace and then FindNext. When the search
 * text has changed, Cancel is set and the caret goes back to the start of the document, so the new
 * text is searched from the top. The Right arrow key finds, End replaces, and closing the dialog
 * sets Cancel on the target.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// EditReplaceWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EditReplaceWindow : Window
    {
        string lastfindtext = string.Empty;
        public EditReplaceWindow()
        {
            this.Icon = Application.Current.MainWindow.Icon;
            InitializeComponent();
            this.DataContext = this;
            this.Closed += new EventHandler(EditReplaceWindow_Closed);
            this.Loaded += new RoutedEventHandler(EditReplaceWindow_Loaded);
            this.OldContent.SelectAll();
            this.OldContent.Focus();
        }

        void EditReplaceWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Window w = Window.GetWindow(this);
            // Removing before adding keeps exactly one handler if Loaded fires again.
            w.PreviewKeyDown -= new KeyEventHandler(W_PreviewKeyDown);
            w.PreviewKeyDown += new KeyEventHandler(W_PreviewKeyDown);
        }

        /// <summary>
        /// Handled at window level in the preview phase, so these keys act even while a text box
        /// has focus. End therefore cannot move the caret to the end of a text box here.
        /// </summary>
        private void W_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Right)
            {
                ToFind();
                return;
            }
            if (e.Key == Key.End)
            {
                ToReplace();
                return;
            }
            
        }

        private void EditReplaceWindow_Closed(object sender, EventArgs e)
        {
            if (this.Target == null) { return; }
            this.Target.Cancel = true;
        }
        public EditFileControl Target { get; set; }
        public string FindText { get; set; }
        public string ReplaceText { get; set; }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.ToFind();
        }

        private void ToFind()
        {
            if (this.Target == null) { return; }
            if (this.lastfindtext != this.FindText)
            {
                this.Target.Cancel = true;
                this.Target.CaretPosition = this.Target.Document.ContentStart;
                this.lastfindtext = this.FindText;

            }
            this.Target.FindString = this.FindText;
            // ReplaceString is passed on finding too, so the target always holds the current
            // replacement text.
            this.Target.ReplaceString = this.ReplaceText;
            this.Target.FindNext = true;

            this.OldContent.Focus();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            ToReplace();
        }
        private void ToReplace()
        {
            if (this.Target == null) { return; }
            // An empty search text resets the position on every replace, even when it has not
            // changed.
            if (this.lastfindtext != this.FindText || string.IsNullOrEmpty(this.FindText))
            {
                this.Target.Cancel = true;
                this.Target.CaretPosition = this.Target.Document.ContentStart;
                this.lastfindtext = this.FindText;

            }
            this.Target.FindString = this.FindText;
            this.Target.ReplaceString = this.ReplaceText;
            // Assigns the search text, replacement text and Replace flag before FindNext, the same
            // order ToFind uses for its values.
            this.Target.Replace = true;
            this.Target.FindNext = true;

            this.OldContent.Focus();
        }
    }

}
