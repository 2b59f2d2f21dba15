namespace Simulator
{
	partial class FormEX30
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEX30));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelNumofDownMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelNumofUpMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelUpQueueLength = new System.Windows.Forms.ToolStripStatusLabel();
			this.X04 = new System.Windows.Forms.CheckBox();
			this.X05 = new System.Windows.Forms.CheckBox();
			this.X06 = new System.Windows.Forms.CheckBox();
			this.X00 = new System.Windows.Forms.CheckBox();
			this.X01 = new System.Windows.Forms.CheckBox();
			this.X02 = new System.Windows.Forms.CheckBox();
			this.X03 = new System.Windows.Forms.CheckBox();
			this.Y00 = new System.Windows.Forms.CheckBox();
			this.Y01 = new System.Windows.Forms.CheckBox();
			this.Y02 = new System.Windows.Forms.CheckBox();
			this.Y03 = new System.Windows.Forms.CheckBox();
			this.Y04 = new System.Windows.Forms.CheckBox();
			this.Y05 = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.Aout2 = new System.Windows.Forms.Label();
			this.Aout1 = new System.Windows.Forms.Label();
			this.Aout0 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.PWME2 = new System.Windows.Forms.CheckBox();
			this.PWME1 = new System.Windows.Forms.CheckBox();
			this.PWME0 = new System.Windows.Forms.CheckBox();
			this.PWMout1 = new System.Windows.Forms.Label();
			this.PWMout0 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.RrackBarAIn0 = new System.Windows.Forms.TrackBar();
			this.Ain0 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.RrackBarAIn1 = new System.Windows.Forms.TrackBar();
			this.Ain1 = new System.Windows.Forms.Label();
			this.Comm = new System.Windows.Forms.CheckBox();
			this.statusStrip1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RrackBarAIn0)).BeginInit();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RrackBarAIn1)).BeginInit();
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
			this.statusStrip1.Location = new System.Drawing.Point(0, 245);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(523, 22);
			this.statusStrip1.TabIndex = 7;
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
			// X04
			// 
			this.X04.AutoSize = true;
			this.X04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.X04.Location = new System.Drawing.Point(112, 16);
			this.X04.Margin = new System.Windows.Forms.Padding(1);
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
			this.X05.Location = new System.Drawing.Point(139, 16);
			this.X05.Margin = new System.Windows.Forms.Padding(1);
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
			this.X06.Location = new System.Drawing.Point(166, 16);
			this.X06.Margin = new System.Windows.Forms.Padding(1);
			this.X06.Name = "X06";
			this.X06.Size = new System.Drawing.Size(27, 30);
			this.X06.TabIndex = 0;
			this.X06.Text = "X06";
			this.X06.UseVisualStyleBackColor = true;
			this.X06.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
			// 
			// X00
			// 
			this.X00.AutoSize = true;
			this.X00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.X00.Location = new System.Drawing.Point(4, 16);
			this.X00.Margin = new System.Windows.Forms.Padding(1);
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
			this.X01.Location = new System.Drawing.Point(31, 16);
			this.X01.Margin = new System.Windows.Forms.Padding(1);
			this.X01.Name = "X01";
			this.X01.Size = new System.Drawing.Size(27, 30);
			this.X01.TabIndex = 0;
			this.X01.Text = "X01";
			this.X01.UseVisualStyleBackColor = true;
			this.X01.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
			// 
			// X02
			// 
			this.X02.AutoSize = true;
			this.X02.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.X02.Location = new System.Drawing.Point(58, 16);
			this.X02.Margin = new System.Windows.Forms.Padding(1);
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
			this.X03.Location = new System.Drawing.Point(85, 16);
			this.X03.Margin = new System.Windows.Forms.Padding(1);
			this.X03.Name = "X03";
			this.X03.Size = new System.Drawing.Size(27, 30);
			this.X03.TabIndex = 0;
			this.X03.Text = "X03";
			this.X03.UseVisualStyleBackColor = true;
			this.X03.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
			// 
			// Y00
			// 
			this.Y00.AutoCheck = false;
			this.Y00.AutoSize = true;
			this.Y00.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.Y00.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Y00.Location = new System.Drawing.Point(4, 18);
			this.Y00.Margin = new System.Windows.Forms.Padding(1);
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
			this.Y01.Location = new System.Drawing.Point(31, 18);
			this.Y01.Margin = new System.Windows.Forms.Padding(1);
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
			this.Y02.Location = new System.Drawing.Point(58, 18);
			this.Y02.Margin = new System.Windows.Forms.Padding(1);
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
			this.Y03.Location = new System.Drawing.Point(85, 18);
			this.Y03.Margin = new System.Windows.Forms.Padding(1);
			this.Y03.Name = "Y03";
			this.Y03.Size = new System.Drawing.Size(27, 28);
			this.Y03.TabIndex = 0;
			this.Y03.Text = "Y03";
			this.Y03.UseVisualStyleBackColor = true;
			// 
			// Y04
			// 
			this.Y04.AutoCheck = false;
			this.Y04.AutoSize = true;
			this.Y04.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.Y04.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Y04.Location = new System.Drawing.Point(112, 18);
			this.Y04.Margin = new System.Windows.Forms.Padding(1);
			this.Y04.Name = "Y04";
			this.Y04.Size = new System.Drawing.Size(27, 28);
			this.Y04.TabIndex = 0;
			this.Y04.Text = "Y04";
			this.Y04.UseVisualStyleBackColor = true;
			// 
			// Y05
			// 
			this.Y05.AutoCheck = false;
			this.Y05.AutoSize = true;
			this.Y05.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.Y05.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Y05.Location = new System.Drawing.Point(139, 18);
			this.Y05.Margin = new System.Windows.Forms.Padding(1);
			this.Y05.Name = "Y05";
			this.Y05.Size = new System.Drawing.Size(27, 28);
			this.Y05.TabIndex = 0;
			this.Y05.Text = "Y05";
			this.Y05.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 22F);
			this.label2.ForeColor = System.Drawing.Color.SteelBlue;
			this.label2.Location = new System.Drawing.Point(4, 119);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 39);
			this.label2.TabIndex = 13;
			this.label2.Text = "EX30A";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.Aout2);
			this.groupBox2.Controls.Add(this.Aout1);
			this.groupBox2.Controls.Add(this.Aout0);
			this.groupBox2.Location = new System.Drawing.Point(9, 190);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(161, 50);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "模拟量输出";
			// 
			// Aout2
			// 
			this.Aout2.Location = new System.Drawing.Point(106, 16);
			this.Aout2.Name = "Aout2";
			this.Aout2.Size = new System.Drawing.Size(48, 20);
			this.Aout2.TabIndex = 10;
			this.Aout2.Text = "0x1234";
			this.Aout2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Aout2.UseMnemonic = false;
			// 
			// Aout1
			// 
			this.Aout1.Location = new System.Drawing.Point(56, 16);
			this.Aout1.Name = "Aout1";
			this.Aout1.Size = new System.Drawing.Size(48, 20);
			this.Aout1.TabIndex = 10;
			this.Aout1.Text = "0x1234";
			this.Aout1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Aout1.UseMnemonic = false;
			// 
			// Aout0
			// 
			this.Aout0.Location = new System.Drawing.Point(6, 16);
			this.Aout0.Name = "Aout0";
			this.Aout0.Size = new System.Drawing.Size(48, 20);
			this.Aout0.TabIndex = 10;
			this.Aout0.Text = "0x1234";
			this.Aout0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Aout0.UseMnemonic = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.PWME2);
			this.groupBox1.Controls.Add(this.PWME1);
			this.groupBox1.Controls.Add(this.PWME0);
			this.groupBox1.Controls.Add(this.PWMout1);
			this.groupBox1.Controls.Add(this.PWMout0);
			this.groupBox1.Location = new System.Drawing.Point(176, 190);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(161, 50);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "PWM输出";
			// 
			// PWME2
			// 
			this.PWME2.AutoCheck = false;
			this.PWME2.AutoSize = true;
			this.PWME2.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.PWME2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.PWME2.Location = new System.Drawing.Point(136, 18);
			this.PWME2.Margin = new System.Windows.Forms.Padding(1);
			this.PWME2.Name = "PWME2";
			this.PWME2.Size = new System.Drawing.Size(21, 28);
			this.PWME2.TabIndex = 13;
			this.PWME2.Text = "E2";
			this.PWME2.UseVisualStyleBackColor = true;
			// 
			// PWME1
			// 
			this.PWME1.AutoCheck = false;
			this.PWME1.AutoSize = true;
			this.PWME1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.PWME1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.PWME1.Location = new System.Drawing.Point(113, 18);
			this.PWME1.Margin = new System.Windows.Forms.Padding(1);
			this.PWME1.Name = "PWME1";
			this.PWME1.Size = new System.Drawing.Size(21, 28);
			this.PWME1.TabIndex = 12;
			this.PWME1.Text = "E1";
			this.PWME1.UseVisualStyleBackColor = true;
			// 
			// PWME0
			// 
			this.PWME0.AutoCheck = false;
			this.PWME0.AutoSize = true;
			this.PWME0.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.PWME0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.PWME0.Location = new System.Drawing.Point(90, 18);
			this.PWME0.Margin = new System.Windows.Forms.Padding(1);
			this.PWME0.Name = "PWME0";
			this.PWME0.Size = new System.Drawing.Size(21, 28);
			this.PWME0.TabIndex = 11;
			this.PWME0.Text = "E0";
			this.PWME0.UseVisualStyleBackColor = true;
			// 
			// PWMout1
			// 
			this.PWMout1.Location = new System.Drawing.Point(52, 16);
			this.PWMout1.Name = "PWMout1";
			this.PWMout1.Size = new System.Drawing.Size(43, 20);
			this.PWMout1.TabIndex = 10;
			this.PWMout1.Text = "0x123";
			this.PWMout1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PWMout1.UseMnemonic = false;
			// 
			// PWMout0
			// 
			this.PWMout0.Location = new System.Drawing.Point(6, 16);
			this.PWMout0.Name = "PWMout0";
			this.PWMout0.Size = new System.Drawing.Size(40, 20);
			this.PWMout0.TabIndex = 10;
			this.PWMout0.Text = "0x123";
			this.PWMout0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PWMout0.UseMnemonic = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.Y05);
			this.groupBox3.Controls.Add(this.Y04);
			this.groupBox3.Controls.Add(this.Y03);
			this.groupBox3.Controls.Add(this.Y02);
			this.groupBox3.Controls.Add(this.Y01);
			this.groupBox3.Controls.Add(this.Y00);
			this.groupBox3.Location = new System.Drawing.Point(343, 190);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(173, 50);
			this.groupBox3.TabIndex = 14;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "数字量输出";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.X06);
			this.groupBox4.Controls.Add(this.X05);
			this.groupBox4.Controls.Add(this.X04);
			this.groupBox4.Controls.Add(this.X03);
			this.groupBox4.Controls.Add(this.X02);
			this.groupBox4.Controls.Add(this.X01);
			this.groupBox4.Controls.Add(this.X00);
			this.groupBox4.Location = new System.Drawing.Point(9, 12);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(209, 84);
			this.groupBox4.TabIndex = 14;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "数字量输入";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.RrackBarAIn0);
			this.groupBox5.Controls.Add(this.Ain0);
			this.groupBox5.Location = new System.Drawing.Point(224, 12);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(143, 84);
			this.groupBox5.TabIndex = 14;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "模拟量输入";
			// 
			// RrackBarAIn0
			// 
			this.RrackBarAIn0.LargeChange = 5000;
			this.RrackBarAIn0.Location = new System.Drawing.Point(6, 16);
			this.RrackBarAIn0.Maximum = 32767;
			this.RrackBarAIn0.Name = "RrackBarAIn0";
			this.RrackBarAIn0.Size = new System.Drawing.Size(131, 45);
			this.RrackBarAIn0.TabIndex = 0;
			this.RrackBarAIn0.ValueChanged += new System.EventHandler(this.AIns_ValueChanged);
			// 
			// Ain0
			// 
			this.Ain0.Location = new System.Drawing.Point(87, 59);
			this.Ain0.Name = "Ain0";
			this.Ain0.Size = new System.Drawing.Size(48, 20);
			this.Ain0.TabIndex = 10;
			this.Ain0.Text = "0x1234";
			this.Ain0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Ain0.UseMnemonic = false;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.RrackBarAIn1);
			this.groupBox6.Controls.Add(this.Ain1);
			this.groupBox6.Location = new System.Drawing.Point(373, 12);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(143, 84);
			this.groupBox6.TabIndex = 14;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "电容脉冲量";
			// 
			// RrackBarAIn1
			// 
			this.RrackBarAIn1.LargeChange = 5000;
			this.RrackBarAIn1.Location = new System.Drawing.Point(6, 16);
			this.RrackBarAIn1.Maximum = 2147483647;
			this.RrackBarAIn1.Name = "RrackBarAIn1";
			this.RrackBarAIn1.Size = new System.Drawing.Size(131, 45);
			this.RrackBarAIn1.TabIndex = 0;
			this.RrackBarAIn1.ValueChanged += new System.EventHandler(this.AIns_ValueChanged);
			// 
			// Ain1
			// 
			this.Ain1.Location = new System.Drawing.Point(55, 59);
			this.Ain1.Name = "Ain1";
			this.Ain1.Size = new System.Drawing.Size(80, 20);
			this.Ain1.TabIndex = 10;
			this.Ain1.Text = "0x1234567890";
			this.Ain1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Ain1.UseMnemonic = false;
			// 
			// Comm
			// 
			this.Comm.AutoCheck = false;
			this.Comm.AutoSize = true;
			this.Comm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Comm.Location = new System.Drawing.Point(117, 139);
			this.Comm.Name = "Comm";
			this.Comm.Size = new System.Drawing.Size(46, 16);
			this.Comm.TabIndex = 15;
			this.Comm.Text = "通讯";
			this.Comm.UseVisualStyleBackColor = true;
			// 
			// FormEX30
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(523, 267);
			this.Controls.Add(this.Comm);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FormEX30";
			this.Text = "端子板EX30仿真器";
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RrackBarAIn0)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RrackBarAIn1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel labelNumofDownMessage;
        private System.Windows.Forms.ToolStripStatusLabel labelNumofUpMessage;
		private System.Windows.Forms.CheckBox X04;
		private System.Windows.Forms.CheckBox X05;
		private System.Windows.Forms.CheckBox X06;
		private System.Windows.Forms.CheckBox X00;
		private System.Windows.Forms.CheckBox X01;
		private System.Windows.Forms.CheckBox X02;
		private System.Windows.Forms.CheckBox X03;
		private System.Windows.Forms.CheckBox Y00;
		private System.Windows.Forms.CheckBox Y01;
		private System.Windows.Forms.CheckBox Y02;
		private System.Windows.Forms.CheckBox Y03;
		private System.Windows.Forms.CheckBox Y04;
		private System.Windows.Forms.CheckBox Y05;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label Aout2;
		private System.Windows.Forms.Label Aout1;
		private System.Windows.Forms.Label Aout0;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label PWMout1;
		private System.Windows.Forms.Label PWMout0;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TrackBar RrackBarAIn0;
		private System.Windows.Forms.Label Ain0;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TrackBar RrackBarAIn1;
		private System.Windows.Forms.Label Ain1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
		private System.Windows.Forms.ToolStripStatusLabel labelUpQueueLength;
		private System.Windows.Forms.CheckBox PWME2;
		private System.Windows.Forms.CheckBox PWME1;
		private System.Windows.Forms.CheckBox PWME0;
		private System.Windows.Forms.CheckBox Comm;
	}
}
