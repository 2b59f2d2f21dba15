/*
 * Simulates a machine operator panel on the shared Program.Panel object. Button presses, the
 * emergency-stop box, override switches, mode radios and the mouse-wheel handwheel all write into
 * Panel input fields. A 333 ms timer copies Panel.OutPorts back onto the button LEDs and shows the
 * up-port pipe state and message counts in the status bar. Control flow runs from the constructor,
 * which binds the 32 buttons to port indexes and runs UpdateUI(true) once, to the timer, which
 * then calls UpdateUI(false).
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    public partial class FormDORRERIO : Form
    {
        /// <summary>
        /// Slot i holds the button whose Tag is i, so each button's index is also its InPorts and
        /// OutPorts index.
        /// </summary>
        public LedButton[] LedButtons = new LedButton[32];

        // 设备刷新定时器
        private Timer m_timerDevice;

        public FormDORRERIO(string typeName)
        {
            InitializeComponent();

            Text = "面板 " + typeName + " 仿真器"; 

            lblHWPulseCounter.MouseWheel += HandWheelCounter_MouseWheel;

            // Each Prompt entry is the label shown for the switch position with the same index.
            switchFR.Prompt = new string[] { "0%", "1%", "2%", "5%", "10%", "20%", "30%", "40%", "50%", "60%", "70%", "80%", "90%", "100%", "110%", "120%" };
            switchFR.Min = 0;
            switchFR.Max = 15;
            // Position 13 shows "100%". The handlers pass Feedrate and Spindlerate the raw index,
            // so 13 here, not a percentage.
            switchFR.Value = 13;

            switchSR.Prompt = new string[] { "50%", "60%", "70%", "80%", "90%", "100%", "110%", "120%", "130%", "140%", "150%" };
            switchSR.Min = 0;
            switchSR.Max = 10;
            switchSR.Value = 5;

            // Each index from 0 to 31 needs a control named after it. If Find returns nothing,
            // buttons[0] throws.
            for (int i = 0; i < LedButtons.Length; i++)
            {
                string name = string.Format("ledButton{0}", i);
                Control[] buttons = Controls.Find(name, true);
                LedButtons[i] = (LedButton)buttons[0];
                LedButtons[i].Tag = i;
            }

            // Runs before the timer exists, so the one-time state restore happens before any
            // periodic refresh.
            UpdateUI(true);

            // 创建显示数据刷新定时器
            m_timerDevice = new Timer();
            m_timerDevice.Enabled = true;
            m_timerDevice.Interval = 333; // 333ms
            m_timerDevice.Tick += new EventHandler(OnTimerTick);
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            UpdateUI(false);
        }

        private void UpdateUI(bool first_time)
        {
            // The loop bound i is the array length, 32. Only ports 0 to 31 drive LEDs.
            for (int i = LedButtons.Length, j = 0; j < i; j++)
            {
                LedButtons[j].Led = Program.Panel.OutPorts[j];
            }

            // The prefix shows whether the read pipe is missing, connected or disconnected. "N0"
            // groups digits, so 12345 shows as 12,345.
            labelNumofDownMessage.Text = (Program.Panel.UpPort.m_ReadPipe != null ? (Program.Panel.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.Panel.UpPort.m_NumofReadMessage.ToString("N0");
            labelNumofUpMessage.Text = (Program.Panel.UpPort.m_WritePipe != null ? (Program.Panel.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.Panel.UpPort.m_NumofWrittenMessage.ToString("N0");
            labelUpQueueLength.Text = Program.Panel.UpPort.m_NumofWaittingMessage.ToString();

            // 初始化状态
            if (first_time)
            {
                // InPorts[32] belongs to the emergency-stop box, not to a button. CheckedChanged
                // fires only if the value changes.
                checkBoxESTOP.Checked = Program.Panel.InPorts[32];

                // Checking radioButton1 raises HW_Mode_CheckedChanged with Tag 0. That handler
                // also sets MachineMode to 0.
                radioButton1.Checked = true;
                Program.Panel.MachineMode = 0;  // 自动

                // The cases 0, 1, 2, 4 and 8 match the axis radio Tags. Any other AxisNo leaves
                // every axis radio unchecked.
                switch (Program.Panel.HandWheels[0].AxisNo)
                {
                    case 0: rbtHWAxis_None.Checked = true; break;
                    case 1: rbtHWAxis_X.Checked = true; break;
                    case 2: rbtHWAxis_Y.Checked = true; break;
                    case 4: rbtHWAxis_Z.Checked = true; break;
                    case 8: rbtHWAxis_4.Checked = true; break;
                }

                // Ratio codes 1, 2 and 4 match the Tags of the radios labelled 1, 10 and 100.
                switch (Program.Panel.HandWheels[0].Ratio)
                {
                    case 1: rbtHWRatio_1.Checked = true; break;
                    case 2: rbtHWRatio_10.Checked = true; break;
                    case 4: rbtHWRatio_100.Checked = true; break;
                }
            }
        }

        private void checkBoxESTOP_CheckedChanged(object sender, EventArgs e)
        {
            Program.Panel.InPorts[32] = checkBoxESTOP.Checked;

            // Unchecked turns the button red. Checked restores the normal control colour.
            checkBoxESTOP.BackColor = checkBoxESTOP.Checked ? System.Drawing.SystemColors.Control : System.Drawing.Color.Red;
        }

        private void ledbutton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The Tag was set to an int in the constructor, so the unboxing cast matches it.
                // The port stays true until the left button is released.
                int index = (int)(sender as LedButton).Tag;
                Program.Panel.InPorts[index] = true;
            }
        }

        private void ledbutton_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int index = (int)(sender as LedButton).Tag;
                Program.Panel.InPorts[index] = false;
            }
        }

        private void switchFR_TextChanged(object sender, EventArgs e)
        {
            DigitRangeSwitch sender1 = sender as DigitRangeSwitch;
            Program.Panel.Feedrate = sender1.Value;
        }

        private void switchSR_TextChanged(object sender, EventArgs e)
        {
            DigitRangeSwitch sender1 = sender as DigitRangeSwitch;
            Program.Panel.Spindlerate = sender1.Value;
        }

        private void switchMM_TextChanged(object sender, EventArgs e)
        {
            DigitRangeSwitch sender1 = sender as DigitRangeSwitch;
            Program.Panel.MachineMode = sender1.Value;
        }

        private void HW_AxisNo_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton.Checked)
            {
                // Only the newly checked radio writes its Tag. The radio being unchecked also
                // raises this event, and the Checked test skips it.
                Program.Panel.HandWheels[0].AxisNo = Convert.ToInt32(radioButton.Tag);
            }
        }

        private void HW_Ratio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton.Checked)
            {
                Program.Panel.HandWheels[0].Ratio = Convert.ToInt32(radioButton.Tag);
            }
        }

        private void HandWheelCounter_MouseWheel(object sender, MouseEventArgs e)
        {
            // One wheel notch (Delta 120) gives 4 pulses and -120 gives -4. Integer division turns
            // a partial Delta such as 60 into 0.
            int pluse_num = e.Delta / 120 * 4;

            Program.Panel.HandWheels[0].Counter += pluse_num;

            lblHWPulseCounter.Text = "手轮计数: " + Program.Panel.HandWheels[0].Counter.ToString();
        }

        private void HandWheelCounter_Click(object sender, MouseEventArgs e)
        {
            // Clicking gives the counter focus, and Enter and Leave shade its background to show
            // that.
            lblHWPulseCounter.Focus();
        }

        private void HandWheelCounter_Enter(object sender, EventArgs e)
        {
            lblHWPulseCounter.BackColor = System.Drawing.SystemColors.ControlDark;
        }

        private void HandWheelCounter_Leave(object sender, EventArgs e)
        {
            lblHWPulseCounter.BackColor = System.Drawing.SystemColors.Control;
        }

        private void HW_Mode_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton.Checked)
            {
                // The mode radios carry int Tags from 0 to 8, which Convert.ToByte turns into a
                // byte.
                Program.Panel.MachineMode = Convert.ToByte(radioButton.Tag);
            }
        }
    }
}
