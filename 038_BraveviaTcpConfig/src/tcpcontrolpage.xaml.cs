/*
 * Hosts a DataGridPage named dataGridPage and wires the surrounding controls to it. The clear
 * button passes the date picker's value to dataGridPage.Clear and shows how many items were
 * removed, and pressing Enter inside the group box goes to the query handler. Changing the TCP
 * enable option only shows a restart message. On load, a private ownerWindow field of the
 * logClearTime parameter button is reset through reflection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;
using Bravevia.Tcp;
using System.Reflection;

namespace Bravevia.TcpConfig
{
    public partial class TcpControlPage : UserControl
    {
        public TcpControlPage()
        {
            InitializeComponent();

            this.Loaded += TcpControlPage_Loaded;
        }

        private void TcpControlPage_Loaded(object sender, RoutedEventArgs e)
        {
			ClearBinding();
        }

        private void TcpEnableCheckChanged(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(Localizer.LS("Bravevia.Tcp.ParamChangedReStarted", "参数设置成功，重启生效！"), "MelroRix",
                MessageBoxButton.OK);
        }

        private void GroupBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                btnQuery_Click(sender, e);
            }
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
			
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClickBeforeData(sender, e, dtClearEnd.SelectedDate);
        }

        private void dataGridPage_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        void ClickBeforeData(object sender, RoutedEventArgs e,DateTime? selectedDate)
        {
            // Emptied first, so both branches below replace the previous tip.
            txbClearTip.Text = string.Empty;
            if (selectedDate != null)
            {
                var count = dataGridPage.Clear(selectedDate.Value);
                // With the default strings, clearing 12 items shows 清理12条.
                txbClearTip.Text = string.Format("{0}{1}{2}", Localizer.LS("Bravevia.Tcp.Clear", "清理"), count, Localizer.LS("Bravevia.Tcp.ItemCount", "条"));
            }
            else
            {
                txbClearTip.Text = Localizer.LS("Bravevia.Tcp.Tcptic.SelectDate", "请选择日期");
            }
        }

		void ClearBinding()
		{
			// GetField returns null when no such field exists, so the check below skips the reset
			// instead of throwing; the field is cleared only while it holds a Window.
			var fi = typeof(Bravevia.Phoenix.UI.Controls.ParameterButton).GetField("ownerWindow", BindingFlags.Instance | BindingFlags.NonPublic);
			if (fi != null && fi.GetValue(logClearTime) is Window)
			{
				fi.SetValue(logClearTime, null);
			}
		}
    }
}
