/*
 * Find dialog for an editor control. Each search, from the button or the Right arrow key, copies
 * FindText into Target.FindString and sets FindNext to true. When the text differs from the
 * previous search, the caret is moved to the start of the document and Cancel is set first, so the
 * new search starts from the top. Closing the dialog sets Cancel on the target.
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
    /// EditFindWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EditFindWindow : Window
    {
        string lastfindtext = string.Empty;
        public EditFindWindow()
        {
            this.Icon = Application.Current.MainWindow.Icon;
            InitializeComponent();
            this.DataContext = this;
            this.Closed += new EventHandler(EditFindWindow_Closed);
            this.Loaded += new RoutedEventHandler(EditFindWindow_Loaded);
            this.FindContent.SelectAll();
            this.FindContent.Focus();
        }

        void EditFindWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Window w = Window.GetWindow(this);
            // Window.GetWindow(this) is this dialog itself. Removing before adding keeps one
            // subscription if Loaded fires more than once.
            w.PreviewKeyDown -= new KeyEventHandler(W_PreviewKeyDown);
            w.PreviewKeyDown += new KeyEventHandler(W_PreviewKeyDown);
        }

        /// <summary>
        /// PreviewKeyDown is handled on the window, so Right triggers a search even while the caret
        /// is inside the text box.
        /// </summary>
        private void W_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Right)
            {
                ToFind();
            }
        }

        private void EditFindWindow_Closed(object sender, EventArgs e)
        {
            if (this.Target==null) { return; }
            this.Target.Cancel = true;
        }
        public EditFileControl Target { get; set; }
        public string FindText { get; set; }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.ToFind();
        }
        private void ToFind()
        {
            if (this.Target == null) { return; }
            // Only a change of search text resets the position; repeating the same text continues
            // from the current caret.
            if (this.lastfindtext != this.FindText)
            {
                this.Target.CaretPosition = this.Target.Document.ContentStart;
                this.Target.Cancel = true;
                this.lastfindtext = this.FindText;

            }
            this.Target.FindString = this.FindText;
            this.Target.FindNext = true;

            this.FindContent.Focus();
        }
    }
}
