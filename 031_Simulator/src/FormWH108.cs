/*
 * Simulates a control panel on a Windows form that shares its state with the rest of the program
 * through Program.Panel. Mouse presses on the LED buttons and the emergency-stop check box write
 * booleans into InPorts. The two rate switches write Feedrate and Spindlerate, and the radio
 * buttons and mouse wheel drive the first hand wheel's axis, ratio and counter. A timer copies
 * OutPorts onto the button LEDs and refreshes the status strip. The constructor runs
 * InitializeComponent first, because it looks buttons up by their designer names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Simulator
{
    public class FormWH108 : Form
    {
        /// <summary>
        /// Refresh timer; a Windows Forms timer raises Tick on the UI thread, so UpdateUI can touch
        /// controls directly.
        /// </summary>
        private Timer m_timerDevice;

        
        public FormWH108()
        {
            InitializeComponent();

            lblHWPulseCounter.MouseWheel += HandWheelCounter_MouseWheel;

            // The switch Value is an index into Prompt, so Min and Max match the array bounds
            // 0..15 (16 entries); Feedrate receives the index, not the percentage.
            switchFR.Prompt = new string[] { "0%", "1%", "2%", "5%", "10%", "20%", "30%", "40%", "50%", "60%", "70%", "80%", "90%", "100%", "110%", "120%" };
            switchFR.Min = 0;
            switchFR.Max = 15;
            switchFR.Value = 13; // 100%

            // Eleven entries give indices 0..10; for example Value 7 shows "120%" and sends 7 to
            // Spindlerate.
            switchSR.Prompt = new string[] { "50%", "60%", "70%", "80%", "90%", "100%", "110%", "120%", "130%", "140%", "150%" };
            switchSR.Min = 0;
            switchSR.Max = 10;
            switchSR.Value = 5;  // 100%

            //控制调用的按键的数量
            for (int i = 0; i < LedButtons.Length; ++i)
            {
                // Button i is found by name and tagged with i, so the same index selects
                // InPorts[i] in the mouse handlers and OutPorts[i] in UpdateUI; cs[0] throws if no
                // control has that name.
                string name = string.Format("ledButton{0}", i);
                Control[] cs = this.Controls.Find(name, true);
                LedButtons[i] = (LedButton)cs[0];
                LedButtons[i].Tag = i;
            }

            // The first pass also copies emergency-stop and hand-wheel state from Panel into the
            // controls, before the timer starts ticking.
            UpdateUI(true);

            // LED灯定时更新
            m_timerDevice = new Timer();
            m_timerDevice.Enabled = true;
            // 333 ms gives about three refreshes per second.
            m_timerDevice.Interval = 333; //1s = 1000ms
            m_timerDevice.Tick += new EventHandler(OnTimerTick);
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            UpdateUI(false);
        }

        private void UpdateUI(bool first_time)
        {
            // Copies each output port onto the LED of the button with the same index.
            for (int i = LedButtons.Length, j = 0; j < i; j++)
            {
                LedButtons[j].Led = Program.Panel.OutPorts[j];
            }

            // Prefix is (无效) when the pipe is null, else connected or disconnected, followed by
            // the count with group separators, e.g. 12345 shows as "12,345" under a culture that
            // groups with commas.
            labelNumofDownMessage.Text = ((Program.Panel.UpPort.m_ReadPipe == null) ? "(无效) " : (Program.Panel.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ")) + Program.Panel.UpPort.m_NumofReadMessage.ToString("N0");
            labelNumofUpMessage.Text = ((Program.Panel.UpPort.m_WritePipe == null) ? "(无效) " : (Program.Panel.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ")) + Program.Panel.UpPort.m_NumofWrittenMessage.ToString("N0");
            labelUpQueueLength.Text = Program.Panel.UpPort.m_NumofWaittingMessage.ToString();

            // These controls are read from Panel only once, so later timer ticks do not overwrite
            // the user's choices.
            if (first_time)
            {
                checkBoxESTOP.Checked = Program.Panel.InPorts[39];

                // AxisNo values 0, 1, 2, 4 and 8 match the radio Tags; any other value leaves
                // every axis radio unchecked.
                switch (Program.Panel.HandWheels[0].AxisNo)
                {
                    case 0: rbtHWAxis_None.Checked = true; break;
                    case 1: rbtHWAxis_X.Checked = true; break;
                    case 2: rbtHWAxis_Y.Checked = true; break;
                    case 4: rbtHWAxis_Z.Checked = true; break;
                    case 8: rbtHWAxis_4.Checked = true; break;
                }
                // Ratio values 1, 2 and 4 match the Tags of the radios labelled 1, 10 and 100.
                switch (Program.Panel.HandWheels[0].Ratio)
                {
                    case 1: rbtHWRatio_1.Checked = true; break;
                    case 2: rbtHWRatio_10.Checked = true; break;
                    case 4: rbtHWRatio_100.Checked = true; break;
                }
            }
        }

        // 紧停按键
        private void checkBoxESTOP_CheckedChanged(object sender, EventArgs e)
        {
            // Index 39 sits one past the button indices 0..38, so the stop key never shares an
            // input port with a button.
            Program.Panel.InPorts[39] = checkBoxESTOP.Checked;
            checkBoxESTOP.BackColor = checkBoxESTOP.Checked ? Color.Red : SystemColors.Control;
        }

        // 按键按下状态的触发实现
        private void ledbutton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Tag holds the boxed index set in the constructor; only the left mouse button
                // counts, and MouseUp clears the same port, so the input is true only while held.
                int code = (int)(sender as LedButton).Tag;
                Program.Panel.InPorts[code] = true;
            }
        }
		
        // 按键弹起状态的触发实现
        private void ledbutton_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                int code = (int)(sender as LedButton).Tag;
                Program.Panel.InPorts[code] = false;
            }
        }

        // 进给倍率
        private void switchFR_TextChanged(object sender, EventArgs e)
        {
            DigitRangeSwitch swtcher = sender as DigitRangeSwitch;
            // Sends the switch index, not the percent text shown by Prompt.
            Program.Panel.Feedrate = swtcher.Value;
        }
         
        // 主轴倍率
        private void switchSR_TextChanged(object sender, EventArgs e)
        {
            DigitRangeSwitch swtcher = sender as DigitRangeSwitch;
            Program.Panel.Spindlerate = swtcher.Value;
        }

        // 手轮轴选择
        private void HW_AxisNo_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio_box = sender as RadioButton;
            // CheckedChanged fires for both the radio losing the check and the one gaining it; the
            // guard lets only the newly checked one write its value.
            if(radio_box.Checked)
            {
                // The Tag string is converted, e.g. "4" on the Z radio becomes AxisNo 4.
                Program.Panel.HandWheels[0].AxisNo = Convert.ToInt32(radio_box.Tag);
            }
        }

        // 手轮倍率选择
        private void HW_Ratio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio_box = sender as RadioButton;
            if (radio_box.Checked)
            {
                // Tags "1", "2" and "4" become Ratio 1, 2 or 4.
                Program.Panel.HandWheels[0].Ratio = Convert.ToInt32(radio_box.Tag);
            }
        }

        // 手轮计数器 鼠标滑动
        private void HandWheelCounter_MouseWheel(object sender, MouseEventArgs e)
        {
            // Each wheel notch is a Delta of 120 and adds 4 counts; one notch toward the user
            // (Delta -120) subtracts 4, and integer division drops partial deltas such as 60.
            Program.Panel.HandWheels[0].Counter += (e.Delta / 120) * 4;
            lblHWPulseCounter.Text = "手轮计数: " + Program.Panel.HandWheels[0].Counter.ToString();
        }

        // 有些情况不能滚动不能鼠标滚轮设置手轮计数器数值
        private void HandWheelCounter_Click(object sender, MouseEventArgs e)
        {
            // Gives the label focus so it can receive wheel events; Enter and Leave below mark the
            // focus with the background color.
            lblHWPulseCounter.Focus();
        }

        private void HandWheelCounter_Enter(object sender, EventArgs e)
        {
            lblHWPulseCounter.BackColor = SystemColors.ControlDark;
        }

        private void HandWheelCounter_Leave(object sender, EventArgs e)
        {
            lblHWPulseCounter.BackColor = SystemColors.Control;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Designer layout: each LED button shares the same MouseDown and MouseUp handlers, and the
        /// radio Tags carry the values that the hand-wheel handlers write.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWH108));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelNumofDownMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelNumofUpMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelUpQueueLength = new System.Windows.Forms.ToolStripStatusLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxESTOP = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.flpHWAxis = new System.Windows.Forms.FlowLayoutPanel();
            this.rbtHWAxis_None = new System.Windows.Forms.RadioButton();
            this.rbtHWAxis_X = new System.Windows.Forms.RadioButton();
            this.rbtHWAxis_Y = new System.Windows.Forms.RadioButton();
            this.rbtHWAxis_Z = new System.Windows.Forms.RadioButton();
            this.rbtHWAxis_4 = new System.Windows.Forms.RadioButton();
            this.lblHWPulseCounter = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlHWRadio = new System.Windows.Forms.Panel();
            this.rbtHWRatio_1 = new System.Windows.Forms.RadioButton();
            this.rbtHWRatio_10 = new System.Windows.Forms.RadioButton();
            this.rbtHWRatio_100 = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.switchSR = new Simulator.DigitRangeSwitch();
            this.switchFR = new Simulator.DigitRangeSwitch();
            this.ledButton38 = new Simulator.LedButton();
            this.ledButton37 = new Simulator.LedButton();
            this.ledButton36 = new Simulator.LedButton();
            this.ledButton35 = new Simulator.LedButton();
            this.ledButton34 = new Simulator.LedButton();
            this.ledButton29 = new Simulator.LedButton();
            this.ledButton33 = new Simulator.LedButton();
            this.ledButton28 = new Simulator.LedButton();
            this.ledButton32 = new Simulator.LedButton();
            this.ledButton27 = new Simulator.LedButton();
            this.ledButton31 = new Simulator.LedButton();
            this.ledButton26 = new Simulator.LedButton();
            this.ledButton30 = new Simulator.LedButton();
            this.ledButton25 = new Simulator.LedButton();
            this.ledButton12 = new Simulator.LedButton();
            this.ledButton24 = new Simulator.LedButton();
            this.ledButton11 = new Simulator.LedButton();
            this.ledButton23 = new Simulator.LedButton();
            this.ledButton10 = new Simulator.LedButton();
            this.ledButton22 = new Simulator.LedButton();
            this.ledButton9 = new Simulator.LedButton();
            this.ledButton21 = new Simulator.LedButton();
            this.ledButton8 = new Simulator.LedButton();
            this.ledButton20 = new Simulator.LedButton();
            this.ledButton7 = new Simulator.LedButton();
            this.ledButton19 = new Simulator.LedButton();
            this.ledButton6 = new Simulator.LedButton();
            this.ledButton18 = new Simulator.LedButton();
            this.ledButton5 = new Simulator.LedButton();
            this.ledButton17 = new Simulator.LedButton();
            this.ledButton4 = new Simulator.LedButton();
            this.ledButton16 = new Simulator.LedButton();
            this.ledButton3 = new Simulator.LedButton();
            this.ledButton15 = new Simulator.LedButton();
            this.ledButton2 = new Simulator.LedButton();
            this.ledButton14 = new Simulator.LedButton();
            this.ledButton1 = new Simulator.LedButton();
            this.ledButton13 = new Simulator.LedButton();
            this.ledbutton0 = new Simulator.LedButton();
            this.statusStrip1.SuspendLayout();
            this.flpHWAxis.SuspendLayout();
            this.pnlHWRadio.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("宋体", 9F);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.labelNumofDownMessage,
            this.toolStripStatusLabel1,
            this.labelNumofUpMessage,
            this.toolStripStatusLabel3,
            this.labelUpQueueLength});
            this.statusStrip1.Location = new System.Drawing.Point(0, 370);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(912, 22);
            this.statusStrip1.TabIndex = 6;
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
            this.labelUpQueueLength.Size = new System.Drawing.Size(62, 17);
            this.labelUpQueueLength.Text = "0";
            this.labelUpQueueLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(687, 343);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "进给倍率";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(789, 343);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "主轴倍率";
            // 
            // checkBoxESTOP
            // 
            this.checkBoxESTOP.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxESTOP.Font = new System.Drawing.Font("宋体", 14F);
            this.checkBoxESTOP.Location = new System.Drawing.Point(72, 202);
            this.checkBoxESTOP.Name = "checkBoxESTOP";
            this.checkBoxESTOP.Size = new System.Drawing.Size(100, 100);
            this.checkBoxESTOP.TabIndex = 9;
            this.checkBoxESTOP.Tag = "39";
            this.checkBoxESTOP.Text = "紧停";
            this.checkBoxESTOP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxESTOP.UseVisualStyleBackColor = false;
            this.checkBoxESTOP.CheckedChanged += new System.EventHandler(this.checkBoxESTOP_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(668, 358);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(197, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "操作提示：转动鼠标滚轮调整倍率。";
            // 
            // flpHWAxis
            // 
            this.flpHWAxis.Controls.Add(this.rbtHWAxis_None);
            this.flpHWAxis.Controls.Add(this.rbtHWAxis_X);
            this.flpHWAxis.Controls.Add(this.rbtHWAxis_Y);
            this.flpHWAxis.Controls.Add(this.rbtHWAxis_Z);
            this.flpHWAxis.Controls.Add(this.rbtHWAxis_4);
            this.flpHWAxis.Controls.Add(this.label5);
            this.flpHWAxis.Controls.Add(this.label6);
            this.flpHWAxis.Controls.Add(this.label7);
            this.flpHWAxis.Controls.Add(this.label8);
            this.flpHWAxis.Controls.Add(this.label9);
            this.flpHWAxis.Location = new System.Drawing.Point(765, 148);
            this.flpHWAxis.Name = "flpHWAxis";
            this.flpHWAxis.Size = new System.Drawing.Size(100, 40);
            this.flpHWAxis.TabIndex = 10;
            // 
            // rbtHWAxis_None
            // 
            this.rbtHWAxis_None.AutoSize = true;
            this.rbtHWAxis_None.Location = new System.Drawing.Point(3, 3);
            this.rbtHWAxis_None.Name = "rbtHWAxis_None";
            this.rbtHWAxis_None.Size = new System.Drawing.Size(14, 13);
            this.rbtHWAxis_None.TabIndex = 0;
            this.rbtHWAxis_None.TabStop = true;
            this.rbtHWAxis_None.Tag = "0";
            this.rbtHWAxis_None.UseVisualStyleBackColor = true;
            this.rbtHWAxis_None.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // rbtHWAxis_X
            // 
            this.rbtHWAxis_X.AutoSize = true;
            this.rbtHWAxis_X.Location = new System.Drawing.Point(23, 3);
            this.rbtHWAxis_X.Name = "rbtHWAxis_X";
            this.rbtHWAxis_X.Size = new System.Drawing.Size(14, 13);
            this.rbtHWAxis_X.TabIndex = 1;
            this.rbtHWAxis_X.TabStop = true;
            this.rbtHWAxis_X.Tag = "1";
            this.rbtHWAxis_X.UseVisualStyleBackColor = true;
            this.rbtHWAxis_X.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // rbtHWAxis_Y
            // 
            this.rbtHWAxis_Y.AutoSize = true;
            this.rbtHWAxis_Y.Location = new System.Drawing.Point(43, 3);
            this.rbtHWAxis_Y.Name = "rbtHWAxis_Y";
            this.rbtHWAxis_Y.Size = new System.Drawing.Size(14, 13);
            this.rbtHWAxis_Y.TabIndex = 2;
            this.rbtHWAxis_Y.TabStop = true;
            this.rbtHWAxis_Y.Tag = "2";
            this.rbtHWAxis_Y.UseVisualStyleBackColor = true;
            this.rbtHWAxis_Y.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // rbtHWAxis_Z
            // 
            this.rbtHWAxis_Z.AutoSize = true;
            this.rbtHWAxis_Z.Location = new System.Drawing.Point(63, 3);
            this.rbtHWAxis_Z.Name = "rbtHWAxis_Z";
            this.rbtHWAxis_Z.Size = new System.Drawing.Size(14, 13);
            this.rbtHWAxis_Z.TabIndex = 3;
            this.rbtHWAxis_Z.TabStop = true;
            this.rbtHWAxis_Z.Tag = "4";
            this.rbtHWAxis_Z.UseVisualStyleBackColor = true;
            this.rbtHWAxis_Z.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // rbtHWAxis_4
            // 
            this.rbtHWAxis_4.AutoSize = true;
            this.rbtHWAxis_4.Location = new System.Drawing.Point(83, 3);
            this.rbtHWAxis_4.Name = "rbtHWAxis_4";
            this.rbtHWAxis_4.Size = new System.Drawing.Size(14, 13);
            this.rbtHWAxis_4.TabIndex = 4;
            this.rbtHWAxis_4.TabStop = true;
            this.rbtHWAxis_4.Tag = "8";
            this.rbtHWAxis_4.UseVisualStyleBackColor = true;
            this.rbtHWAxis_4.CheckedChanged += new System.EventHandler(this.HW_AxisNo_CheckedChanged);
            // 
            // lblHWPulseCounter
            // 
            this.lblHWPulseCounter.Location = new System.Drawing.Point(668, 154);
            this.lblHWPulseCounter.Name = "lblHWPulseCounter";
            this.lblHWPulseCounter.Size = new System.Drawing.Size(80, 80);
            this.lblHWPulseCounter.TabIndex = 12;
            this.lblHWPulseCounter.Text = "(转动鼠标滚轮)";
            this.lblHWPulseCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHWPulseCounter.Enter += new System.EventHandler(this.HandWheelCounter_Enter);
            this.lblHWPulseCounter.Leave += new System.EventHandler(this.HandWheelCounter_Leave);
            this.lblHWPulseCounter.MouseClick += new System.Windows.Forms.MouseEventHandler(this.HandWheelCounter_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "N";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(23, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(14, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "X";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(43, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(14, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Y";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(63, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(14, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Z";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(83, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(14, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "4";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlHWRadio
            // 
            this.pnlHWRadio.Controls.Add(this.label12);
            this.pnlHWRadio.Controls.Add(this.label11);
            this.pnlHWRadio.Controls.Add(this.label10);
            this.pnlHWRadio.Controls.Add(this.rbtHWRatio_100);
            this.pnlHWRadio.Controls.Add(this.rbtHWRatio_10);
            this.pnlHWRadio.Controls.Add(this.rbtHWRatio_1);
            this.pnlHWRadio.Location = new System.Drawing.Point(765, 198);
            this.pnlHWRadio.Name = "pnlHWRadio";
            this.pnlHWRadio.Size = new System.Drawing.Size(100, 40);
            this.pnlHWRadio.TabIndex = 10;
            // 
            // rbtHWRatio_1
            // 
            this.rbtHWRatio_1.AutoSize = true;
            this.rbtHWRatio_1.Location = new System.Drawing.Point(4, 4);
            this.rbtHWRatio_1.Name = "rbtHWRatio_1";
            this.rbtHWRatio_1.Size = new System.Drawing.Size(14, 13);
            this.rbtHWRatio_1.TabIndex = 1;
            this.rbtHWRatio_1.TabStop = true;
            this.rbtHWRatio_1.Tag = "1";
            this.rbtHWRatio_1.UseVisualStyleBackColor = true;
            this.rbtHWRatio_1.CheckedChanged += new System.EventHandler(this.HW_Ratio_CheckedChanged);
            // 
            // rbtHWRatio_10
            // 
            this.rbtHWRatio_10.AutoSize = true;
            this.rbtHWRatio_10.Location = new System.Drawing.Point(30, 4);
            this.rbtHWRatio_10.Name = "rbtHWRatio_10";
            this.rbtHWRatio_10.Size = new System.Drawing.Size(14, 13);
            this.rbtHWRatio_10.TabIndex = 2;
            this.rbtHWRatio_10.TabStop = true;
            this.rbtHWRatio_10.Tag = "2";
            this.rbtHWRatio_10.UseVisualStyleBackColor = true;
            this.rbtHWRatio_10.CheckedChanged += new System.EventHandler(this.HW_Ratio_CheckedChanged);
            // 
            // rbtHWRatio_100
            // 
            this.rbtHWRatio_100.AutoSize = true;
            this.rbtHWRatio_100.Location = new System.Drawing.Point(56, 4);
            this.rbtHWRatio_100.Name = "rbtHWRatio_100";
            this.rbtHWRatio_100.Size = new System.Drawing.Size(14, 13);
            this.rbtHWRatio_100.TabIndex = 3;
            this.rbtHWRatio_100.TabStop = true;
            this.rbtHWRatio_100.Tag = "4";
            this.rbtHWRatio_100.UseVisualStyleBackColor = true;
            this.rbtHWRatio_100.CheckedChanged += new System.EventHandler(this.HW_Ratio_CheckedChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(4, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(14, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "1";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(28, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(19, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "10";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(52, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(24, 13);
            this.label12.TabIndex = 8;
            this.label12.Text = "100";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // switchSR
            // 
            this.switchSR.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold);
            this.switchSR.Location = new System.Drawing.Point(769, 244);
            this.switchSR.Max = 10;
            this.switchSR.Min = 0;
            this.switchSR.Name = "switchSR";
            this.switchSR.Prompt = null;
            this.switchSR.Size = new System.Drawing.Size(96, 96);
            this.switchSR.TabIndex = 7;
            this.switchSR.Text = "0";
            this.switchSR.UseVisualStyleBackColor = true;
            this.switchSR.Value = 0;
            this.switchSR.TextChanged += new System.EventHandler(this.switchSR_TextChanged);
            // 
            // switchFR
            // 
            this.switchFR.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold);
            this.switchFR.Location = new System.Drawing.Point(667, 244);
            this.switchFR.Max = 15;
            this.switchFR.Min = 0;
            this.switchFR.Name = "switchFR";
            this.switchFR.Prompt = null;
            this.switchFR.Size = new System.Drawing.Size(96, 96);
            this.switchFR.TabIndex = 7;
            this.switchFR.Text = "0";
            this.switchFR.UseVisualStyleBackColor = true;
            this.switchFR.Value = 0;
            this.switchFR.TextChanged += new System.EventHandler(this.switchFR_TextChanged);
            // 
            // ledButton38
            // 
            this.ledButton38.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton38.Led = false;
            this.ledButton38.Location = new System.Drawing.Point(493, 293);
            this.ledButton38.Name = "ledButton38";
            this.ledButton38.Size = new System.Drawing.Size(62, 62);
            this.ledButton38.TabIndex = 0;
            this.ledButton38.Text = "程序暂停";
            this.ledButton38.UseVisualStyleBackColor = true;
            this.ledButton38.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton38.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton37
            // 
            this.ledButton37.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton37.Led = false;
            this.ledButton37.Location = new System.Drawing.Point(425, 293);
            this.ledButton37.Name = "ledButton37";
            this.ledButton37.Size = new System.Drawing.Size(62, 62);
            this.ledButton37.TabIndex = 0;
            this.ledButton37.Text = "断点继续";
            this.ledButton37.UseVisualStyleBackColor = true;
            this.ledButton37.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton37.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton36
            // 
            this.ledButton36.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton36.Led = false;
            this.ledButton36.Location = new System.Drawing.Point(357, 293);
            this.ledButton36.Name = "ledButton36";
            this.ledButton36.Size = new System.Drawing.Size(62, 62);
            this.ledButton36.TabIndex = 0;
            this.ledButton36.Text = "程序停止";
            this.ledButton36.UseVisualStyleBackColor = true;
            this.ledButton36.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton36.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton35
            // 
            this.ledButton35.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton35.Led = false;
            this.ledButton35.Location = new System.Drawing.Point(289, 293);
            this.ledButton35.Name = "ledButton35";
            this.ledButton35.Size = new System.Drawing.Size(62, 62);
            this.ledButton35.TabIndex = 0;
            this.ledButton35.Text = "程序开始";
            this.ledButton35.UseVisualStyleBackColor = true;
            this.ledButton35.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton35.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton34
            // 
            this.ledButton34.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton34.Led = false;
            this.ledButton34.Location = new System.Drawing.Point(561, 225);
            this.ledButton34.Name = "ledButton34";
            this.ledButton34.Size = new System.Drawing.Size(62, 62);
            this.ledButton34.TabIndex = 0;
            this.ledButton34.Text = "5-";
            this.ledButton34.UseVisualStyleBackColor = true;
            this.ledButton34.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton34.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton29
            // 
            this.ledButton29.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton29.Led = false;
            this.ledButton29.Location = new System.Drawing.Point(561, 157);
            this.ledButton29.Name = "ledButton29";
            this.ledButton29.Size = new System.Drawing.Size(62, 62);
            this.ledButton29.TabIndex = 0;
            this.ledButton29.Text = "5+";
            this.ledButton29.UseVisualStyleBackColor = true;
            this.ledButton29.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton29.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton33
            // 
            this.ledButton33.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton33.Led = false;
            this.ledButton33.Location = new System.Drawing.Point(493, 225);
            this.ledButton33.Name = "ledButton33";
            this.ledButton33.Size = new System.Drawing.Size(62, 62);
            this.ledButton33.TabIndex = 0;
            this.ledButton33.Text = "4-";
            this.ledButton33.UseVisualStyleBackColor = true;
            this.ledButton33.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton33.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton28
            // 
            this.ledButton28.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton28.Led = false;
            this.ledButton28.Location = new System.Drawing.Point(493, 157);
            this.ledButton28.Name = "ledButton28";
            this.ledButton28.Size = new System.Drawing.Size(62, 62);
            this.ledButton28.TabIndex = 0;
            this.ledButton28.Text = "4+";
            this.ledButton28.UseVisualStyleBackColor = true;
            this.ledButton28.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton28.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton32
            // 
            this.ledButton32.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton32.Led = false;
            this.ledButton32.Location = new System.Drawing.Point(425, 225);
            this.ledButton32.Name = "ledButton32";
            this.ledButton32.Size = new System.Drawing.Size(62, 62);
            this.ledButton32.TabIndex = 0;
            this.ledButton32.Text = "Z-";
            this.ledButton32.UseVisualStyleBackColor = true;
            this.ledButton32.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton32.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton27
            // 
            this.ledButton27.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton27.Led = false;
            this.ledButton27.Location = new System.Drawing.Point(425, 157);
            this.ledButton27.Name = "ledButton27";
            this.ledButton27.Size = new System.Drawing.Size(62, 62);
            this.ledButton27.TabIndex = 0;
            this.ledButton27.Text = "Z+";
            this.ledButton27.UseVisualStyleBackColor = true;
            this.ledButton27.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton27.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton31
            // 
            this.ledButton31.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton31.Led = false;
            this.ledButton31.Location = new System.Drawing.Point(357, 225);
            this.ledButton31.Name = "ledButton31";
            this.ledButton31.Size = new System.Drawing.Size(62, 62);
            this.ledButton31.TabIndex = 0;
            this.ledButton31.Text = "Y-";
            this.ledButton31.UseVisualStyleBackColor = true;
            this.ledButton31.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton31.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton26
            // 
            this.ledButton26.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton26.Led = false;
            this.ledButton26.Location = new System.Drawing.Point(357, 157);
            this.ledButton26.Name = "ledButton26";
            this.ledButton26.Size = new System.Drawing.Size(62, 62);
            this.ledButton26.TabIndex = 0;
            this.ledButton26.Text = "Y+";
            this.ledButton26.UseVisualStyleBackColor = true;
            this.ledButton26.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton26.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton30
            // 
            this.ledButton30.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton30.Led = false;
            this.ledButton30.Location = new System.Drawing.Point(289, 225);
            this.ledButton30.Name = "ledButton30";
            this.ledButton30.Size = new System.Drawing.Size(62, 62);
            this.ledButton30.TabIndex = 0;
            this.ledButton30.Text = "X-";
            this.ledButton30.UseVisualStyleBackColor = true;
            this.ledButton30.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton30.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton25
            // 
            this.ledButton25.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton25.Led = false;
            this.ledButton25.Location = new System.Drawing.Point(289, 157);
            this.ledButton25.Name = "ledButton25";
            this.ledButton25.Size = new System.Drawing.Size(62, 62);
            this.ledButton25.TabIndex = 0;
            this.ledButton25.Text = "X+";
            this.ledButton25.UseVisualStyleBackColor = true;
            this.ledButton25.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton25.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton12
            // 
            this.ledButton12.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton12.Led = false;
            this.ledButton12.Location = new System.Drawing.Point(848, 12);
            this.ledButton12.Name = "ledButton12";
            this.ledButton12.Size = new System.Drawing.Size(62, 62);
            this.ledButton12.TabIndex = 0;
            this.ledButton12.Text = "K4";
            this.ledButton12.UseVisualStyleBackColor = true;
            this.ledButton12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton24
            // 
            this.ledButton24.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton24.Led = false;
            this.ledButton24.Location = new System.Drawing.Point(780, 80);
            this.ledButton24.Name = "ledButton24";
            this.ledButton24.Size = new System.Drawing.Size(62, 62);
            this.ledButton24.TabIndex = 0;
            this.ledButton24.Text = "主轴反转";
            this.ledButton24.UseVisualStyleBackColor = true;
            this.ledButton24.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton24.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton11
            // 
            this.ledButton11.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton11.Led = false;
            this.ledButton11.Location = new System.Drawing.Point(780, 12);
            this.ledButton11.Name = "ledButton11";
            this.ledButton11.Size = new System.Drawing.Size(62, 62);
            this.ledButton11.TabIndex = 0;
            this.ledButton11.Text = "K3";
            this.ledButton11.UseVisualStyleBackColor = true;
            this.ledButton11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton23
            // 
            this.ledButton23.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton23.Led = false;
            this.ledButton23.Location = new System.Drawing.Point(712, 80);
            this.ledButton23.Name = "ledButton23";
            this.ledButton23.Size = new System.Drawing.Size(62, 62);
            this.ledButton23.TabIndex = 0;
            this.ledButton23.Text = "主轴停止";
            this.ledButton23.UseVisualStyleBackColor = true;
            this.ledButton23.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton23.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton10
            // 
            this.ledButton10.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton10.Led = false;
            this.ledButton10.Location = new System.Drawing.Point(712, 12);
            this.ledButton10.Name = "ledButton10";
            this.ledButton10.Size = new System.Drawing.Size(62, 62);
            this.ledButton10.TabIndex = 0;
            this.ledButton10.Text = "K2";
            this.ledButton10.UseVisualStyleBackColor = true;
            this.ledButton10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton22
            // 
            this.ledButton22.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton22.Led = false;
            this.ledButton22.Location = new System.Drawing.Point(644, 80);
            this.ledButton22.Name = "ledButton22";
            this.ledButton22.Size = new System.Drawing.Size(62, 62);
            this.ledButton22.TabIndex = 0;
            this.ledButton22.Text = "主轴正转";
            this.ledButton22.UseVisualStyleBackColor = true;
            this.ledButton22.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton22.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton9
            // 
            this.ledButton9.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton9.Led = false;
            this.ledButton9.Location = new System.Drawing.Point(644, 12);
            this.ledButton9.Name = "ledButton9";
            this.ledButton9.Size = new System.Drawing.Size(62, 62);
            this.ledButton9.TabIndex = 0;
            this.ledButton9.Text = "K1";
            this.ledButton9.UseVisualStyleBackColor = true;
            this.ledButton9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton21
            // 
            this.ledButton21.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton21.Led = false;
            this.ledButton21.Location = new System.Drawing.Point(561, 80);
            this.ledButton21.Name = "ledButton21";
            this.ledButton21.Size = new System.Drawing.Size(62, 62);
            this.ledButton21.TabIndex = 0;
            this.ledButton21.Text = "步进";
            this.ledButton21.UseVisualStyleBackColor = true;
            this.ledButton21.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton21.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton8
            // 
            this.ledButton8.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton8.Led = false;
            this.ledButton8.Location = new System.Drawing.Point(561, 12);
            this.ledButton8.Name = "ledButton8";
            this.ledButton8.Size = new System.Drawing.Size(62, 62);
            this.ledButton8.TabIndex = 0;
            this.ledButton8.Text = "快速";
            this.ledButton8.UseVisualStyleBackColor = true;
            this.ledButton8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton20
            // 
            this.ledButton20.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton20.Led = false;
            this.ledButton20.Location = new System.Drawing.Point(493, 80);
            this.ledButton20.Name = "ledButton20";
            this.ledButton20.Size = new System.Drawing.Size(62, 62);
            this.ledButton20.TabIndex = 0;
            this.ledButton20.Text = "手轮";
            this.ledButton20.UseVisualStyleBackColor = true;
            this.ledButton20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton20.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton7
            // 
            this.ledButton7.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton7.Led = false;
            this.ledButton7.Location = new System.Drawing.Point(493, 12);
            this.ledButton7.Name = "ledButton7";
            this.ledButton7.Size = new System.Drawing.Size(62, 62);
            this.ledButton7.TabIndex = 0;
            this.ledButton7.Text = "润滑";
            this.ledButton7.UseVisualStyleBackColor = true;
            this.ledButton7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton19
            // 
            this.ledButton19.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton19.Led = false;
            this.ledButton19.Location = new System.Drawing.Point(425, 80);
            this.ledButton19.Name = "ledButton19";
            this.ledButton19.Size = new System.Drawing.Size(62, 62);
            this.ledButton19.TabIndex = 0;
            this.ledButton19.Text = "自动";
            this.ledButton19.UseVisualStyleBackColor = true;
            this.ledButton19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton19.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton6
            // 
            this.ledButton6.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton6.Led = false;
            this.ledButton6.Location = new System.Drawing.Point(425, 12);
            this.ledButton6.Name = "ledButton6";
            this.ledButton6.Size = new System.Drawing.Size(62, 62);
            this.ledButton6.TabIndex = 0;
            this.ledButton6.Text = "切削液";
            this.ledButton6.UseVisualStyleBackColor = true;
            this.ledButton6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton18
            // 
            this.ledButton18.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton18.Led = false;
            this.ledButton18.Location = new System.Drawing.Point(357, 80);
            this.ledButton18.Name = "ledButton18";
            this.ledButton18.Size = new System.Drawing.Size(62, 62);
            this.ledButton18.TabIndex = 0;
            this.ledButton18.Text = "连续";
            this.ledButton18.UseVisualStyleBackColor = true;
            this.ledButton18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton18.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton5
            // 
            this.ledButton5.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton5.Led = false;
            this.ledButton5.Location = new System.Drawing.Point(357, 12);
            this.ledButton5.Name = "ledButton5";
            this.ledButton5.Size = new System.Drawing.Size(62, 62);
            this.ledButton5.TabIndex = 0;
            this.ledButton5.Text = "照明灯";
            this.ledButton5.UseVisualStyleBackColor = true;
            this.ledButton5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton17
            // 
            this.ledButton17.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton17.Led = false;
            this.ledButton17.Location = new System.Drawing.Point(289, 80);
            this.ledButton17.Name = "ledButton17";
            this.ledButton17.Size = new System.Drawing.Size(62, 62);
            this.ledButton17.TabIndex = 0;
            this.ledButton17.Text = "参考点";
            this.ledButton17.UseVisualStyleBackColor = true;
            this.ledButton17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton17.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton4
            // 
            this.ledButton4.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton4.Led = false;
            this.ledButton4.Location = new System.Drawing.Point(289, 12);
            this.ledButton4.Name = "ledButton4";
            this.ledButton4.Size = new System.Drawing.Size(62, 62);
            this.ledButton4.TabIndex = 0;
            this.ledButton4.Text = "吹气";
            this.ledButton4.UseVisualStyleBackColor = true;
            this.ledButton4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton16
            // 
            this.ledButton16.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton16.Led = false;
            this.ledButton16.Location = new System.Drawing.Point(208, 80);
            this.ledButton16.Name = "ledButton16";
            this.ledButton16.Size = new System.Drawing.Size(62, 62);
            this.ledButton16.TabIndex = 0;
            this.ledButton16.Text = "手轮引导";
            this.ledButton16.UseVisualStyleBackColor = true;
            this.ledButton16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton3
            // 
            this.ledButton3.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton3.Led = false;
            this.ledButton3.Location = new System.Drawing.Point(208, 12);
            this.ledButton3.Name = "ledButton3";
            this.ledButton3.Size = new System.Drawing.Size(62, 62);
            this.ledButton3.TabIndex = 0;
            this.ledButton3.Text = "主轴松刀";
            this.ledButton3.UseVisualStyleBackColor = true;
            this.ledButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton15
            // 
            this.ledButton15.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton15.Led = false;
            this.ledButton15.Location = new System.Drawing.Point(140, 80);
            this.ledButton15.Name = "ledButton15";
            this.ledButton15.Size = new System.Drawing.Size(62, 62);
            this.ledButton15.TabIndex = 0;
            this.ledButton15.Text = "单段执行";
            this.ledButton15.UseVisualStyleBackColor = true;
            this.ledButton15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton2
            // 
            this.ledButton2.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton2.Led = false;
            this.ledButton2.Location = new System.Drawing.Point(140, 12);
            this.ledButton2.Name = "ledButton2";
            this.ledButton2.Size = new System.Drawing.Size(62, 62);
            this.ledButton2.TabIndex = 0;
            this.ledButton2.Text = "刀库弹出";
            this.ledButton2.UseVisualStyleBackColor = true;
            this.ledButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton14
            // 
            this.ledButton14.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton14.Led = false;
            this.ledButton14.Location = new System.Drawing.Point(72, 80);
            this.ledButton14.Name = "ledButton14";
            this.ledButton14.Size = new System.Drawing.Size(62, 62);
            this.ledButton14.TabIndex = 0;
            this.ledButton14.Text = "模拟仿真";
            this.ledButton14.UseVisualStyleBackColor = true;
            this.ledButton14.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton1
            // 
            this.ledButton1.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton1.Led = false;
            this.ledButton1.Location = new System.Drawing.Point(72, 12);
            this.ledButton1.Name = "ledButton1";
            this.ledButton1.Size = new System.Drawing.Size(62, 62);
            this.ledButton1.TabIndex = 0;
            this.ledButton1.Text = "刀库反转";
            this.ledButton1.UseVisualStyleBackColor = true;
            this.ledButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton13
            // 
            this.ledButton13.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton13.Led = false;
            this.ledButton13.Location = new System.Drawing.Point(4, 80);
            this.ledButton13.Name = "ledButton13";
            this.ledButton13.Size = new System.Drawing.Size(62, 62);
            this.ledButton13.TabIndex = 0;
            this.ledButton13.Text = "复位";
            this.ledButton13.UseVisualStyleBackColor = true;
            this.ledButton13.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledbutton0
            // 
            this.ledbutton0.Font = new System.Drawing.Font("宋体", 9F);
            this.ledbutton0.Led = false;
            this.ledbutton0.Location = new System.Drawing.Point(4, 12);
            this.ledbutton0.Name = "ledbutton0";
            this.ledbutton0.Size = new System.Drawing.Size(62, 62);
            this.ledbutton0.TabIndex = 0;
            this.ledbutton0.Text = "刀库正转";
            this.ledbutton0.UseVisualStyleBackColor = true;
            this.ledbutton0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledbutton0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // FormWH108
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(912, 392);
            this.Controls.Add(this.lblHWPulseCounter);
            this.Controls.Add(this.flpHWAxis);
            this.Controls.Add(this.checkBoxESTOP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.switchSR);
            this.Controls.Add(this.switchFR);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.ledButton38);
            this.Controls.Add(this.pnlHWRadio);
            this.Controls.Add(this.ledButton37);
            this.Controls.Add(this.ledButton36);
            this.Controls.Add(this.ledButton35);
            this.Controls.Add(this.ledButton34);
            this.Controls.Add(this.ledButton29);
            this.Controls.Add(this.ledButton33);
            this.Controls.Add(this.ledButton28);
            this.Controls.Add(this.ledButton32);
            this.Controls.Add(this.ledButton27);
            this.Controls.Add(this.ledButton31);
            this.Controls.Add(this.ledButton26);
            this.Controls.Add(this.ledButton30);
            this.Controls.Add(this.ledButton25);
            this.Controls.Add(this.ledButton12);
            this.Controls.Add(this.ledButton24);
            this.Controls.Add(this.ledButton11);
            this.Controls.Add(this.ledButton23);
            this.Controls.Add(this.ledButton10);
            this.Controls.Add(this.ledButton22);
            this.Controls.Add(this.ledButton9);
            this.Controls.Add(this.ledButton21);
            this.Controls.Add(this.ledButton8);
            this.Controls.Add(this.ledButton20);
            this.Controls.Add(this.ledButton7);
            this.Controls.Add(this.ledButton19);
            this.Controls.Add(this.ledButton6);
            this.Controls.Add(this.ledButton18);
            this.Controls.Add(this.ledButton5);
            this.Controls.Add(this.ledButton17);
            this.Controls.Add(this.ledButton4);
            this.Controls.Add(this.ledButton16);
            this.Controls.Add(this.ledButton3);
            this.Controls.Add(this.ledButton15);
            this.Controls.Add(this.ledButton2);
            this.Controls.Add(this.ledButton14);
            this.Controls.Add(this.ledButton1);
            this.Controls.Add(this.ledButton13);
            this.Controls.Add(this.ledbutton0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormWH108";
            this.Text = "面板 WH108 仿真器";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.flpHWAxis.ResumeLayout(false);
            this.flpHWAxis.PerformLayout();
            this.pnlHWRadio.ResumeLayout(false);
            this.pnlHWRadio.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private LedButton ledbutton0;
        private LedButton ledButton1;
        private LedButton ledButton2;
        private LedButton ledButton3;
        private LedButton ledButton4;
        private LedButton ledButton5;
        private LedButton ledButton6;
        private LedButton ledButton7;
        private LedButton ledButton8;
        private LedButton ledButton9;
        private LedButton ledButton10;
        private LedButton ledButton11;
        private LedButton ledButton12;
        private LedButton ledButton13;
        private LedButton ledButton14;
        private LedButton ledButton15;
        private LedButton ledButton16;
        private LedButton ledButton17;
        private LedButton ledButton18;
        private LedButton ledButton19;
        private LedButton ledButton20;
        private LedButton ledButton21;
        private LedButton ledButton22;
        private LedButton ledButton23;
        private LedButton ledButton24;
        private LedButton ledButton25;
        private LedButton ledButton26;
        private LedButton ledButton27;
        private LedButton ledButton28;
        private LedButton ledButton29;
        private LedButton ledButton30;
        private LedButton ledButton31;
        private LedButton ledButton32;
        private LedButton ledButton33;
        private LedButton ledButton34;
        private LedButton ledButton35;
        private LedButton ledButton36;
        private LedButton ledButton37;
        private LedButton ledButton38;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel labelNumofDownMessage;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel labelNumofUpMessage;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel labelUpQueueLength;
        private DigitRangeSwitch switchFR;
        private DigitRangeSwitch switchSR;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxESTOP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel flpHWAxis;
        private System.Windows.Forms.RadioButton rbtHWAxis_None;
        private System.Windows.Forms.RadioButton rbtHWAxis_X;
        private System.Windows.Forms.RadioButton rbtHWAxis_Y;
        private System.Windows.Forms.RadioButton rbtHWAxis_Z;
        private System.Windows.Forms.RadioButton rbtHWAxis_4;
        private System.Windows.Forms.Label lblHWPulseCounter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pnlHWRadio;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton rbtHWRatio_100;
        private System.Windows.Forms.RadioButton rbtHWRatio_10;
        private System.Windows.Forms.RadioButton rbtHWRatio_1;
        #endregion
        /// <summary>
        /// Filled in index order by the constructor; its length sets both button loops, so growing
        /// it needs a matching ledButtonN control.
        /// </summary>
        public LedButton[] LedButtons = new LedButton[39];
    }

}
