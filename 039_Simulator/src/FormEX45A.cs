/*
 * Mirrors the shared simulated EX45A device object held in Program.EX45A. Changes the user makes
 * to the input check boxes and track bars are written straight into the device's fields. A 333 ms
 * timer repeatedly calls UpdateUI, which copies the device's outputs, analog values and pipe
 * status back into labels and read-only check boxes. The constructor must build the control arrays
 * before its first UpdateUI call, because UpdateUI indexes those arrays.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    public partial class FormEX45A : Form
    {
        #region 界面

        /// <summary>
        /// Binds the designer controls into the X, Y, E and S arrays, sized from the device's port
        /// arrays, so later code can index them in parallel with the device state.
        /// </summary>
        public FormEX45A()
        {
            InitializeComponent();
            int xcount = Program.EX45A.InPorts.Length;
            int ycount = Program.EX45A.OutPorts.Length;
            int pwmcount = Program.EX45A.PWMEnables.Length;
            int Scount = Program.EX45A.Voltage_Selects.Length;
            X = new CheckBox[xcount];
            Y = new CheckBox[ycount];
            E = new CheckBox[pwmcount];
            S = new CheckBox[Scount];
            // Controls are found by generated name, such as index 3 giving "X03". Each device
            // array must therefore not be longer than the set of matching designer controls,
            // because ctr[0] is read without checking that anything was found.
            for (int i = 0; i < xcount; ++i)
            {
                string name = string.Format("X{0:d2}", i);
                Control[] ctr = Controls.Find(name, true);
                X[i] = (CheckBox)ctr[0];
            }
            for (int i = 0; i < ycount; ++i)
            {
                string name = string.Format("Y{0:d2}", i);
                Control[] ctr = Controls.Find(name, true);
                Y[i] = (CheckBox)ctr[0];
            }
            for (int i = 0; i < pwmcount; ++i)
            {
                string name = string.Format("PWME{0}", i);
                Control[] ctr = Controls.Find(name, true);
                E[i] = (CheckBox)ctr[0];
            }
            for (int i = 0; i < Scount; ++i)
            {
                string name = string.Format("VoltageSelect{0}", i);
                Control[] ctr = Controls.Find(name, true);
                S[i] = (CheckBox)ctr[0];
            }
            // The true argument also pushes the device's initial input states into the X check
            // boxes.
            UpdateUI(true);
            // At 333 ms the display refreshes about three times per second.
            m_timerDevice = new Timer();
            m_timerDevice.Enabled = true;
            m_timerDevice.Interval = 333;
            m_timerDevice.Tick += OnTimerTick;
        }

        #endregion 界面

        #region 响应事件

        private void InPort_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // XNN
            int index = int.Parse(cb.Text.Substring(1));
            Program.EX45A.InPorts[index] = cb.Checked;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // update UI
            UpdateUI(false);
        }

        #endregion 响应事件

        private void label2_Click(object sender, EventArgs e)
        {
        }

        private void groupBox10_Enter(object sender, EventArgs e)
        {
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only the device-to-screen direction is refreshed on each tick. The track bars are never
        /// set from device values.
        /// </summary>
        private void UpdateUI(bool first_time)
        {
            Ain0.Text = Program.EX45A.AIns[0].ToString();
            Ain1.Text = Program.EX45A.AIns[1].ToString();
            Ain2.Text = Program.EX45A.AIns[2].ToString();
            Ain3.Text = Program.EX45A.AIns[3].ToString();
            Cap.Text = Program.EX45A.CapPluse.ToString();
            AD0.Text = Program.EX45A.ADSData0.ToString();
            AD1.Text = Program.EX45A.ADSData1.ToString();
            Freq.Text = Program.EX45A.TemperateFrequence.ToString();

            int ycount = Program.EX45A.OutPorts.Length;
            for (int i = 0; i < ycount; ++i)
            {
                Y[i].Checked = Program.EX45A.OutPorts[i];
            }
            Aout0.Text = Program.EX45A.AOuts[0].ToString();
            Aout1.Text = Program.EX45A.AOuts[1].ToString();
            Aout2.Text = Program.EX45A.AOuts[2].ToString();
            Aout3.Text = Program.EX45A.AOuts[3].ToString();
            PWMout0.Text = Program.EX45A.PWMDutyCycle.ToString();
            PWMout1.Text = Program.EX45A.PWMFrequency.ToString();
            int pwmcount = Program.EX45A.PWMEnables.Length;
            for (int i = 0; i < pwmcount; ++i)
            {
                E[i].Checked = Program.EX45A.PWMEnables[i];
            }
            int Scount = Program.EX45A.Voltage_Selects.Length;
            for (int i = 0; i < Scount; ++i)
            {
                S[i].Checked = Program.EX45A.Voltage_Selects[i];
            }
            // Shows as checked only when both pipes exist and both report IsConnected.
            Comm.Checked = Program.EX45A.UpPort.m_WritePipe != null && Program.EX45A.UpPort.m_WritePipe.IsConnected && 
                Program.EX45A.UpPort.m_ReadPipe != null && Program.EX45A.UpPort.m_ReadPipe.IsConnected;
            // The prefix is "(无效) " for a null pipe, "(连接) " when connected, and "(断开) "
            // otherwise. The "N0" format adds digit grouping, so 12345 becomes "12,345" in an
            // English culture.
            this.labelNumofDownMessage.Text = (Program.EX45A.UpPort.m_ReadPipe != null ? (Program.EX45A.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.EX45A.UpPort.m_NumofReadMessage.ToString("N0");
            this.labelNumofUpMessage.Text = (Program.EX45A.UpPort.m_WritePipe != null ? (Program.EX45A.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") +Program.EX45A.UpPort.m_NumofWrittenMessage.ToString("N0");
            this.labelUpQueueLength.Text = Program.EX45A.UpPort.m_NumofWaittingMessage.ToString();

            // 处理仿真器上电时的特殊情况：
            // 在界面在第一次显示时，需要将输入端口的模拟值设置到界面上
            if (first_time)
            {
                // On the first call this sets Checked on each X box, which raises
                // InPort_CheckedChanged. That handler only writes the same value back into
                // InPorts.
                for (int i = 0; i < Program.EX45A.InPorts.Length; ++i)
                {
                    X[i].Checked = Program.EX45A.InPorts[i];
                }
            }
        }

        /// <summary>
        /// Routes a track bar's value to the device field chosen by its name suffix. The final else
        /// catches RrackBarCap, whose value is doubled. For example, 1000 becomes 2000. At the
        /// maximum 2147483647, the int product wraps to -2 in the default unchecked context, and
        /// the UInt32 cast then yields 4294967294.
        /// </summary>
        private void AIns_ValueChanged(object sender, EventArgs e)
        {
            TrackBar tb = sender as TrackBar;
            if (tb.Name.EndsWith("AIn0"))
                Program.EX45A.AIns[0] = (UInt16)tb.Value;
            else if (tb.Name.EndsWith("AIn1"))
                Program.EX45A.AIns[1] = (UInt16)tb.Value;
            else if (tb.Name.EndsWith("AIn2"))
                Program.EX45A.AIns[2] = (UInt16)tb.Value;
            else if (tb.Name.EndsWith("AIn3"))
                Program.EX45A.AIns[3] = (UInt16)tb.Value;
            else if (tb.Name.EndsWith("AD0"))
                Program.EX45A.ADSData0 = (UInt16)tb.Value;
            else if (tb.Name.EndsWith("AD1"))
                Program.EX45A.ADSData1 = (UInt16)tb.Value;
            else if (tb.Name.EndsWith("Freq"))
                Program.EX45A.TemperateFrequence = (UInt16)tb.Value;
            else
                Program.EX45A.CapPluse = (UInt32)(tb.Value * 2);
        }
    }
}
