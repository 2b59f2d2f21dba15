/*
 * Shows the simulated controller Program.lambda in a window and lets the user change part of it.
 * The constructor collects the numbered controls into arrays sized from the model's port, follow
 * and axis counts, loads them all once, then starts a 333 ms timer. Each tick refreshes only the
 * values the simulator itself drives: outputs, follow control, axis pulses and flags, and the
 * up-port counters. The CheckedChanged and mouse handlers write the boxes the user edits back into
 * the model. Program.lambda is the only state the window and the model share.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Simulator
{
    // Code-behind of the LD22E-04 window (its designer parts hold only InitializeComponent), written
    // after the Lambda21E window (062) whose controls it repeats, plus the follow status (FIn, sent
    // in the in-map) and follow control (FOut, from the out-map) boxes.
    public partial class FormLambda22E_04 : Form
    {
        System.ComponentModel.IContainer components;
        /// <summary>
        /// A Windows Forms timer, so OnTimerTick runs on the UI thread and can set controls
        /// directly.
        /// </summary>
        Timer m_timerDevice;
        /// <summary>
        /// Filled by Find in the constructor with the same indexing as the model: X[i] shows
        /// InPorts[i], FIn[i] followStatus[i], FOut[i] followCtrl[i], and the axis arrays show
        /// Axes[i].
        /// </summary>
        CheckBox[] X, Y, FIn, FOut, AxisEnable, ServoOn, AlarmReset, AxisAlarm;
        /// <summary>
        /// ADDRESS[i] is the label ADDRESS{i+1} because its search starts at 1. For example,
        /// ADDRESS[0] is ADDRESS1 and shows axis 0 as "ID1: 0x..".
        /// </summary>
        Label[] AxisText, ADDRESS;

        Button Parameters, button1;
        /// <summary>
        /// Find looks controls up by their Name, not through these fields, so a renamed control
        /// must still match the formats used in the constructor.
        /// </summary>
        CheckBox AlarmReset0, AlarmReset1, AlarmReset2, AlarmReset3, AlarmReset4, AlarmReset5, AlarmReset6, AlarmReset7,
            AlarmReset8, AlarmReset9, AlarmReset10, AlarmReset11, AlarmReset12, AlarmReset13, AlarmReset14, AlarmReset15,
            AlarmReset16, AlarmReset17, AlarmReset18, AlarmReset19, AlarmReset20, AlarmReset21, AlarmReset22,
            AlarmReset23, AlarmReset24, AlarmReset25, AlarmReset26, AlarmReset27, AlarmReset28, AlarmReset29,
            AlarmReset30, AlarmReset31, AxisAlarm0, AxisAlarm1, AxisAlarm2, AxisAlarm3, AxisAlarm4, AxisAlarm5,
            AxisAlarm6, AxisAlarm7, AxisAlarm8, AxisAlarm9, AxisAlarm10, AxisAlarm11, AxisAlarm12, AxisAlarm13,
            AxisAlarm14, AxisAlarm15, AxisAlarm16, AxisAlarm17, AxisAlarm18, AxisAlarm19, AxisAlarm20, AxisAlarm21,
            AxisAlarm22, AxisAlarm23, AxisAlarm24, AxisAlarm25, AxisAlarm26, AxisAlarm27, AxisAlarm28, AxisAlarm29,
            AxisAlarm30, AxisAlarm31, AxisEnable0, AxisEnable1, AxisEnable2, AxisEnable3, AxisEnable4, AxisEnable5,
            AxisEnable6, AxisEnable7, AxisEnable8, AxisEnable9, AxisEnable10, AxisEnable11, AxisEnable12, AxisEnable13,
            AxisEnable14, AxisEnable15, AxisEnable16, AxisEnable17, AxisEnable18, AxisEnable19, AxisEnable20,
            AxisEnable21, AxisEnable22, AxisEnable23, AxisEnable24, AxisEnable25, AxisEnable26, AxisEnable27,
            AxisEnable28, AxisEnable29, AxisEnable30, AxisEnable31, Comm, FIn0, FIn1, FIn2, FIn3, FIn4, FIn5, FIn6, FIn7,
            FIn8, FIn9, FIn10, FIn11, FIn12, FIn13, FIn14, FIn15, FIn16, FIn17, FIn18, FIn19, FIn20, FIn21, FIn22, FIn23,
            FIn24, FIn25, FIn26, FIn27, FIn28, FIn29, FIn30, FIn31, FIn32, FIn33, FIn34, FIn35, FIn36, FIn37, FIn38,
            FIn39, FIn40, FIn41, FIn42, FIn43, FIn44, FIn45, FIn46, FIn47, FOut0, FOut1, FOut2, FOut3, FOut4, FOut5,
            FOut6, FOut7, FOut8, FOut9, FOut10, FOut11, FOut12, FOut13, FOut14, FOut15, ServoOn0, ServoOn1, ServoOn2,
            ServoOn3, ServoOn4, ServoOn5, ServoOn6, ServoOn7, ServoOn8, ServoOn9, ServoOn10, ServoOn11, ServoOn12,
            ServoOn13, ServoOn14, ServoOn15, ServoOn16, ServoOn17, ServoOn18, ServoOn19, ServoOn20, ServoOn21, ServoOn22,
            ServoOn23, ServoOn24, ServoOn25, ServoOn26, ServoOn27, ServoOn28, ServoOn29, ServoOn30, ServoOn31, X00, X01,
            X02, X03, X04, X05, X06, X07, X08, X09, X10, X11, X12, X13, X14, X15, X16, X17, X18, X19, X20, X21, X22, X23,
            X24, X25, X26, X27, X28, X29, X30, X31, X32, X33, X34, X35, X36, X37, Y00, Y01, Y02, Y03, Y04, Y05, Y06, Y07,
            Y08, Y09, Y10, Y11, Y12, Y13, Y14, Y15, Y16, Y17;
        FlowLayoutPanel flowLayoutPanel1, flowLayoutPanel2, flowLayoutPanel3, flowLayoutPanel4, flowLayoutPanel5, flowLayoutPanel6,
            flowLayoutPanel7, flowLayoutPanel8, flowLayoutPanel9, flowLayoutPanel10, flowLayoutPanel11, flowLayoutPanel12,
            flowLayoutPanel13, flowLayoutPanel14, flowLayoutPanel15, flowLayoutPanel16, flowLayoutPanel17;
        GroupBox groupBox1, groupBox2, groupBox3, groupBox4, groupBox5, groupBox6, groupBox7, groupBox8, groupBox9, groupBox10,
            groupBox11, groupBox12, groupBox13, groupBox14, groupBox15, groupBox16, groupBox17, groupBox18, groupBox19,
            groupBox20, groupBox21, groupBox22, groupBox23, groupBox24, groupBox25, groupBox26, groupBox27, groupBox28,
            groupBox29, groupBox30, groupBox31, groupBox32, groupBox33, groupBox34, groupBox35, groupBox36;
        Label ADDRESS1, ADDRESS2, ADDRESS3, ADDRESS4, ADDRESS5, ADDRESS6, ADDRESS7, ADDRESS8, ADDRESS9, ADDRESS10,
            ADDRESS11, ADDRESS12, ADDRESS13, ADDRESS14, ADDRESS15, ADDRESS16, ADDRESS17, ADDRESS18, ADDRESS19, ADDRESS20,
            ADDRESS21, ADDRESS22, ADDRESS23, ADDRESS24, ADDRESS25, ADDRESS26, ADDRESS27, ADDRESS28, ADDRESS29, ADDRESS30,
            ADDRESS31, ADDRESS32, AVC, AxisText0, AxisText1, AxisText2, AxisText3, AxisText4, AxisText5, AxisText6,
            AxisText7, AxisText8, AxisText9, AxisText10, AxisText11, AxisText12, AxisText13, AxisText14, AxisText15,
            AxisText16, AxisText17, AxisText18, AxisText19, AxisText20, AxisText21, AxisText22, AxisText23, AxisText24,
            AxisText25, AxisText26, AxisText27, AxisText28, AxisText29, AxisText30, AxisText31, CYCLE, HandWheelCounter,
            ID1, ID2, ID3, ID4, ID5, ID6, ID7, ID8, ID9, ID10, ID11, ID12, ID13, ID14, ID15, ID16, ID17, ID18, ID19, ID20,
            ID21, ID22, ID23, ID24, ID25, ID26, ID27, ID28, ID29, ID30, ID31, ID32, communication, lblTypeName;
        /// <summary>
        /// The handlers identify these buttons by the panel they sit in (flowLayoutPanel10, 11, 12)
        /// and by their Tag or TabIndex, not by these names.
        /// </summary>
        RadioButton HW_4, HW_NONE, HW_X, HW_X1, HW_X10, HW_X100, HW_Y, HW_Z, ServoTypeWise, ServoTypeYaskawa_7;
        StatusStrip statusStrip1;
        TabControl tabControl1;
        TabPage tabPage1, tabPage2, tabPage3, tabPage4, tabPage5, tabPage6, tabPage7, tabPage8;
        /// <summary>
        /// Refreshed by UpdateUI on each tick from the up port's pipes and counters and from the
        /// pulse queue.
        /// </summary>
        ToolStripStatusLabel labelLosingMessage, labelNumofDownMessage, labelNumofUpMessage, labelPulseQueueLength, labelUpQueueLength,
            toolStripStatusLabel1, toolStripStatusLabel2, toolStripStatusLabel3, toolStripStatusLabel4,
            toolStripStatusLabel5, toolStripStatusLabelError;

        public FormLambda22E_04()
        {
            InitializeComponent();
            // Appends the type name to the designer's label text and to the window title.
            lblTypeName.Text += Program.TypeName;
            Text += "-" + Program.TypeName;
            // The wheel handler below is the only code that changes the counter and its text.
            HandWheelCounter.MouseWheel += HandWheelCounter_MouseWheel;

            Lambda lambda = Program.lambda;
            // Each array is as long as the model's array, so the form must have a box for every
            // index. With 38 inputs, Find looks for X00 to X37, and a missing name makes [0] throw
            // IndexOutOfRangeException.
            X = Find<CheckBox>("X{0:d2}", 0, lambda.InPorts.Length);
            Y = Find<CheckBox>("Y{0:d2}", 0, lambda.OutPorts.Length);
            FIn = Find<CheckBox>("FIn{0}", 0, lambda.followStatus.Length);
            FOut = Find<CheckBox>("FOut{0}", 0, lambda.followCtrl.Length);
            int n = lambda.Axes.Length;
            AxisText = Find<Label>("AxisText{0}", 0, n);
            AxisEnable = Find<CheckBox>("AxisEnable{0}", 0, n);
            ServoOn = Find<CheckBox>("ServoOn{0}", 0, n);
            AlarmReset = Find<CheckBox>("AlarmReset{0}", 0, n);
            AxisAlarm = Find<CheckBox>("AxisAlarm{0}", 0, n);
            ADDRESS = Find<Label>("ADDRESS{0}", 1, n);
            // Loads every control once, including the ones the user edits. Later ticks pass false
            // so that edits to those boxes are not overwritten.
            UpdateUI(true);

            // Enabling the timer before Tick is hooked loses nothing, because Windows Forms timer
            // ticks arrive through the message loop, which cannot run until the constructor
            // returns.
            m_timerDevice = new Timer();
            m_timerDevice.Enabled = true;
            m_timerDevice.Interval = 333;
            m_timerDevice.Tick += OnTimerTick;
        }

        /// <summary>The controls named format(first) .. format(first + count - 1), searched in the nested panels.</summary>
        T[] Find<T>(string format, int first, int count) where T : Control
        {
            // Searches all nested panels and tabs and takes the first match for each name. For
            // example, ("X{0:d2}", 0, 3) yields X00, X01, X02; a control of another kind makes the
            // cast throw InvalidCastException.
            return Enumerable.Range(first, count).Select(i => (T)Controls.Find(string.Format(format, i), true)[0]).ToArray();
        }

        void UpdateUI(bool first_time)
        {
            Lambda lambda = Program.lambda;
            // Y and FOut mirror values the host sets, so they are copied on every tick.
            for (int i = 0; i < Y.Length; ++i)
                Y[i].Checked = lambda.OutPorts[i];
            for (int i = 0; i < FOut.Length; ++i)
                FOut[i].Checked = lambda.followCtrl[i];
            for (int i = 0; i < lambda.Axes.Length; ++i)
            {
                Axis axis = lambda.Axes[i];
                // "N0" adds group separators for the current culture; under en-US, 1234567 becomes
                // "1,234,567". The label holds two lines, command then encoder.
                AxisText[i].Text = string.Format("C: {0}\nE: {1}", axis.CommandPulse.ToString("N0"), axis.EncoderPulse.ToString("N0"));
                AxisEnable[i].Checked = axis.Enable;
                ServoOn[i].Checked = axis.ServoOn;
                AlarmReset[i].Checked = axis.AlarmReset;
                // The address is shown as two hex digits, so axis 0 with address 0x41 reads "ID1:
                // 0x41" and address 5 reads "ID1: 0x05".
                ADDRESS[i].Text = "ID" + (i + 1) + ": 0x" + axis.Address.ToString("X2");
            }
            AVC.Text = "AVC: " + lambda.AVCs[0];
            CYCLE.Text = "CYCLE: " + lambda.CYCLEs + "us";

            PhoenixPort up = lambda.UpPort;
            // Checked only when both the write and the read pipe exist and are connected.
            Comm.Checked = up.m_WritePipe != null && up.m_WritePipe.IsConnected && up.m_ReadPipe != null && up.m_ReadPipe.IsConnected;
            // The prefix is chosen three ways: one text when the pipe is null, one when it is
            // connected, one when it is not. It is followed by the count of messages read.
            labelNumofDownMessage.Text = (up.m_ReadPipe != null ? (up.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + up.m_NumofReadMessage.ToString("N0");
            // The same three-way prefix for the write pipe, followed by the count of messages
            // written.
            labelNumofUpMessage.Text = (up.m_WritePipe != null ? (up.m_WritePipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + up.m_NumofWrittenMessage.ToString("N0");
            labelUpQueueLength.Text = up.m_NumofWaittingMessage.ToString();
            labelPulseQueueLength.Text = lambda.m_PulseQueue.Count.ToString();
            labelLosingMessage.Text = lambda.NumofLosingMessage.ToString();

            // The editable controls are loaded once; their handlers write back into the model.
            if (first_time)
            {
                for (int i = 0; i < X.Length; ++i)
                    X[i].Checked = lambda.InPorts[i];
                for (int i = 0; i < FIn.Length; ++i)
                    FIn[i].Checked = lambda.followStatus[i];
                for (int i = 0; i < AxisAlarm.Length; ++i)
                    AxisAlarm[i].Checked = lambda.Axes[i].Alarm;
                // Checks the button whose Tag equals the hand wheel's axis number, so AxisNo 0
                // checks the button tagged 0.
                foreach (RadioButton rb in flowLayoutPanel11.Controls.OfType<RadioButton>())
                    rb.Checked = Convert.ToInt32(rb.Tag) == lambda.HandWheels[0].AxisNo;
                // A ratio of 0 or less is shown as 1 because of Math.Max. For example, Ratio 0
                // checks the button tagged 1.
                foreach (RadioButton rb in flowLayoutPanel10.Controls.OfType<RadioButton>())
                    rb.Checked = Convert.ToInt32(rb.Tag) == Math.Max(lambda.HandWheels[0].Ratio, 1);
                // A make other than these two leaves both buttons unchecked.
                ServoTypeWise.Checked = lambda.servoType == ServoType.Wise;
                ServoTypeYaskawa_7.Checked = lambda.servoType == ServoType.Yaskawa_7;
            }
        }

        /// <summary>
        /// Shows the message in the status strip; Program.ErrorHandler sends errors here once
        /// MainForm is set.
        /// </summary>
        public void ErrorHandler(string msg)
        {
            toolStripStatusLabelError.Text = msg;
        }

        void OnTimerTick(object sender, EventArgs e)
        {
            UpdateUI(false);
        }

        void InPort_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // The index is the box's Text after its first character, so a box reading "X05" sets
            // InPorts[5]. The text must keep that form.
            Program.lambda.InPorts[int.Parse(cb.Text.Substring(1))] = cb.Checked;
        }

        /// <summary>A follow status box (FIn, Tag = its bit in the in-map).</summary>
        void FS_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // Tag is the box's index in followStatus.
            Program.lambda.followStatus[Convert.ToInt32(cb.Tag)] = cb.Checked;
        }

        void AxisAlarm_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // Tag is the axis index.
            Program.lambda.Axes[Convert.ToInt32(cb.Tag)].Alarm = cb.Checked;
        }

        void HW_AxisNo_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button turning off as well as the one turning on.
            // Reading the panel's checked button gives both calls the same result, and returns
            // when none is checked yet.
            RadioButton rb = flowLayoutPanel11.Controls.OfType<RadioButton>().FirstOrDefault(b => b.Checked);
            if (rb == null)
                return;
            Program.lambda.HandWheels[0].AxisNo = Convert.ToInt32(rb.Tag);
            // AxisNo 0 means no axis: it turns hand-wheel mode off, and any other axis turns it
            // on.
            Program.lambda.HandWheels[0].IsHandWheelMode = Program.lambda.HandWheels[0].AxisNo != 0;
        }

        void HW_Ratio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = flowLayoutPanel10.Controls.OfType<RadioButton>().FirstOrDefault(b => b.Checked);
            if (rb != null)
                Program.lambda.HandWheels[0].Ratio = Convert.ToInt32(rb.Tag);
        }

        void HandWheelCounter_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Program.lambda.HandWheels[0].IsHandWheelMode)
            {
                // One wheel notch (Delta 120) adds 4 and -120 subtracts 4. The integer division
                // truncates toward zero, so a partial delta such as 60 adds 0.
                Program.lambda.HandWheels[0].Counter += e.Delta / 120 * 4;
                HandWheelCounter.Text = "手轮计数: " + Program.lambda.HandWheels[0].Counter;
            }
        }

        void HandWheelCounter_MouseDown(object sender, MouseEventArgs e)
        {
            HandWheelCounter.Focus();
        }

        void HandWheelCounter_Enter(object sender, EventArgs e)
        {
            // Darkens the background while the counter has focus; Leave restores it.
            HandWheelCounter.BackColor = SystemColors.ControlDark;
        }

        void HandWheelCounter_Leave(object sender, EventArgs e)
        {
            HandWheelCounter.BackColor = SystemColors.Control;
        }

        void Parameters_Click(object sender, EventArgs e)
        {
            // Modal: the window waits here until the parameter box is closed.
            new ParameterBox(Program.lambda.Axes).ShowDialog();
        }

        void ShowListSN(object sender, EventArgs e)
        {
            // Each serial number is followed by a tab, in list order. An empty list shows an empty
            // box.
            MessageBox.Show(string.Concat(Program.lambda.m_ListSN.Select(sn => sn + "\t")));
        }

        void ServoType_CheckedChanged(object sender, EventArgs e)
        {
            // TabIndex is cast straight to ServoType, so changing the buttons' tab order changes
            // the make they select.
            RadioButton rb = flowLayoutPanel12.Controls.OfType<RadioButton>().FirstOrDefault(b => b.Checked);
            if (rb != null)
                Program.lambda.servoType = (ServoType)rb.TabIndex;
        }

        // Click handler the designer gives the ID25 label; the label does nothing.
        void label3_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; the base class disposes the controls.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
