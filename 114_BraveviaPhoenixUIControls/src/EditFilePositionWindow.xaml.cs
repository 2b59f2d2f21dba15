/*
 * Small dialog that asks for a line number and hands it to an editor control. The text box is
 * bound to LineNo through the window's own DataContext; the setter stores any text and shows a
 * warning beside it when the text is not an integer. The button parses the text again, and only a
 * valid integer is passed to Target, after which the dialog closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// EditFilePositionWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EditFilePositionWindow : Window, INotifyPropertyChanged
    {
        string lineno = string.Empty;
        public EditFilePositionWindow()
        {
            // Assumes the application already has a main window, whose icon is reused.
            this.Icon = Application.Current.MainWindow.Icon;
            InitializeComponent();
            this.DataContext = this;
            this.texbox1.SelectAll();
            this.texbox1.Focus();
        }
        internal EditFileControl Target { get; set; }
        public string LineNo
        {
            get
            {
                return this.lineno;
                
            }
            set
            {
                // Text is stored even when invalid, so the user's typing is kept; blank text
                // clears the warning but is still rejected on confirm.
                int _out = 0;
                if (int.TryParse(value, out _out) || string.IsNullOrEmpty(value.Trim()))
                {
                    this.lineno = value;
                    this.WarnInfo.Text = string.Empty;
                }
                else
                {
                    this.lineno = value;
                    this.WarnInfo.Text = Localizer.LS("UI.Controls.Xaml_InputInter", "不是整数或超过了整数最大值！");
                }             
                this.OnPropertyChanged("LineNo");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyname)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (this.Target == null) { return; }
            int _out = 0;
            // For example, "12" passes as 12, while "", "abc" or a value beyond int.MaxValue shows
            // the warning and reselects the text.
            if (!int.TryParse(this.LineNo, out _out))
            {
                this.texbox1.SelectAll();
                this.texbox1.Focus();

                this.WarnInfo.Text = Localizer.LS("UI.Controls.Xaml_InputInter", "不是整数或超过了整数最大值！");
                return;
            }
            // The number is set before PositionLine, so the line is in place before the flag is
            // raised.
            this.Target.PositionLineNo = _out;
            this.Target.PositionLine = true;
            this.Close();
        }
    }
}
