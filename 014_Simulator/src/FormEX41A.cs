/*
 * Mirrors the shared Program.EX41A device state in a form: checkboxes and track bars write inputs
 * into it, and a timer copies outputs, analog values and pipe status back into labels and
 * checkboxes. The constructor maps designer controls into arrays by name, fills the UI once
 * (including the input checkboxes), then starts the timer, which refreshes everything except the
 * inputs.
 */
using System;
using System.Windows.Forms;

namespace Simulator
{
    public partial class FormEX41A : Form
    {
        /// <summary>
        /// Input checkboxes, where X[i] is the control named "X" plus i as two digits, such as X05.
        /// </summary>
        private CheckBox[] X;
        private CheckBox[] Y;
        /// <summary>
        /// PWM enable checkboxes PWME0, PWME1, and so on, indexed like Program.EX41A.PWMEnables.
        /// </summary>
        private CheckBox[] E;
        /// <summary>
        /// Fires on the UI thread, so UpdateUI can touch controls directly.
        /// </summary>
        private Timer m_timerDevice;

        public FormEX41A()
        {
            InitializeComponent();

            int numInPorts = Program.EX41A.InPorts.Length;
            int numOutPorts = Program.EX41A.OutPorts.Length;
            int numPwmEnables = Program.EX41A.PWMEnables.Length;

            X = new CheckBox[numInPorts];
            Y = new CheckBox[numOutPorts];
            E = new CheckBox[numPwmEnables];

            // Controls.Find searches group boxes recursively; found[0] requires a control with
            // each name for every index up to the device array length.
            for (int i = 0; i < numInPorts; i++)
            {
                string name = string.Format("X{0:d2}", i);
                Control[] found = this.Controls.Find(name, true);
                X[i] = (CheckBox)found[0];
            }
            for (int i = 0; i < numOutPorts; i++)
            {
                string name = string.Format("Y{0:d2}", i);
                Control[] found = this.Controls.Find(name, true);
                Y[i] = (CheckBox)found[0];
            }
            for (int i = 0; i < numPwmEnables; i++)
            {
                string name = string.Format("PWME{0}", i);
                Control[] found = this.Controls.Find(name, true);
                E[i] = (CheckBox)found[0];
            }

            // Setting X[i].Checked here raises InPort_CheckedChanged, which writes the same value
            // back into InPorts.
            UpdateUI(true);

            m_timerDevice = new Timer();
            m_timerDevice.Enabled = true;
            // Refreshes about three times per second.
            m_timerDevice.Interval = 333;
            m_timerDevice.Tick += new EventHandler(OnTimerTick);
        }

        private void InPort_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox box = sender as CheckBox;
            // The index is the text after the first character, so "X05" gives "05" and index 5.
            int index = int.Parse(box.Text.Substring(1));
            Program.EX41A.InPorts[index] = box.Checked;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            UpdateUI(false);
        }

        private void label2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Outputs, analog values and pipe counters are pushed every call; input checkboxes only
        /// when first_time is true, so later ticks never overwrite what the user set.
        /// </summary>
        private void UpdateUI(bool first_time)
        {
            Ain0.Text = Program.EX41A.AIns[0].ToString();
            Ain1.Text = Program.EX41A.AIns[1].ToString();
            Ain2.Text = Program.EX41A.AIns[2].ToString();
            Ain3.Text = Program.EX41A.AIns[3].ToString();
            Cap.Text = Program.EX41A.CapPluse.ToString();

            int numOutPorts = Program.EX41A.OutPorts.Length;
            for (int i = 0; i < numOutPorts; i++)
            {
                Y[i].Checked = Program.EX41A.OutPorts[i];
            }

            Aout0.Text = Program.EX41A.AOuts[0].ToString();
            Aout1.Text = Program.EX41A.AOuts[1].ToString();
            Aout2.Text = Program.EX41A.AOuts[2].ToString();

            PWMout0.Text = Program.EX41A.PWMDutyCycle.ToString();
            PWMout1.Text = Program.EX41A.PWMFrequency.ToString();

            int numPwmEnables = Program.EX41A.PWMEnables.Length;
            for (int i = 0; i < numPwmEnables; i++)
            {
                E[i].Checked = Program.EX41A.PWMEnables[i];
            }

            var port = Program.EX41A.UpPort;
            // Lit only when both pipes exist and both report connected.
            Comm.Checked = port.m_WritePipe != null && port.m_WritePipe.IsConnected
                && port.m_ReadPipe != null && port.m_ReadPipe.IsConnected;

            string readState = port.m_ReadPipe != null
                ? (port.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ")
                : "(无效) ";
            labelNumofDownMessage.Text = readState + port.m_NumofReadMessage.ToString("N0");

            string writeState = port.m_WritePipe != null
                ? (port.m_WritePipe.IsConnected ? "(连接) " : "(断开) ")
                : "(无效) ";
            labelNumofUpMessage.Text = writeState + port.m_NumofWrittenMessage.ToString("N0");

            // Number of messages still waiting to be written, without a state prefix.
            labelUpQueueLength.Text = port.m_NumofWaittingMessage.ToString();

            if (first_time)
            {
                for (int i = 0; i < Program.EX41A.InPorts.Length; i++)
                {
                    X[i].Checked = Program.EX41A.InPorts[i];
                }
            }
        }

        private void AIns_ValueChanged(object sender, EventArgs e)
        {
            TrackBar bar = sender as TrackBar;
            // Dispatch uses the last character of the control name; RrackBarCap ends in "p", so it
            // falls through to the else branch.
            if (bar.Name.EndsWith("0"))
            {
                Program.EX41A.AIns[0] = (ushort)bar.Value;
            }
            else if (bar.Name.EndsWith("1"))
            {
                Program.EX41A.AIns[1] = (ushort)bar.Value;
            }
            else if (bar.Name.EndsWith("2"))
            {
                Program.EX41A.AIns[2] = (ushort)bar.Value;
            }
            else if (bar.Name.EndsWith("3"))
            {
                Program.EX41A.AIns[3] = (ushort)bar.Value;
            }
            else
            {
                // The product is computed as int before the cast; in an unchecked context a value
                // of 2147483647 gives -2, which becomes 4294967294.
                Program.EX41A.CapPluse = (uint)(bar.Value * 2);
            }
        }
    }
}
