/*
 * Shows a centered window whose bindings read from the given InnerQECStudyViewModel, using the
 * font size from the UI settings; its button handler just closes it.
 */
using System.Windows;
using System.Windows.Controls;

namespace NcTune.QEC
{
    /// <summary>
    /// QuardranterrorList.xaml 的交互逻辑
    /// </summary>
    public partial class ErrorListWindow : Window
    {
        public ErrorListWindow(InnerQECStudyViewModel innerQEC)
        {
            InitializeComponent();
            
            this.FontSize = NcTune.PropertyNcTuneUI.NcTuneUIManager.GetSettingFontSize();
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.DataContext = innerQEC;

        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

    }
}
