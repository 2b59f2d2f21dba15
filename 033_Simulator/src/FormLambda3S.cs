/*
 * Shows and edits the state of the shared simulator object Program.Lambda in a Windows Forms
 * window. The constructor builds the controls, collects the input and output check boxes into
 * arrays by name, and fills the form once. It then starts a 333 ms timer whose ticks refresh only
 * the display-only parts. User edits flow the other way: check boxes, radio buttons and the mouse
 * wheel write straight into Program.Lambda's inputs, axis alarms and hand wheel fields. Inputs,
 * alarms and hand wheel selection are pushed to the screen only on the first refresh, so changes
 * made to them elsewhere later are not shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Simulator
{
    public class FormLambda3S : Form
    {
        public FormLambda3S()
        {
            // Must run first, because every control field is null until it is created here.
            this.InitializeComponent();
            this.lblTypeName.Text = "LD3S";
            this.Text += " - LD3S";
            // 手轮计数
            this.HandWheelCounter.MouseWheel += this.HandWheelCounter_MouseWheel;
            // Port counts come from Program.Lambda, so a control named X00..X(nX-1) and
            // Y00..Y(nY-1) must exist for each port, or cs[0] throws on the empty Find result.
            int nX = Program.Lambda.InPorts.Length;
            int nY = Program.Lambda.OutPorts.Length;
            this.X = new CheckBox[nX];
            this.Y = new CheckBox[nY];
            // 取出输入输出口
            for (int i = 0; i < nX; i++)
            {
                // For example, i = 3 gives "X03". Find searches recursively because the check
                // boxes sit inside FlowLayoutPanels, not directly on the form.
                string name = string.Format("X{0:d2}", i);
                Control[] cs = this.Controls.Find(name, true);//启用了搜索子控件   
                this.X[i] = (CheckBox)cs[0];
            }
            for (int i = 0; i < nY; i++)
            {
                string name = string.Format("Y{0:d2}", i);
                Control[] cs = this.Controls.Find(name, true);//启用了搜索子控件   
                this.Y[i] = (CheckBox)cs[0];
            }
            // Setting the X, alarm and hand wheel controls here raises their CheckedChanged
            // handlers when the value actually changes, which writes the same value back into
            // Program.Lambda.
            this.UpdateUI(true);
            // OnTimerTick定时器
            this.m_timerDevice = new Timer();
            // This Timer is the Windows Forms one, so Tick runs on the UI thread and UpdateUI may
            // touch controls directly.
            this.m_timerDevice.Enabled = true;
            this.m_timerDevice.Interval = 333;
            this.m_timerDevice.Tick += this.OnTimerTick;
        }

        /// <summary>
        /// Sets a control directly, so it must be called on the UI thread.
        /// </summary>
        public void ErrorHandler(string msg) {
            this.toolStripStatusLabelError.Text = msg;
        }

        /// <summary>
        /// Indexed by port number, so X[5] is the control for input port 5.
        /// </summary>
        CheckBox[] X;
        CheckBox[] Y;
        private Timer m_timerDevice;
        private IContainer components;
        private CheckBox X00;
        private CheckBox X01;
        private FlowLayoutPanel flowLayoutPanel1;
        private CheckBox X02;
        private CheckBox X03;
        private FlowLayoutPanel flowLayoutPanel2;
        private CheckBox X04;
        private CheckBox X05;
        private CheckBox X06;
        private FlowLayoutPanel flowLayoutPanel8;
        private CheckBox Y04;
        private FlowLayoutPanel flowLayoutPanel9;
        private CheckBox Y00;
        private CheckBox Y01;
        private CheckBox Y02;
        private CheckBox Y03;
        private GroupBox GroupBox1;
        private CheckBox AxisEnable0;
        private CheckBox AxisAlarm0;
        private Label AxisText0;
        private GroupBox groupBox2;
        private CheckBox AxisEnable1;
        private CheckBox AxisAlarm1;
        private Label AxisText1;
        private GroupBox groupBox3;
        private CheckBox AxisEnable2;
        private CheckBox AxisAlarm2;
        private Label AxisText2;
        private GroupBox groupBox6;
        private Label HandWheelCounter;
        private FlowLayoutPanel flowLayoutPanel10;
        private RadioButton HW_X1;
        private RadioButton HW_X10;
        private RadioButton HW_X100;
        private FlowLayoutPanel flowLayoutPanel11;
        private RadioButton HW_NONE;
        private RadioButton HW_X;
        private RadioButton HW_Y;
        private RadioButton HW_Z;
        private RadioButton HW_4;
        private CheckBox Comm;
        private Label lblTypeName;
        private Label AVC;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel labelNumofDownMessage;
        private ToolStripStatusLabel labelNumofUpMessage;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel labelUpQueueLength;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel labelPulseQueueLength;
        private CheckBox AlarmReset0;
        private CheckBox AlarmReset1;
        private CheckBox AlarmReset2;
        private CheckBox ServoOn0;
        private CheckBox ServoOn1;
        private CheckBox ServoOn2;
        private ToolStripStatusLabel toolStripStatusLabelError;
        private Button Parameters;

        private void InPort_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // Takes the port number from the text after the first character, so "X05" gives 5. The
            // control's Text must keep that pattern.
            int n = int.Parse(cb.Text.Substring(1));
            Program.Lambda.InPorts[n] = cb.Checked;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            this.UpdateUI(false);
        }

        /// <summary>
        /// When first_time is false, it refreshes outputs, axis pulse counts and flags, AVC and the
        /// link statistics. When it is true, it also loads the user-editable inputs, alarms and
        /// hand wheel choice.
        /// </summary>
        private void UpdateUI(bool first_time)
        {
            // 输出
            for (int i = 0, nY = Program.Lambda.OutPorts.Length; i < nY; i++)
            {
                // The Y boxes have AutoCheck off, so only this loop changes them and clicks have
                // no effect.
                this.Y[i].Checked = Program.Lambda.OutPorts[i];
            }
            // 轴
            this.AxisText0.Text = string.Format("C: {0}\nE: {1}", Program.Lambda.Axes[0].CommandPulse.ToString("N0"), Program.Lambda.Axes[0].EncoderPulse.ToString("N0"));
            this.AxisText1.Text = string.Format("C: {0}\nE: {1}", Program.Lambda.Axes[1].CommandPulse.ToString("N0"), Program.Lambda.Axes[1].EncoderPulse.ToString("N0"));
            this.AxisText2.Text = string.Format("C: {0}\nE: {1}", Program.Lambda.Axes[2].CommandPulse.ToString("N0"), Program.Lambda.Axes[2].EncoderPulse.ToString("N0"));
            // Enable, ServoOn and AlarmReset boxes are also AutoCheck off and mirror the axes
            // only.
            this.AxisEnable0.Checked = Program.Lambda.Axes[0].Enable;
            this.AxisEnable1.Checked = Program.Lambda.Axes[1].Enable;
            this.AxisEnable2.Checked = Program.Lambda.Axes[2].Enable;
            this.ServoOn0.Checked = Program.Lambda.Axes[0].ServoOn;
            this.ServoOn1.Checked = Program.Lambda.Axes[1].ServoOn;
            this.ServoOn2.Checked = Program.Lambda.Axes[2].ServoOn;
            this.AlarmReset0.Checked = Program.Lambda.Axes[0].AlarmReset;
            this.AlarmReset1.Checked = Program.Lambda.Axes[1].AlarmReset;
            this.AlarmReset2.Checked = Program.Lambda.Axes[2].AlarmReset;
            this.AVC.Text = "AVC: " + Program.Lambda.AVCs[0].ToString();
            // 通讯
            this.Comm.Checked = Program.Lambda.UpPort.m_WritePipe != null && Program.Lambda.UpPort.m_WritePipe.IsConnected && Program.Lambda.UpPort.m_ReadPipe != null && Program.Lambda.UpPort.m_ReadPipe.IsConnected;
            // A null pipe shows "(无效)", a connected one "(连接)" and otherwise "(断开)". The message
            // count follows, formatted with group separators.
            this.labelNumofDownMessage.Text = (Program.Lambda.UpPort.m_ReadPipe != null ? Program.Lambda.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) " : "(无效) ") + Program.Lambda.UpPort.m_NumofReadMessage.ToString("N0");
            this.labelNumofUpMessage.Text = (Program.Lambda.UpPort.m_WritePipe != null ? Program.Lambda.UpPort.m_WritePipe.IsConnected? "(连接) " : "(断开) " : "(无效) " ) + Program.Lambda.UpPort.m_NumofWrittenMessage.ToString("N0");
            this.labelUpQueueLength.Text = Program.Lambda.UpPort.m_NumofWaittingMessage.ToString();
            this.labelPulseQueueLength.Text = Program.Lambda.m_PulseQueue.Count.ToString();
            this.labelLosingMessage.Text = Program.Lambda.NumofLosingMessage.ToString();
            // User-editable values are read only here, because rewriting them on every tick would
            // override what the user just clicked.
            if (first_time)
            {
                // 输入
                for (int i = 0; i < Program.Lambda.InPorts.Length; i++)
                {
                    this.X[i].Checked = Program.Lambda.InPorts[i];
                }
                this.AxisAlarm0.Checked = Program.Lambda.Axes[0].Alarm;
                this.AxisAlarm1.Checked = Program.Lambda.Axes[1].Alarm;
                this.AxisAlarm2.Checked = Program.Lambda.Axes[2].Alarm;
                // 手轮
                switch (Program.Lambda.HandWheels[0].AxisNo)
                { 
                    // The AxisNo values 0, 1, 2, 4 and 8 match the Tags of the axis radio buttons.
                    // Any other value leaves the current selection unchanged.
                    case 0:
                        this.HW_NONE.Checked = true;
                        break;
                    case 1:
                        this.HW_X.Checked = true;
                        break;
                    case 2:
                        this.HW_Y.Checked = true;
                        break;
                    case 4:
                        this.HW_Z.Checked = true;
                        break;
                    case 8:
                        this.HW_4.Checked = true;
                        break;
                }
                // Ratio 1, 2 and 4 select the 1, 10 and 100 buttons through their Tags. Other
                // values change nothing.
                switch (Program.Lambda.HandWheels[0].Ratio)
                { 
                    case 1:
                        this.HW_X1.Checked = true;
                        break;
                    case 2:
                        this.HW_X10.Checked = true;
                        break;
                    case 4:
                        this.HW_X100.Checked = true;
                        break;
                }
            }
        }

        private void AxisAlarm_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // The Tag "0", "1" or "2" set in InitializeComponent is the axis index.
            int n = System.Convert.ToInt32(cb.Tag);
            Program.Lambda.Axes[n].Alarm = cb.Checked;
        }

        private void HW_AxisNo_CheckedChanged(object sender, EventArgs e)
        {
            // The handler also fires for the button being unchecked, so it reads whichever button
            // in the panel is checked instead of using sender. radioButton1 has no Tag, and
            // Convert.ToInt32 of a null Tag gives 0.
            RadioButton v = this.flowLayoutPanel11.Controls.OfType<RadioButton>().FirstOrDefault(b => b.Checked);
            Program.Lambda.HandWheels[0].AxisNo = System.Convert.ToInt32(v.Tag);
        }

        private void HW_Ratio_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the same approach as the axis handler: the checked button's Tag (1, 2 or 4)
            // becomes Ratio.
            RadioButton v = this.flowLayoutPanel10.Controls.OfType<RadioButton>().FirstOrDefault(b => b.Checked);
            Program.Lambda.HandWheels[0].Ratio = System.Convert.ToInt32(v.Tag);
        }

        private void HandWheelCounter_MouseWheel(object sender, MouseEventArgs e)
        {
            // Integer division by one notch (120) happens before scaling. One notch up gives +4,
            // two down (-240) gives -8, and a partial delta such as 60 adds 0.
            Program.Lambda.HandWheels[0].Counter += e.Delta / 120 * 4;
            this.HandWheelCounter.Text = "手轮计数: " + Program.Lambda.HandWheels[0].Counter.ToString();
        }
        private void HandWheelCounter_MouseDown(object sender, MouseEventArgs e)
        {
            // A Label does not take focus by itself. Focusing it here lets it receive wheel
            // events, and Enter/Leave shade it while it has focus.
            this.HandWheelCounter.Focus();
        }

        private void HandWheelCounter_Enter(object sender, EventArgs e)
        {
            this.HandWheelCounter.BackColor = SystemColors.ControlDark;
        }

        private void HandWheelCounter_Leave(object sender, EventArgs e)
        {
            this.HandWheelCounter.BackColor = SystemColors.Control;
        }

        private void Parameters_Click(object sender, EventArgs e)
        {
            // The dialog receives the shared Axes array, so edits made in it act on the live
            // simulator state.
            ParameterBox parameterBox = new ParameterBox(Program.Lambda.Axes);
            parameterBox.ShowDialog();
        }

        // 显示当前的ListSN
        private void ShowListSN(object sender,EventArgs e)
        {
            // Joins the entries with tabs. An empty list shows an empty message box.
            string str = string.Empty;
            foreach (var i in Program.Lambda.m_ListSN) {
                str += i.ToString() +"\t";
            }
            MessageBox.Show(str);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and lays out every control, sets the Tag strings the handlers convert to
        /// numbers, and wires the events. Layout is suspended while children are added, then
        /// resumed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLambda3S));
            this.X00 = new System.Windows.Forms.CheckBox();
            this.X01 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.X02 = new System.Windows.Forms.CheckBox();
            this.X03 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.X04 = new System.Windows.Forms.CheckBox();
            this.X05 = new System.Windows.Forms.CheckBox();
            this.X06 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.Y04 = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel9 = new System.Windows.Forms.FlowLayoutPanel();
            this.Y00 = new System.Windows.Forms.CheckBox();
            this.Y01 = new System.Windows.Forms.CheckBox();
            this.Y02 = new System.Windows.Forms.CheckBox();
            this.Y03 = new System.Windows.Forms.CheckBox();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.AlarmReset0 = new System.Windows.Forms.CheckBox();
            this.ServoOn0 = new System.Windows.Forms.CheckBox();
            this.AxisEnable0 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm0 = new System.Windows.Forms.CheckBox();
            this.AxisText0 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.AlarmReset1 = new System.Windows.Forms.CheckBox();
            this.ServoOn1 = new System.Windows.Forms.CheckBox();
            this.AxisEnable1 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm1 = new System.Windows.Forms.CheckBox();
            this.AxisText1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.AlarmReset2 = new System.Windows.Forms.CheckBox();
            this.ServoOn2 = new System.Windows.Forms.CheckBox();
            this.AxisEnable2 = new System.Windows.Forms.CheckBox();
            this.AxisAlarm2 = new System.Windows.Forms.CheckBox();
            this.AxisText2 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel10 = new System.Windows.Forms.FlowLayoutPanel();
            this.HW_X1 = new System.Windows.Forms.RadioButton();
            this.HW_X10 = new System.Windows.Forms.RadioButton();
            this.HW_X100 = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
            this.HW_NONE = new System.Windows.Forms.RadioButton();
            this.HW_X = new System.Windows.Forms.RadioButton();
            this.HW_Y = new System.Windows.Forms.RadioButton();
            this.HW_Z = new System.Windows.Forms.RadioButton();
            this.HW_4 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.HandWheelCounter = new System.Windows.Forms.Label();
            this.Comm = new System.Windows.Forms.CheckBox();
            this.lblTypeName = new System.Windows.Forms.Label();
            this.AVC = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelNumofDownMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelNumofUpMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelUpQueueLength = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelPulseQueueLength = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelLosingMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelError = new System.Windows.Forms.ToolStripStatusLabel();
            this.Parameters = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel8.SuspendLayout();
            this.flowLayoutPanel9.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.flowLayoutPanel10.SuspendLayout();
            this.flowLayoutPanel11.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // X00
            // 
            this.X00.AutoSize = true;
            this.X00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X00.Location = new System.Drawing.Point(1, 1);
            this.X00.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X00.Name = "X00";
            this.X00.Size = new System.Drawing.Size(27, 30);
            this.X00.TabIndex = 0;
            this.X00.Text = "X00";
            this.X00.UseVisualStyleBackColor = true;
            this.X00.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X01
            // 
            this.X01.AutoSize = true;
            this.X01.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X01.Location = new System.Drawing.Point(30, 1);
            this.X01.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X01.Name = "X01";
            this.X01.Size = new System.Drawing.Size(27, 30);
            this.X01.TabIndex = 0;
            this.X01.Text = "X01";
            this.X01.UseVisualStyleBackColor = true;
            this.X01.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.X00);
            this.flowLayoutPanel1.Controls.Add(this.X01);
            this.flowLayoutPanel1.Controls.Add(this.X02);
            this.flowLayoutPanel1.Controls.Add(this.X03);
            this.flowLayoutPanel1.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(9, 9);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // X02
            // 
            this.X02.AutoSize = true;
            this.X02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X02.Location = new System.Drawing.Point(59, 1);
            this.X02.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X02.Name = "X02";
            this.X02.Size = new System.Drawing.Size(27, 30);
            this.X02.TabIndex = 0;
            this.X02.Text = "X02";
            this.X02.UseVisualStyleBackColor = true;
            this.X02.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X03
            // 
            this.X03.AutoSize = true;
            this.X03.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X03.Location = new System.Drawing.Point(88, 1);
            this.X03.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X03.Name = "X03";
            this.X03.Size = new System.Drawing.Size(27, 30);
            this.X03.TabIndex = 0;
            this.X03.Text = "X03";
            this.X03.UseVisualStyleBackColor = true;
            this.X03.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.X04);
            this.flowLayoutPanel2.Controls.Add(this.X05);
            this.flowLayoutPanel2.Controls.Add(this.X06);
            this.flowLayoutPanel2.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(137, 9);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel2.TabIndex = 2;
            // 
            // X04
            // 
            this.X04.AutoSize = true;
            this.X04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X04.Location = new System.Drawing.Point(1, 1);
            this.X04.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X04.Name = "X04";
            this.X04.Size = new System.Drawing.Size(27, 30);
            this.X04.TabIndex = 0;
            this.X04.Text = "X04";
            this.X04.UseVisualStyleBackColor = true;
            this.X04.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X05
            // 
            this.X05.AutoSize = true;
            this.X05.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X05.Location = new System.Drawing.Point(30, 1);
            this.X05.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X05.Name = "X05";
            this.X05.Size = new System.Drawing.Size(27, 30);
            this.X05.TabIndex = 0;
            this.X05.Text = "X05";
            this.X05.UseVisualStyleBackColor = true;
            this.X05.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X06
            // 
            this.X06.AutoSize = true;
            this.X06.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X06.Location = new System.Drawing.Point(59, 1);
            this.X06.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.X06.Name = "X06";
            this.X06.Size = new System.Drawing.Size(27, 30);
            this.X06.TabIndex = 0;
            this.X06.Text = "X06";
            this.X06.UseVisualStyleBackColor = true;
            this.X06.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Controls.Add(this.Y04);
            this.flowLayoutPanel8.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel8.Location = new System.Drawing.Point(777, 209);
            this.flowLayoutPanel8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel8.TabIndex = 2;
            // 
            // Y04
            // 
            this.Y04.AutoCheck = false;
            this.Y04.AutoSize = true;
            this.Y04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y04.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y04.Location = new System.Drawing.Point(1, 1);
            this.Y04.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y04.Name = "Y04";
            this.Y04.Size = new System.Drawing.Size(27, 28);
            this.Y04.TabIndex = 0;
            this.Y04.Text = "Y04";
            this.Y04.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel9
            // 
            this.flowLayoutPanel9.Controls.Add(this.Y00);
            this.flowLayoutPanel9.Controls.Add(this.Y01);
            this.flowLayoutPanel9.Controls.Add(this.Y02);
            this.flowLayoutPanel9.Controls.Add(this.Y03);
            this.flowLayoutPanel9.Font = new System.Drawing.Font("宋体", 9F);
            this.flowLayoutPanel9.Location = new System.Drawing.Point(650, 209);
            this.flowLayoutPanel9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.flowLayoutPanel9.Name = "flowLayoutPanel9";
            this.flowLayoutPanel9.Size = new System.Drawing.Size(128, 32);
            this.flowLayoutPanel9.TabIndex = 2;
            // 
            // Y00
            // 
            this.Y00.AutoCheck = false;
            this.Y00.AutoSize = true;
            this.Y00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y00.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y00.Location = new System.Drawing.Point(1, 1);
            this.Y00.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y00.Name = "Y00";
            this.Y00.Size = new System.Drawing.Size(27, 28);
            this.Y00.TabIndex = 0;
            this.Y00.Text = "Y00";
            this.Y00.UseVisualStyleBackColor = true;
            // 
            // Y01
            // 
            this.Y01.AutoCheck = false;
            this.Y01.AutoSize = true;
            this.Y01.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y01.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y01.Location = new System.Drawing.Point(30, 1);
            this.Y01.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y01.Name = "Y01";
            this.Y01.Size = new System.Drawing.Size(27, 28);
            this.Y01.TabIndex = 0;
            this.Y01.Text = "Y01";
            this.Y01.UseVisualStyleBackColor = true;
            // 
            // Y02
            // 
            this.Y02.AutoCheck = false;
            this.Y02.AutoSize = true;
            this.Y02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y02.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y02.Location = new System.Drawing.Point(59, 1);
            this.Y02.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y02.Name = "Y02";
            this.Y02.Size = new System.Drawing.Size(27, 28);
            this.Y02.TabIndex = 0;
            this.Y02.Text = "Y02";
            this.Y02.UseVisualStyleBackColor = true;
            // 
            // Y03
            // 
            this.Y03.AutoCheck = false;
            this.Y03.AutoSize = true;
            this.Y03.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y03.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y03.Location = new System.Drawing.Point(88, 1);
            this.Y03.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.Y03.Name = "Y03";
            this.Y03.Size = new System.Drawing.Size(27, 28);
            this.Y03.TabIndex = 0;
            this.Y03.Text = "Y03";
            this.Y03.UseVisualStyleBackColor = true;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.AlarmReset0);
            this.GroupBox1.Controls.Add(this.ServoOn0);
            this.GroupBox1.Controls.Add(this.AxisEnable0);
            this.GroupBox1.Controls.Add(this.AxisAlarm0);
            this.GroupBox1.Controls.Add(this.AxisText0);
            this.GroupBox1.Location = new System.Drawing.Point(9, 61);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(128, 121);
            this.GroupBox1.TabIndex = 3;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "轴1";
            // 
            // AlarmReset0
            // 
            this.AlarmReset0.AutoCheck = false;
            this.AlarmReset0.AutoSize = true;
            this.AlarmReset0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset0.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset0.Name = "AlarmReset0";
            this.AlarmReset0.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset0.TabIndex = 1;
            this.AlarmReset0.Text = "报警清除";
            this.AlarmReset0.UseVisualStyleBackColor = true;
            // 
            // ServoOn0
            // 
            this.ServoOn0.AutoCheck = false;
            this.ServoOn0.AutoSize = true;
            this.ServoOn0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn0.Location = new System.Drawing.Point(14, 85);
            this.ServoOn0.Name = "ServoOn0";
            this.ServoOn0.Size = new System.Drawing.Size(58, 16);
            this.ServoOn0.TabIndex = 1;
            this.ServoOn0.Text = "伺服ON";
            this.ServoOn0.UseVisualStyleBackColor = true;
            // 
            // AxisEnable0
            // 
            this.AxisEnable0.AutoCheck = false;
            this.AxisEnable0.AutoSize = true;
            this.AxisEnable0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable0.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable0.Name = "AxisEnable0";
            this.AxisEnable0.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable0.TabIndex = 1;
            this.AxisEnable0.Text = "轴使能";
            this.AxisEnable0.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm0
            // 
            this.AxisAlarm0.AutoSize = true;
            this.AxisAlarm0.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm0.Name = "AxisAlarm0";
            this.AxisAlarm0.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm0.TabIndex = 1;
            this.AxisAlarm0.Tag = "0";
            this.AxisAlarm0.Text = "伺服报警";
            this.AxisAlarm0.UseVisualStyleBackColor = true;
            this.AxisAlarm0.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // AxisText0
            // 
            this.AxisText0.Location = new System.Drawing.Point(7, 21);
            this.AxisText0.Name = "AxisText0";
            this.AxisText0.Size = new System.Drawing.Size(115, 30);
            this.AxisText0.TabIndex = 0;
            this.AxisText0.Text = "C: 0x12345678\r\nF: 0x12345678\r\n";
            this.AxisText0.UseMnemonic = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.AlarmReset1);
            this.groupBox2.Controls.Add(this.ServoOn1);
            this.groupBox2.Controls.Add(this.AxisEnable1);
            this.groupBox2.Controls.Add(this.AxisAlarm1);
            this.groupBox2.Controls.Add(this.AxisText1);
            this.groupBox2.Location = new System.Drawing.Point(148, 61);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(128, 121);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "轴2";
            // 
            // AlarmReset1
            // 
            this.AlarmReset1.AutoCheck = false;
            this.AlarmReset1.AutoSize = true;
            this.AlarmReset1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset1.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset1.Name = "AlarmReset1";
            this.AlarmReset1.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset1.TabIndex = 1;
            this.AlarmReset1.Text = "报警清除";
            this.AlarmReset1.UseVisualStyleBackColor = true;
            // 
            // ServoOn1
            // 
            this.ServoOn1.AutoCheck = false;
            this.ServoOn1.AutoSize = true;
            this.ServoOn1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn1.Location = new System.Drawing.Point(14, 85);
            this.ServoOn1.Name = "ServoOn1";
            this.ServoOn1.Size = new System.Drawing.Size(58, 16);
            this.ServoOn1.TabIndex = 1;
            this.ServoOn1.Text = "伺服ON";
            this.ServoOn1.UseVisualStyleBackColor = true;
            // 
            // AxisEnable1
            // 
            this.AxisEnable1.AutoCheck = false;
            this.AxisEnable1.AutoSize = true;
            this.AxisEnable1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable1.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable1.Name = "AxisEnable1";
            this.AxisEnable1.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable1.TabIndex = 1;
            this.AxisEnable1.Text = "轴使能";
            this.AxisEnable1.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm1
            // 
            this.AxisAlarm1.AutoSize = true;
            this.AxisAlarm1.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm1.Name = "AxisAlarm1";
            this.AxisAlarm1.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm1.TabIndex = 1;
            this.AxisAlarm1.Tag = "1";
            this.AxisAlarm1.Text = "伺服报警";
            this.AxisAlarm1.UseVisualStyleBackColor = true;
            this.AxisAlarm1.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // AxisText1
            // 
            this.AxisText1.Location = new System.Drawing.Point(7, 21);
            this.AxisText1.Name = "AxisText1";
            this.AxisText1.Size = new System.Drawing.Size(115, 30);
            this.AxisText1.TabIndex = 0;
            this.AxisText1.Text = "C: 0x12345678\r\nF: 0x12345678\r\n";
            this.AxisText1.UseMnemonic = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.AlarmReset2);
            this.groupBox3.Controls.Add(this.ServoOn2);
            this.groupBox3.Controls.Add(this.AxisEnable2);
            this.groupBox3.Controls.Add(this.AxisAlarm2);
            this.groupBox3.Controls.Add(this.AxisText2);
            this.groupBox3.Location = new System.Drawing.Point(287, 61);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(128, 121);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "轴3";
            // 
            // AlarmReset2
            // 
            this.AlarmReset2.AutoCheck = false;
            this.AlarmReset2.AutoSize = true;
            this.AlarmReset2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset2.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset2.Name = "AlarmReset2";
            this.AlarmReset2.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset2.TabIndex = 1;
            this.AlarmReset2.Text = "报警清除";
            this.AlarmReset2.UseVisualStyleBackColor = true;
            // 
            // ServoOn2
            // 
            this.ServoOn2.AutoCheck = false;
            this.ServoOn2.AutoSize = true;
            this.ServoOn2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn2.Location = new System.Drawing.Point(14, 85);
            this.ServoOn2.Name = "ServoOn2";
            this.ServoOn2.Size = new System.Drawing.Size(58, 16);
            this.ServoOn2.TabIndex = 1;
            this.ServoOn2.Text = "伺服ON";
            this.ServoOn2.UseVisualStyleBackColor = true;
            // 
            // AxisEnable2
            // 
            this.AxisEnable2.AutoCheck = false;
            this.AxisEnable2.AutoSize = true;
            this.AxisEnable2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable2.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable2.Name = "AxisEnable2";
            this.AxisEnable2.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable2.TabIndex = 1;
            this.AxisEnable2.Text = "轴使能";
            this.AxisEnable2.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm2
            // 
            this.AxisAlarm2.AutoSize = true;
            this.AxisAlarm2.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm2.Name = "AxisAlarm2";
            this.AxisAlarm2.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm2.TabIndex = 1;
            this.AxisAlarm2.Tag = "2";
            this.AxisAlarm2.Text = "伺服报警";
            this.AxisAlarm2.UseVisualStyleBackColor = true;
            this.AxisAlarm2.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // AxisText2
            // 
            this.AxisText2.Location = new System.Drawing.Point(7, 21);
            this.AxisText2.Name = "AxisText2";
            this.AxisText2.Size = new System.Drawing.Size(115, 30);
            this.AxisText2.TabIndex = 0;
            this.AxisText2.Text = "C: 0x12345678\r\nF: 0x12345678\r\n";
            this.AxisText2.UseMnemonic = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.flowLayoutPanel10);
            this.groupBox6.Controls.Add(this.flowLayoutPanel11);
            this.groupBox6.Controls.Add(this.HandWheelCounter);
            this.groupBox6.Location = new System.Drawing.Point(421, 61);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(118, 121);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "手轮";
            // 
            // flowLayoutPanel10
            // 
            this.flowLayoutPanel10.Controls.Add(this.HW_X1);
            this.flowLayoutPanel10.Controls.Add(this.HW_X10);
            this.flowLayoutPanel10.Controls.Add(this.HW_X100);
            this.flowLayoutPanel10.Location = new System.Drawing.Point(9, 86);
            this.flowLayoutPanel10.Name = "flowLayoutPanel10";
            this.flowLayoutPanel10.Size = new System.Drawing.Size(103, 31);
            this.flowLayoutPanel10.TabIndex = 4;
            // 
            // HW_X1
            // 
            this.HW_X1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_X1.Location = new System.Drawing.Point(3, 3);
            this.HW_X1.Name = "HW_X1";
            this.HW_X1.Size = new System.Drawing.Size(13, 28);
            this.HW_X1.TabIndex = 0;
            this.HW_X1.TabStop = true;
            this.HW_X1.Tag = "1";
            this.HW_X1.Text = "1";
            this.HW_X1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_X1.UseVisualStyleBackColor = true;
            this.HW_X1.CheckedChanged += new System.EventHandler(this.HW_Ratio_CheckedChanged);
            // 
            // HW_X10
            // 
            this.HW_X10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_X10.Location = new System.Drawing.Point(22, 3);
            this.HW_X10.Name = "HW_X10";
            this.HW_X10.Size = new System.Drawing.Size(26, 28);
            this.HW_X10.TabIndex = 0;
            this.HW_X10.TabStop = true;
            this.HW_X10.Tag = "2";
            this.HW_X10.Text = "10";
            this.HW_X10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_X10.UseVisualStyleBackColor = true;
            this.HW_X10.CheckedChanged += new System.EventHandler(this.HW_Ratio_CheckedChanged);
            // 
            // HW_X100
            // 
            this.HW_X100.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_X100.Location = new System.Drawing.Point(54, 3);
            this.HW_X100.Name = "HW_X100";
            this.HW_X100.Size = new System.Drawing.Size(27, 28);
            this.HW_X100.TabIndex = 0;
            this.HW_X100.TabStop = true;
            this.HW_X100.Tag = "4";
            this.HW_X100.Text = "100";
            this.HW_X100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_X100.UseVisualStyleBackColor = true;
            this.HW_X100.CheckedChanged += new System.EventHandler(this.HW_Ratio_CheckedChanged);
            // 
            // flowLayoutPanel11
            // 
            this.flowLayoutPanel11.Controls.Add(this.HW_NONE);
            this.flowLayoutPanel11.Controls.Add(this.HW_X);
            this.flowLayoutPanel11.Controls.Add(this.HW_Y);
            this.flowLayoutPanel11.Controls.Add(this.HW_Z);
            this.flowLayoutPanel11.Controls.Add(this.HW_4);
            this.flowLayoutPanel11.Controls.Add(this.radioButton1);
            this.flowLayoutPanel11.Location = new System.Drawing.Point(9, 54);
            this.flowLayoutPanel11.Name = "flowLayoutPanel11";
            this.flowLayoutPanel11.Size = new System.Drawing.Size(103, 31);
            this.flowLayoutPanel11.TabIndex = 4;
            // 
            // HW_NONE
            // 
            this.HW_NONE.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_NONE.Location = new System.Drawing.Point(3, 3);
            this.HW_NONE.Name = "HW_NONE";
            this.HW_NONE.Size = new System.Drawing.Size(13, 28);
            this.HW_NONE.TabIndex = 0;
            this.HW_NONE.TabStop = true;
            this.HW_NONE.Tag = "0";
            this.HW_NONE.Text = "NONE";
            this.HW_NONE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_NONE.UseVisualStyleBackColor = true;
            this.HW_NONE.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // HW_X
            // 
            this.HW_X.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_X.Location = new System.Drawing.Point(22, 3);
            this.HW_X.Name = "HW_X";
            this.HW_X.Size = new System.Drawing.Size(13, 28);
            this.HW_X.TabIndex = 0;
            this.HW_X.TabStop = true;
            this.HW_X.Tag = "1";
            this.HW_X.Text = "X";
            this.HW_X.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_X.UseVisualStyleBackColor = true;
            this.HW_X.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // HW_Y
            // 
            this.HW_Y.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_Y.Location = new System.Drawing.Point(41, 3);
            this.HW_Y.Name = "HW_Y";
            this.HW_Y.Size = new System.Drawing.Size(13, 28);
            this.HW_Y.TabIndex = 0;
            this.HW_Y.TabStop = true;
            this.HW_Y.Tag = "2";
            this.HW_Y.Text = "Y";
            this.HW_Y.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_Y.UseVisualStyleBackColor = true;
            this.HW_Y.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // HW_Z
            // 
            this.HW_Z.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_Z.Location = new System.Drawing.Point(60, 3);
            this.HW_Z.Name = "HW_Z";
            this.HW_Z.Size = new System.Drawing.Size(13, 28);
            this.HW_Z.TabIndex = 0;
            this.HW_Z.TabStop = true;
            this.HW_Z.Tag = "4";
            this.HW_Z.Text = "Z";
            this.HW_Z.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_Z.UseVisualStyleBackColor = true;
            this.HW_Z.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // HW_4
            // 
            this.HW_4.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HW_4.Location = new System.Drawing.Point(79, 3);
            this.HW_4.Name = "HW_4";
            this.HW_4.Size = new System.Drawing.Size(13, 28);
            this.HW_4.TabIndex = 0;
            this.HW_4.TabStop = true;
            this.HW_4.Tag = "8";
            this.HW_4.Text = "4";
            this.HW_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HW_4.UseVisualStyleBackColor = true;
            this.HW_4.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new System.Drawing.Point(3, 37);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(104, 24);
            this.radioButton1.TabIndex = 1;
            // 
            // HandWheelCounter
            // 
            this.HandWheelCounter.Location = new System.Drawing.Point(7, 17);
            this.HandWheelCounter.Name = "HandWheelCounter";
            this.HandWheelCounter.Size = new System.Drawing.Size(105, 34);
            this.HandWheelCounter.TabIndex = 0;
            this.HandWheelCounter.Text = "(转动鼠标滚轮)";
            this.HandWheelCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.HandWheelCounter.UseMnemonic = false;
            this.HandWheelCounter.Enter += new System.EventHandler(this.HandWheelCounter_Enter);
            this.HandWheelCounter.Leave += new System.EventHandler(this.HandWheelCounter_Leave);
            this.HandWheelCounter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandWheelCounter_MouseDown);
            // 
            // Comm
            // 
            this.Comm.AutoCheck = false;
            this.Comm.AutoSize = true;
            this.Comm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Comm.Location = new System.Drawing.Point(172, 216);
            this.Comm.Name = "Comm";
            this.Comm.Size = new System.Drawing.Size(46, 16);
            this.Comm.TabIndex = 1;
            this.Comm.Text = "通讯";
            this.Comm.UseVisualStyleBackColor = true;
            // 
            // lblTypeName
            // 
            this.lblTypeName.Font = new System.Drawing.Font("Tahoma", 22F);
            this.lblTypeName.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblTypeName.Location = new System.Drawing.Point(3, 199);
            this.lblTypeName.Name = "lblTypeName";
            this.lblTypeName.Size = new System.Drawing.Size(169, 39);
            this.lblTypeName.TabIndex = 4;
            this.lblTypeName.Text = "LD3S";
            this.lblTypeName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // AVC
            // 
            this.AVC.Location = new System.Drawing.Point(555, 216);
            this.AVC.Name = "AVC";
            this.AVC.Size = new System.Drawing.Size(90, 20);
            this.AVC.TabIndex = 0;
            this.AVC.Text = "AVC: 0x1234";
            this.AVC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AVC.UseMnemonic = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.labelNumofDownMessage,
            this.toolStripStatusLabel1,
            this.labelNumofUpMessage,
            this.toolStripStatusLabel3,
            this.labelUpQueueLength,
            this.toolStripStatusLabel4,
            this.labelPulseQueueLength,
            this.toolStripStatusLabel5,
            this.labelLosingMessage,
            this.toolStripStatusLabelError});
            this.statusStrip1.Location = new System.Drawing.Point(0, 245);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(912, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(59, 17);
            this.toolStripStatusLabel2.Text = "下传数据:";
            // 
            // labelNumofDownMessage
            // 
            this.labelNumofDownMessage.AutoSize = false;
            this.labelNumofDownMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelNumofDownMessage.Name = "labelNumofDownMessage";
            this.labelNumofDownMessage.Size = new System.Drawing.Size(100, 17);
            this.labelNumofDownMessage.Text = "0";
            this.labelNumofDownMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(59, 17);
            this.toolStripStatusLabel1.Text = "上传数据:";
            // 
            // labelNumofUpMessage
            // 
            this.labelNumofUpMessage.AutoSize = false;
            this.labelNumofUpMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelNumofUpMessage.Name = "labelNumofUpMessage";
            this.labelNumofUpMessage.Size = new System.Drawing.Size(100, 17);
            this.labelNumofUpMessage.Text = "0";
            this.labelNumofUpMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(107, 17);
            this.toolStripStatusLabel3.Text = "本地上传队列长度:";
            // 
            // labelUpQueueLength
            // 
            this.labelUpQueueLength.AutoSize = false;
            this.labelUpQueueLength.Name = "labelUpQueueLength";
            this.labelUpQueueLength.Size = new System.Drawing.Size(100, 17);
            this.labelUpQueueLength.Text = "0";
            this.labelUpQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(107, 17);
            this.toolStripStatusLabel4.Text = "本地脉冲队列长度:";
            // 
            // labelPulseQueueLength
            // 
            this.labelPulseQueueLength.AutoSize = false;
            this.labelPulseQueueLength.Name = "labelPulseQueueLength";
            this.labelPulseQueueLength.Size = new System.Drawing.Size(90, 17);
            this.labelPulseQueueLength.Text = "0";
            this.labelPulseQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(83, 17);
            this.toolStripStatusLabel5.Text = "丢弃反馈数据:";
            // 
            // labelLosingMessage
            // 
            this.labelLosingMessage.AutoSize = false;
            this.labelLosingMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.labelLosingMessage.Name = "labelLosingMessage";
            this.labelLosingMessage.Size = new System.Drawing.Size(90, 17);
            this.labelLosingMessage.Text = "0";
            this.labelLosingMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelError
            // 
            this.toolStripStatusLabelError.ForeColor = System.Drawing.Color.Red;
            this.toolStripStatusLabelError.Name = "toolStripStatusLabelError";
            this.toolStripStatusLabelError.Size = new System.Drawing.Size(12, 17);
            this.toolStripStatusLabelError.Text = " ";
            // 
            // Parameters
            // 
            this.Parameters.Location = new System.Drawing.Point(252, 214);
            this.Parameters.Name = "Parameters";
            this.Parameters.Size = new System.Drawing.Size(107, 20);
            this.Parameters.TabIndex = 6;
            this.Parameters.Text = "设置参数";
            this.Parameters.UseVisualStyleBackColor = true;
            this.Parameters.Click += new System.EventHandler(this.Parameters_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(391, 214);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(107, 20);
            this.button1.TabIndex = 7;
            this.button1.Text = "显示sn列表";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.ShowListSN);
            // 
            // FormLambda3S
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(912, 267);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.Parameters);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lblTypeName);
            this.Controls.Add(this.Comm);
            this.Controls.Add(this.AVC);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.flowLayoutPanel9);
            this.Controls.Add(this.flowLayoutPanel8);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormLambda3S";
            this.Text = "Lambda 3S 仿真器";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel8.ResumeLayout(false);
            this.flowLayoutPanel8.PerformLayout();
            this.flowLayoutPanel9.ResumeLayout(false);
            this.flowLayoutPanel9.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.flowLayoutPanel10.ResumeLayout(false);
            this.flowLayoutPanel11.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// button1 opens the ShowListSN message box. The other fields here back the
        /// discarded-feedback label and the Tag-less radio button in the axis panel.
        /// </summary>
        private Button button1;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel labelLosingMessage;
        private RadioButton radioButton1;
    }
}
