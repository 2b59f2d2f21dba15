/*
 * Shows the pipe state and message counts of Program.Panel.UpPort in the status bar: once in the
 * constructor, then about three times a second from a Windows Forms timer whose Tick runs on the
 * UI thread.
 */
using System.Windows.Forms;
using System;

namespace Simulator
{
    public partial class FormWH201 : Form
    {
        private Timer m_timerDevice;

        public FormWH201()
        {
            InitializeComponent();

            UpdateUI(true);
            m_timerDevice = new Timer();
            m_timerDevice.Enabled = true;
            // Integer division gives 333 ms.
            m_timerDevice.Interval = 1000 / 3;
            m_timerDevice.Tick += new EventHandler(OnTimerTick);
        }

        void OnTimerTick(object sender, EventArgs e)
        {
            UpdateUI(false);
        }

        void UpdateUI(bool first_time)
        {
            // Each label starts with "(连接)" when the pipe is connected, "(断开)" when it exists but
            // is not connected, or "(无效)" when it is null, then the count with group separators,
            // e.g. 12345 as "12,345" in an en-US culture.
            labelNumofDownMessage.Text = (Program.Panel.UpPort.m_ReadPipe != null ? (Program.Panel.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.Panel.UpPort.m_NumofReadMessage.ToString("N0");
            labelNumofUpMessage.Text = (Program.Panel.UpPort.m_WritePipe != null ? (Program.Panel.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.Panel.UpPort.m_NumofWrittenMessage.ToString("N0");
            labelUpQueueLength.Text = Program.Panel.UpPort.m_NumofWaittingMessage.ToString();
        }

    }
}
