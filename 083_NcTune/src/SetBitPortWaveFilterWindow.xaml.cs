/*
 * A modal dialog whose IsEnableFilter and SampleInterval the caller sets before ShowDialog and
 * reads back afterwards. It becomes its own DataContext once loaded, so the XAML binds to those
 * two properties. Its button sets DialogResult to true, and that is how the caller tells a
 * confirmed edit from a cancelled one.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NcTune
{
    /// <summary>
    /// SetBitPortWaveFilterWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SetBitPortWaveFilterWindow : Window, INotifyPropertyChanged
    {
        public SetBitPortWaveFilterWindow()
        {
            InitializeComponent();
            Loaded += SetBitPortWaveFilterWindow_Loaded;
        }

        void SetBitPortWaveFilterWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Assigned on Loaded, which comes after the caller has set the properties, so the
            // bindings show those initial values.
            DataContext = this;
        }
        /// <summary>是否使能过滤</summary>
        public bool IsEnableFilter { get; set; }

        /// <summary>
        /// Defaults to 1 when the caller sets no interval.
        /// </summary>
        private ushort interval = 1;
        /// <summary>采样间隔(ms)</summary>
        public ushort SampleInterval
        {
            get
            {
                return interval;
            }
            set
            {
                interval = value;
                NotifyPropertyChanged("SampleInterval");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyname)
        {
            if (PropertyChanged == null) return;
            PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Makes ShowDialog return true, the only result the view model applies.
            this.DialogResult = true;
            this.Close();
        }
    }
}
