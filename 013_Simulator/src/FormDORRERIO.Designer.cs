namespace Simulator
{
    partial class FormDORRERIO
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDORRERIO));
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
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblHWPulseCounter = new System.Windows.Forms.Label();
            this.pnlHWRadio = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.rbtHWRatio_100 = new System.Windows.Forms.RadioButton();
            this.rbtHWRatio_10 = new System.Windows.Forms.RadioButton();
            this.rbtHWRatio_1 = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.ledButton2 = new Simulator.LedButton();
            this.ledButton3 = new Simulator.LedButton();
            this.switchSR = new Simulator.DigitRangeSwitch();
            this.switchFR = new Simulator.DigitRangeSwitch();
            this.ledButton20 = new Simulator.LedButton();
            this.ledButton19 = new Simulator.LedButton();
            this.ledButton18 = new Simulator.LedButton();
            this.ledButton17 = new Simulator.LedButton();
            this.ledButton29 = new Simulator.LedButton();
            this.ledButton28 = new Simulator.LedButton();
            this.ledButton21 = new Simulator.LedButton();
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
            this.ledButton8 = new Simulator.LedButton();
            this.ledButton7 = new Simulator.LedButton();
            this.ledButton6 = new Simulator.LedButton();
            this.ledButton5 = new Simulator.LedButton();
            this.ledButton4 = new Simulator.LedButton();
            this.ledButton16 = new Simulator.LedButton();
            this.ledButton15 = new Simulator.LedButton();
            this.ledButton14 = new Simulator.LedButton();
            this.ledButton1 = new Simulator.LedButton();
            this.ledButton13 = new Simulator.LedButton();
            this.ledbutton0 = new Simulator.LedButton();
            this.statusStrip1.SuspendLayout();
            this.flpHWAxis.SuspendLayout();
            this.pnlHWRadio.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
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
            this.statusStrip1.Location = new System.Drawing.Point(0, 395);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(732, 22);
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
            this.label1.Location = new System.Drawing.Point(542, 360);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "进给倍率";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(644, 360);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "主轴倍率";
            // 
            // checkBoxESTOP
            // 
            this.checkBoxESTOP.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxESTOP.Font = new System.Drawing.Font("宋体", 14F);
            this.checkBoxESTOP.Location = new System.Drawing.Point(572, 136);
            this.checkBoxESTOP.Name = "checkBoxESTOP";
            this.checkBoxESTOP.Size = new System.Drawing.Size(100, 100);
            this.checkBoxESTOP.TabIndex = 9;
            this.checkBoxESTOP.Tag = "32";
            this.checkBoxESTOP.Text = "紧停";
            this.checkBoxESTOP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxESTOP.UseVisualStyleBackColor = false;
            this.checkBoxESTOP.CheckedChanged += new System.EventHandler(this.checkBoxESTOP_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(523, 375);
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
            this.flpHWAxis.Location = new System.Drawing.Point(613, 36);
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
            // lblHWPulseCounter
            // 
            this.lblHWPulseCounter.Location = new System.Drawing.Point(516, 42);
            this.lblHWPulseCounter.Name = "lblHWPulseCounter";
            this.lblHWPulseCounter.Size = new System.Drawing.Size(80, 80);
            this.lblHWPulseCounter.TabIndex = 12;
            this.lblHWPulseCounter.Text = "(转动鼠标滚轮)";
            this.lblHWPulseCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHWPulseCounter.Enter += new System.EventHandler(this.HandWheelCounter_Enter);
            this.lblHWPulseCounter.Leave += new System.EventHandler(this.HandWheelCounter_Leave);
            this.lblHWPulseCounter.MouseClick += new System.Windows.Forms.MouseEventHandler(this.HandWheelCounter_Click);
            // 
            // pnlHWRadio
            // 
            this.pnlHWRadio.Controls.Add(this.label12);
            this.pnlHWRadio.Controls.Add(this.label11);
            this.pnlHWRadio.Controls.Add(this.label10);
            this.pnlHWRadio.Controls.Add(this.rbtHWRatio_100);
            this.pnlHWRadio.Controls.Add(this.rbtHWRatio_10);
            this.pnlHWRadio.Controls.Add(this.rbtHWRatio_1);
            this.pnlHWRadio.Location = new System.Drawing.Point(613, 86);
            this.pnlHWRadio.Name = "pnlHWRadio";
            this.pnlHWRadio.Size = new System.Drawing.Size(100, 40);
            this.pnlHWRadio.TabIndex = 10;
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
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(28, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(19, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "10";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Info;
            this.flowLayoutPanel1.Controls.Add(this.radioButton1);
            this.flowLayoutPanel1.Controls.Add(this.radioButton2);
            this.flowLayoutPanel1.Controls.Add(this.radioButton3);
            this.flowLayoutPanel1.Controls.Add(this.radioButton4);
            this.flowLayoutPanel1.Controls.Add(this.radioButton5);
            this.flowLayoutPanel1.Controls.Add(this.radioButton6);
            this.flowLayoutPanel1.Controls.Add(this.radioButton7);
            this.flowLayoutPanel1.Controls.Add(this.radioButton8);
            this.flowLayoutPanel1.Controls.Add(this.radioButton9);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(732, 22);
            this.flowLayoutPanel1.TabIndex = 118;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(3, 3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(47, 16);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Tag = 0;
            this.radioButton1.Text = "Auto";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.HW_Mode_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(56, 3);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(41, 16);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.TabStop = true;
            this.radioButton2.Tag = 1;
            this.radioButton2.Text = "Jog";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.HW_Mode_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(103, 3);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(77, 16);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.TabStop = true;
            this.radioButton3.Tag = 2;
            this.radioButton3.Text = "Handwheel";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.HW_Mode_CheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(186, 3);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(53, 16);
            this.radioButton4.TabIndex = 0;
            this.radioButton4.TabStop = true;
            this.radioButton4.Tag = 3;
            this.radioButton4.Text = "IncX1";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.HW_Mode_CheckedChanged);
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(245, 3);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(59, 16);
            this.radioButton5.TabIndex = 3;
            this.radioButton5.TabStop = true;
            this.radioButton5.Tag = 4;
            this.radioButton5.Text = "IncX10";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.HW_Mode_CheckedChanged);
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(310, 3);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(65, 16);
            this.radioButton6.TabIndex = 5;
            this.radioButton6.TabStop = true;
            this.radioButton6.Tag = 5;
            this.radioButton6.Text = "IncX100";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.CheckedChanged += new System.EventHandler(this.HW_Mode_CheckedChanged);
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(381, 3);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(71, 16);
            this.radioButton7.TabIndex = 6;
            this.radioButton7.TabStop = true;
            this.radioButton7.Tag = 6;
            this.radioButton7.Text = "IncX1000";
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton7.CheckedChanged += new System.EventHandler(this.HW_Mode_CheckedChanged);
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(458, 3);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(53, 16);
            this.radioButton8.TabIndex = 7;
            this.radioButton8.TabStop = true;
            this.radioButton8.Tag = 7;
            this.radioButton8.Text = "IncUD";
            this.radioButton8.UseVisualStyleBackColor = true;
            this.radioButton8.CheckedChanged += new System.EventHandler(this.HW_Mode_CheckedChanged);
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.Location = new System.Drawing.Point(517, 3);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(47, 16);
            this.radioButton9.TabIndex = 8;
            this.radioButton9.TabStop = true;
            this.radioButton9.Tag = 8;
            this.radioButton9.Text = "Home";
            this.radioButton9.UseVisualStyleBackColor = true;
            this.radioButton9.CheckedChanged += new System.EventHandler(this.HW_Mode_CheckedChanged);
            // 
            // ledButton2
            // 
            this.ledButton2.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton2.Led = false;
            this.ledButton2.Location = new System.Drawing.Point(297, 243);
            this.ledButton2.Name = "ledButton2";
            this.ledButton2.Size = new System.Drawing.Size(62, 62);
            this.ledButton2.TabIndex = 16;
            this.ledButton2.Text = "排屑反转";
            this.ledButton2.UseVisualStyleBackColor = true;
            this.ledButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton3
            // 
            this.ledButton3.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton3.Led = false;
            this.ledButton3.Location = new System.Drawing.Point(229, 243);
            this.ledButton3.Name = "ledButton3";
            this.ledButton3.Size = new System.Drawing.Size(62, 62);
            this.ledButton3.TabIndex = 15;
            this.ledButton3.Text = "排屑正转";
            this.ledButton3.UseVisualStyleBackColor = true;
            this.ledButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // switchSR
            // 
            this.switchSR.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold);
            this.switchSR.Location = new System.Drawing.Point(624, 261);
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
            this.switchFR.Location = new System.Drawing.Point(522, 261);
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
            // ledButton20
            // 
            this.ledButton20.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton20.Led = false;
            this.ledButton20.Location = new System.Drawing.Point(433, 311);
            this.ledButton20.Name = "ledButton20";
            this.ledButton20.Size = new System.Drawing.Size(62, 62);
            this.ledButton20.TabIndex = 0;
            this.ledButton20.Text = "程序暂停";
            this.ledButton20.UseVisualStyleBackColor = true;
            this.ledButton20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton20.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton19
            // 
            this.ledButton19.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton19.Led = false;
            this.ledButton19.Location = new System.Drawing.Point(365, 311);
            this.ledButton19.Name = "ledButton19";
            this.ledButton19.Size = new System.Drawing.Size(62, 62);
            this.ledButton19.TabIndex = 0;
            this.ledButton19.Text = "断点继续";
            this.ledButton19.UseVisualStyleBackColor = true;
            this.ledButton19.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton19.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton18
            // 
            this.ledButton18.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton18.Led = false;
            this.ledButton18.Location = new System.Drawing.Point(297, 311);
            this.ledButton18.Name = "ledButton18";
            this.ledButton18.Size = new System.Drawing.Size(62, 62);
            this.ledButton18.TabIndex = 0;
            this.ledButton18.Text = "程序停止";
            this.ledButton18.UseVisualStyleBackColor = true;
            this.ledButton18.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton18.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton17
            // 
            this.ledButton17.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton17.Led = false;
            this.ledButton17.Location = new System.Drawing.Point(229, 311);
            this.ledButton17.Name = "ledButton17";
            this.ledButton17.Size = new System.Drawing.Size(62, 62);
            this.ledButton17.TabIndex = 0;
            this.ledButton17.Text = "程序开始";
            this.ledButton17.UseVisualStyleBackColor = true;
            this.ledButton17.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton17.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton29
            // 
            this.ledButton29.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton29.Led = false;
            this.ledButton29.Location = new System.Drawing.Point(140, 174);
            this.ledButton29.Name = "ledButton29";
            this.ledButton29.Size = new System.Drawing.Size(62, 62);
            this.ledButton29.TabIndex = 0;
            this.ledButton29.Text = "4-";
            this.ledButton29.UseVisualStyleBackColor = true;
            this.ledButton29.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton29.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton28
            // 
            this.ledButton28.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton28.Led = false;
            this.ledButton28.Location = new System.Drawing.Point(140, 33);
            this.ledButton28.Name = "ledButton28";
            this.ledButton28.Size = new System.Drawing.Size(62, 62);
            this.ledButton28.TabIndex = 0;
            this.ledButton28.Text = "4+";
            this.ledButton28.UseVisualStyleBackColor = true;
            this.ledButton28.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton28.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton21
            // 
            this.ledButton21.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton21.Led = false;
            this.ledButton21.Location = new System.Drawing.Point(4, 174);
            this.ledButton21.Name = "ledButton21";
            this.ledButton21.Size = new System.Drawing.Size(62, 62);
            this.ledButton21.TabIndex = 0;
            this.ledButton21.Text = "Z-";
            this.ledButton21.UseVisualStyleBackColor = true;
            this.ledButton21.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton21.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton27
            // 
            this.ledButton27.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton27.Led = false;
            this.ledButton27.Location = new System.Drawing.Point(4, 33);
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
            this.ledButton31.Location = new System.Drawing.Point(72, 174);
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
            this.ledButton26.Location = new System.Drawing.Point(72, 33);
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
            this.ledButton30.Location = new System.Drawing.Point(4, 101);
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
            this.ledButton25.Location = new System.Drawing.Point(140, 101);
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
            this.ledButton12.Location = new System.Drawing.Point(433, 101);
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
            this.ledButton24.Location = new System.Drawing.Point(433, 33);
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
            this.ledButton11.Location = new System.Drawing.Point(365, 101);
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
            this.ledButton23.Location = new System.Drawing.Point(365, 33);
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
            this.ledButton10.Location = new System.Drawing.Point(297, 101);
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
            this.ledButton22.Location = new System.Drawing.Point(297, 33);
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
            this.ledButton9.Location = new System.Drawing.Point(229, 101);
            this.ledButton9.Name = "ledButton9";
            this.ledButton9.Size = new System.Drawing.Size(62, 62);
            this.ledButton9.TabIndex = 0;
            this.ledButton9.Text = "K1";
            this.ledButton9.UseVisualStyleBackColor = true;
            this.ledButton9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton8
            // 
            this.ledButton8.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton8.Led = false;
            this.ledButton8.Location = new System.Drawing.Point(72, 101);
            this.ledButton8.Name = "ledButton8";
            this.ledButton8.Size = new System.Drawing.Size(62, 62);
            this.ledButton8.TabIndex = 0;
            this.ledButton8.Text = "快速";
            this.ledButton8.UseVisualStyleBackColor = true;
            this.ledButton8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton7
            // 
            this.ledButton7.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton7.Led = false;
            this.ledButton7.Location = new System.Drawing.Point(433, 243);
            this.ledButton7.Name = "ledButton7";
            this.ledButton7.Size = new System.Drawing.Size(62, 62);
            this.ledButton7.TabIndex = 0;
            this.ledButton7.Text = "润滑";
            this.ledButton7.UseVisualStyleBackColor = true;
            this.ledButton7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton6
            // 
            this.ledButton6.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton6.Led = false;
            this.ledButton6.Location = new System.Drawing.Point(433, 174);
            this.ledButton6.Name = "ledButton6";
            this.ledButton6.Size = new System.Drawing.Size(62, 62);
            this.ledButton6.TabIndex = 0;
            this.ledButton6.Text = "切削液";
            this.ledButton6.UseVisualStyleBackColor = true;
            this.ledButton6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton5
            // 
            this.ledButton5.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton5.Led = false;
            this.ledButton5.Location = new System.Drawing.Point(365, 174);
            this.ledButton5.Name = "ledButton5";
            this.ledButton5.Size = new System.Drawing.Size(62, 62);
            this.ledButton5.TabIndex = 0;
            this.ledButton5.Text = "照明灯";
            this.ledButton5.UseVisualStyleBackColor = true;
            this.ledButton5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton4
            // 
            this.ledButton4.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton4.Led = false;
            this.ledButton4.Location = new System.Drawing.Point(365, 243);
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
            this.ledButton16.Location = new System.Drawing.Point(140, 243);
            this.ledButton16.Name = "ledButton16";
            this.ledButton16.Size = new System.Drawing.Size(62, 62);
            this.ledButton16.TabIndex = 0;
            this.ledButton16.Text = "手轮引导";
            this.ledButton16.UseVisualStyleBackColor = true;
            this.ledButton16.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton15
            // 
            this.ledButton15.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton15.Led = false;
            this.ledButton15.Location = new System.Drawing.Point(72, 243);
            this.ledButton15.Name = "ledButton15";
            this.ledButton15.Size = new System.Drawing.Size(62, 62);
            this.ledButton15.TabIndex = 0;
            this.ledButton15.Text = "单段执行";
            this.ledButton15.UseVisualStyleBackColor = true;
            this.ledButton15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledButton15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // ledButton14
            // 
            this.ledButton14.Font = new System.Drawing.Font("宋体", 9F);
            this.ledButton14.Led = false;
            this.ledButton14.Location = new System.Drawing.Point(4, 243);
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
            this.ledButton1.Location = new System.Drawing.Point(297, 174);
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
            this.ledButton13.Location = new System.Drawing.Point(4, 311);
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
            this.ledbutton0.Location = new System.Drawing.Point(229, 174);
            this.ledbutton0.Name = "ledbutton0";
            this.ledbutton0.Size = new System.Drawing.Size(62, 62);
            this.ledbutton0.TabIndex = 0;
            this.ledbutton0.Text = "刀库正转";
            this.ledbutton0.UseVisualStyleBackColor = true;
            this.ledbutton0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseDown);
            this.ledbutton0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ledbutton_MouseUp);
            // 
            // FormDORRERIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 417);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.ledButton2);
            this.Controls.Add(this.ledButton3);
            this.Controls.Add(this.lblHWPulseCounter);
            this.Controls.Add(this.flpHWAxis);
            this.Controls.Add(this.checkBoxESTOP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.switchSR);
            this.Controls.Add(this.switchFR);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.ledButton20);
            this.Controls.Add(this.pnlHWRadio);
            this.Controls.Add(this.ledButton19);
            this.Controls.Add(this.ledButton18);
            this.Controls.Add(this.ledButton17);
            this.Controls.Add(this.ledButton29);
            this.Controls.Add(this.ledButton28);
            this.Controls.Add(this.ledButton21);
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
            this.Controls.Add(this.ledButton8);
            this.Controls.Add(this.ledButton7);
            this.Controls.Add(this.ledButton6);
            this.Controls.Add(this.ledButton5);
            this.Controls.Add(this.ledButton4);
            this.Controls.Add(this.ledButton16);
            this.Controls.Add(this.ledButton15);
            this.Controls.Add(this.ledButton14);
            this.Controls.Add(this.ledButton1);
            this.Controls.Add(this.ledButton13);
            this.Controls.Add(this.ledbutton0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormDORRERIO";
            this.Text = "面板 DORRERIO 仿真器";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.flpHWAxis.ResumeLayout(false);
            this.flpHWAxis.PerformLayout();
            this.pnlHWRadio.ResumeLayout(false);
            this.pnlHWRadio.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private LedButton ledbutton0;
        private LedButton ledButton1;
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
        private LedButton ledButton22;
        private LedButton ledButton23;
        private LedButton ledButton25;
        private LedButton ledButton26;
        private LedButton ledButton27;
        private LedButton ledButton28;
        private LedButton ledButton30;
        private LedButton ledButton31;
        private LedButton ledButton21;
        private LedButton ledButton29;
        private LedButton ledButton17;
        private LedButton ledButton18;
        private LedButton ledButton19;
        private LedButton ledButton20;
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
        private LedButton ledButton2;
        private LedButton ledButton3;
        private LedButton ledButton24;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.RadioButton radioButton9;
    }
}
