/*
 * Shows a modal dialog that holds a filter on/off flag and a sample interval, and binds it to the
 * window itself. The constructor copies the main window's icon and sets DataContext only on
 * Loaded. Only SampleInterval raises PropertyChanged. The button closes the dialog with
 * DialogResult true, so a caller of ShowDialog can read both properties afterwards.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// SetBitPortWaveFilterWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SetBitPortWaveFilterWindow : Window, INotifyPropertyChanged
    {
        public SetBitPortWaveFilterWindow()
        {
            this.Icon = System.Windows.Application.Current.MainWindow.Icon;
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(SetBitPortWaveFilterWindow_Loaded);
        }

        void SetBitPortWaveFilterWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Bindings in the XAML resolve against this window only from Loaded onward.
            this.DataContext = this;
        }

        /// <summary>
        /// 表示是否启用消抖
        /// </summary>
        public bool IsEnableFilter { get; set; }

        /// <summary>
        /// The sample interval starts at 1.
        /// </summary>
        private ushort interval=1;
        /// <summary>
        /// 采样间隔
        /// </summary>
        public ushort SampleInterval
        {
            get { return interval; }
            set { interval = value; OnPropertyChanged("SampleInterval"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyname)
        {
            if (PropertyChanged == null)
            {
                return;
            }
            PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

       
    }
}
