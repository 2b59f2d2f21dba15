/*
 * Shows and edits the digital inputs of the simulated terminal board kept in Program.EX36, and
 * reports the state of its upstream pipe link. The constructor binds each entry of InPorts to a
 * checkbox named "X" plus a two-digit index. A 333 ms timer then copies InPorts, the pipe
 * connection flags and the message counters into the controls. Clicking a checkbox writes its
 * state back into InPorts through one shared CheckedChanged handler, so that array is where both
 * directions meet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Simulator
{
    public class FormEX36 : Form
    {
        /// <summary>
        /// Indexed by input port number so that X[i] shows InPorts[i]; filled once in the
        /// constructor.
        /// </summary>
        private CheckBox[] X = null;

        private System.Windows.Forms.Timer m_timerDevice;

        private System.ComponentModel.IContainer components;

        public FormEX36()
        {
            InitializeComponent();

            int num_inports = Program.EX36.InPorts.Length;

            // 创建数字输入量引用
            X = new CheckBox[num_inports];
            // Each index needs a designer checkbox with the matching name. Only X00 to X31 exist,
            // so an InPorts longer than 32 makes controls[0] throw.
            for (int i = 0; i < num_inports; i++)
            {
                // Index 5 gives "X05"; the two-digit padding has to match the designer names.
                string name = string.Format("X{0:d2}", i);

                // 在本窗体的控件树中搜索指定名称的控件
                Control[] controls = this.Controls.Find(name, true);

                X[i] = (CheckBox)controls[0];
            }

            // Syncs once right away, so the window doesn't show designer defaults until the first
            // tick.
            UpdateUI(true);

            // 创建刷新模拟设备状态定时器
            m_timerDevice = new Timer();
            // A Windows Forms timer ticks on the UI thread, so UpdateUI can set controls directly.
            m_timerDevice.Enabled = true;
            m_timerDevice.Interval = 333; //ms
            m_timerDevice.Tick += OnTimerTick;
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            UpdateUI(false);
        }

        private void UpdateUI(bool first_time)
        {
            int num_inports = Program.EX36.InPorts.Length;

            // 数字量输入
            for (int i = 0; i < num_inports; i++)
            {
                // Setting Checked here also raises InPort_CheckedChanged, which writes the same
                // value back into InPorts.
                X[i].Checked = Program.EX36.InPorts[i];
            }

            //-----------------------------------------
            // 通讯指示
            this.Comm.Checked = (Program.EX36.UpPort.m_WritePipe != null && Program.EX36.UpPort.m_WritePipe.IsConnected)
                && (Program.EX36.UpPort.m_ReadPipe != null && Program.EX36.UpPort.m_ReadPipe.IsConnected);

            //-----------------------------------------
            // 状态栏
            labelNumofDownMessage.Text = (Program.EX36.UpPort.m_ReadPipe != null ? (Program.EX36.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.EX36.UpPort.m_NumofReadMessage.ToString("N0");
            // Each pipe label starts with a status: (连接) if the pipe is connected, (断开) if it
            // exists but is disconnected, (无效) if it is null. The message count follows in N0
            // format, so 12345 shows as 12,345 under an English-style culture.
            labelNumofUpMessage.Text = (Program.EX36.UpPort.m_WritePipe != null ? (Program.EX36.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ") + Program.EX36.UpPort.m_NumofWrittenMessage.ToString("N0");
            labelUpQueueLength.Text = Program.EX36.UpPort.m_NumofWaittingMessage.ToString();
        }

        private void InPort_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            // The port index comes from the checkbox Text, not its Name. "X05" becomes "05" after
            // Substring(1), which parses to 5, so changing a caption breaks the mapping.
            int i = int.Parse(checkBox.Text.Substring(1));
            Program.EX36.InPorts[i] = checkBox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when present, then lets the base Form release its
            // controls.
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要删除，用代码编辑器修改此方法的内容.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEX36));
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
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.X31 = new System.Windows.Forms.CheckBox();
            this.X21 = new System.Windows.Forms.CheckBox();
            this.X30 = new System.Windows.Forms.CheckBox();
            this.X12 = new System.Windows.Forms.CheckBox();
            this.X29 = new System.Windows.Forms.CheckBox();
            this.X20 = new System.Windows.Forms.CheckBox();
            this.X28 = new System.Windows.Forms.CheckBox();
            this.X11 = new System.Windows.Forms.CheckBox();
            this.X27 = new System.Windows.Forms.CheckBox();
            this.X19 = new System.Windows.Forms.CheckBox();
            this.X26 = new System.Windows.Forms.CheckBox();
            this.X10 = new System.Windows.Forms.CheckBox();
            this.X25 = new System.Windows.Forms.CheckBox();
            this.X18 = new System.Windows.Forms.CheckBox();
            this.X24 = new System.Windows.Forms.CheckBox();
            this.X09 = new System.Windows.Forms.CheckBox();
            this.X23 = new System.Windows.Forms.CheckBox();
            this.X17 = new System.Windows.Forms.CheckBox();
            this.X22 = new System.Windows.Forms.CheckBox();
            this.X08 = new System.Windows.Forms.CheckBox();
            this.X16 = new System.Windows.Forms.CheckBox();
            this.X07 = new System.Windows.Forms.CheckBox();
            this.X15 = new System.Windows.Forms.CheckBox();
            this.X14 = new System.Windows.Forms.CheckBox();
            this.X13 = new System.Windows.Forms.CheckBox();
            this.Comm = new System.Windows.Forms.CheckBox();
            this.statusStrip1.SuspendLayout();
            this.groupBox4.SuspendLayout();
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
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 22F);
            this.label2.ForeColor = System.Drawing.Color.SteelBlue;
            this.label2.Location = new System.Drawing.Point(34, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 39);
            this.label2.TabIndex = 13;
            this.label2.Text = "EX36A";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.X31);
            this.groupBox4.Controls.Add(this.X21);
            this.groupBox4.Controls.Add(this.X30);
            this.groupBox4.Controls.Add(this.X12);
            this.groupBox4.Controls.Add(this.X29);
            this.groupBox4.Controls.Add(this.X20);
            this.groupBox4.Controls.Add(this.X28);
            this.groupBox4.Controls.Add(this.X11);
            this.groupBox4.Controls.Add(this.X27);
            this.groupBox4.Controls.Add(this.X19);
            this.groupBox4.Controls.Add(this.X26);
            this.groupBox4.Controls.Add(this.X10);
            this.groupBox4.Controls.Add(this.X25);
            this.groupBox4.Controls.Add(this.X18);
            this.groupBox4.Controls.Add(this.X24);
            this.groupBox4.Controls.Add(this.X09);
            this.groupBox4.Controls.Add(this.X23);
            this.groupBox4.Controls.Add(this.X17);
            this.groupBox4.Controls.Add(this.X22);
            this.groupBox4.Controls.Add(this.X08);
            this.groupBox4.Controls.Add(this.X16);
            this.groupBox4.Controls.Add(this.X07);
            this.groupBox4.Controls.Add(this.X15);
            this.groupBox4.Controls.Add(this.X06);
            this.groupBox4.Controls.Add(this.X14);
            this.groupBox4.Controls.Add(this.X05);
            this.groupBox4.Controls.Add(this.X13);
            this.groupBox4.Controls.Add(this.X04);
            this.groupBox4.Controls.Add(this.X03);
            this.groupBox4.Controls.Add(this.X02);
            this.groupBox4.Controls.Add(this.X01);
            this.groupBox4.Controls.Add(this.X00);
            this.groupBox4.Location = new System.Drawing.Point(9, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(480, 92);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "数字量输入";
            // 
            // X31
            // 
            this.X31.AutoSize = true;
            this.X31.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X31.Location = new System.Drawing.Point(447, 50);
            this.X31.Name = "X31";
            this.X31.Size = new System.Drawing.Size(27, 30);
            this.X31.TabIndex = 25;
            this.X31.Text = "X31";
            this.X31.UseVisualStyleBackColor = true;
            this.X31.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X21
            // 
            this.X21.AutoSize = true;
            this.X21.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X21.Location = new System.Drawing.Point(139, 48);
            this.X21.Name = "X21";
            this.X21.Size = new System.Drawing.Size(27, 30);
            this.X21.TabIndex = 24;
            this.X21.Text = "X21";
            this.X21.UseVisualStyleBackColor = true;
            this.X21.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X30
            // 
            this.X30.AutoSize = true;
            this.X30.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X30.Location = new System.Drawing.Point(416, 48);
            this.X30.Name = "X30";
            this.X30.Size = new System.Drawing.Size(27, 30);
            this.X30.TabIndex = 24;
            this.X30.Text = "X30";
            this.X30.UseVisualStyleBackColor = true;
            this.X30.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X12
            // 
            this.X12.AutoSize = true;
            this.X12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X12.Location = new System.Drawing.Point(350, 16);
            this.X12.Name = "X12";
            this.X12.Size = new System.Drawing.Size(27, 30);
            this.X12.TabIndex = 6;
            this.X12.Text = "X12";
            this.X12.UseVisualStyleBackColor = true;
            this.X12.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X29
            // 
            this.X29.AutoSize = true;
            this.X29.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X29.Location = new System.Drawing.Point(383, 48);
            this.X29.Name = "X29";
            this.X29.Size = new System.Drawing.Size(27, 30);
            this.X29.TabIndex = 23;
            this.X29.Text = "X29";
            this.X29.UseVisualStyleBackColor = true;
            this.X29.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X20
            // 
            this.X20.AutoSize = true;
            this.X20.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X20.Location = new System.Drawing.Point(112, 48);
            this.X20.Name = "X20";
            this.X20.Size = new System.Drawing.Size(27, 30);
            this.X20.TabIndex = 23;
            this.X20.Text = "X20";
            this.X20.UseVisualStyleBackColor = true;
            this.X20.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X28
            // 
            this.X28.AutoSize = true;
            this.X28.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X28.Location = new System.Drawing.Point(350, 48);
            this.X28.Name = "X28";
            this.X28.Size = new System.Drawing.Size(27, 30);
            this.X28.TabIndex = 22;
            this.X28.Text = "X28";
            this.X28.UseVisualStyleBackColor = true;
            this.X28.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X11
            // 
            this.X11.AutoSize = true;
            this.X11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X11.Location = new System.Drawing.Point(317, 16);
            this.X11.Name = "X11";
            this.X11.Size = new System.Drawing.Size(27, 30);
            this.X11.TabIndex = 5;
            this.X11.Text = "X11";
            this.X11.UseVisualStyleBackColor = true;
            this.X11.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X27
            // 
            this.X27.AutoSize = true;
            this.X27.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X27.Location = new System.Drawing.Point(317, 48);
            this.X27.Name = "X27";
            this.X27.Size = new System.Drawing.Size(27, 30);
            this.X27.TabIndex = 21;
            this.X27.Text = "X27";
            this.X27.UseVisualStyleBackColor = true;
            this.X27.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X19
            // 
            this.X19.AutoSize = true;
            this.X19.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X19.Location = new System.Drawing.Point(85, 48);
            this.X19.Name = "X19";
            this.X19.Size = new System.Drawing.Size(27, 30);
            this.X19.TabIndex = 22;
            this.X19.Text = "X19";
            this.X19.UseVisualStyleBackColor = true;
            this.X19.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X26
            // 
            this.X26.AutoSize = true;
            this.X26.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X26.Location = new System.Drawing.Point(284, 48);
            this.X26.Name = "X26";
            this.X26.Size = new System.Drawing.Size(27, 30);
            this.X26.TabIndex = 20;
            this.X26.Text = "X26";
            this.X26.UseVisualStyleBackColor = true;
            this.X26.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X10
            // 
            this.X10.AutoSize = true;
            this.X10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X10.Location = new System.Drawing.Point(284, 16);
            this.X10.Name = "X10";
            this.X10.Size = new System.Drawing.Size(27, 30);
            this.X10.TabIndex = 4;
            this.X10.Text = "X10";
            this.X10.UseVisualStyleBackColor = true;
            this.X10.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X25
            // 
            this.X25.AutoSize = true;
            this.X25.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X25.Location = new System.Drawing.Point(253, 48);
            this.X25.Name = "X25";
            this.X25.Size = new System.Drawing.Size(27, 30);
            this.X25.TabIndex = 19;
            this.X25.Text = "X25";
            this.X25.UseVisualStyleBackColor = true;
            this.X25.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X18
            // 
            this.X18.AutoSize = true;
            this.X18.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X18.Location = new System.Drawing.Point(58, 48);
            this.X18.Name = "X18";
            this.X18.Size = new System.Drawing.Size(27, 30);
            this.X18.TabIndex = 21;
            this.X18.Text = "X18";
            this.X18.UseVisualStyleBackColor = true;
            this.X18.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X24
            // 
            this.X24.AutoSize = true;
            this.X24.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X24.Location = new System.Drawing.Point(224, 48);
            this.X24.Name = "X24";
            this.X24.Size = new System.Drawing.Size(27, 30);
            this.X24.TabIndex = 18;
            this.X24.Text = "X24";
            this.X24.UseVisualStyleBackColor = true;
            this.X24.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X09
            // 
            this.X09.AutoSize = true;
            this.X09.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X09.Location = new System.Drawing.Point(253, 16);
            this.X09.Margin = new System.Windows.Forms.Padding(1);
            this.X09.Name = "X09";
            this.X09.Size = new System.Drawing.Size(27, 30);
            this.X09.TabIndex = 3;
            this.X09.Text = "X09";
            this.X09.UseVisualStyleBackColor = true;
            this.X09.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X23
            // 
            this.X23.AutoSize = true;
            this.X23.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X23.Location = new System.Drawing.Point(195, 48);
            this.X23.Name = "X23";
            this.X23.Size = new System.Drawing.Size(27, 30);
            this.X23.TabIndex = 17;
            this.X23.Text = "X23";
            this.X23.UseVisualStyleBackColor = true;
            this.X23.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X17
            // 
            this.X17.AutoSize = true;
            this.X17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X17.Location = new System.Drawing.Point(31, 48);
            this.X17.Name = "X17";
            this.X17.Size = new System.Drawing.Size(27, 30);
            this.X17.TabIndex = 20;
            this.X17.Text = "X17";
            this.X17.UseVisualStyleBackColor = true;
            this.X17.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X22
            // 
            this.X22.AutoSize = true;
            this.X22.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X22.Location = new System.Drawing.Point(166, 48);
            this.X22.Name = "X22";
            this.X22.Size = new System.Drawing.Size(27, 30);
            this.X22.TabIndex = 16;
            this.X22.Text = "X22";
            this.X22.UseVisualStyleBackColor = true;
            this.X22.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X08
            // 
            this.X08.AutoSize = true;
            this.X08.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X08.Location = new System.Drawing.Point(224, 16);
            this.X08.Margin = new System.Windows.Forms.Padding(1);
            this.X08.Name = "X08";
            this.X08.Size = new System.Drawing.Size(27, 30);
            this.X08.TabIndex = 2;
            this.X08.Text = "X08";
            this.X08.UseVisualStyleBackColor = true;
            this.X08.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X16
            // 
            this.X16.AutoSize = true;
            this.X16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X16.Location = new System.Drawing.Point(4, 48);
            this.X16.Name = "X16";
            this.X16.Size = new System.Drawing.Size(27, 30);
            this.X16.TabIndex = 19;
            this.X16.Text = "X16";
            this.X16.UseVisualStyleBackColor = true;
            this.X16.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X07
            // 
            this.X07.AutoSize = true;
            this.X07.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X07.Location = new System.Drawing.Point(195, 16);
            this.X07.Margin = new System.Windows.Forms.Padding(1);
            this.X07.Name = "X07";
            this.X07.Size = new System.Drawing.Size(27, 30);
            this.X07.TabIndex = 1;
            this.X07.Text = "X07";
            this.X07.UseVisualStyleBackColor = true;
            this.X07.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X15
            // 
            this.X15.AutoSize = true;
            this.X15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X15.Location = new System.Drawing.Point(447, 16);
            this.X15.Name = "X15";
            this.X15.Size = new System.Drawing.Size(27, 30);
            this.X15.TabIndex = 18;
            this.X15.Text = "X15";
            this.X15.UseVisualStyleBackColor = true;
            this.X15.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X14
            // 
            this.X14.AutoSize = true;
            this.X14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X14.Location = new System.Drawing.Point(416, 16);
            this.X14.Name = "X14";
            this.X14.Size = new System.Drawing.Size(27, 30);
            this.X14.TabIndex = 17;
            this.X14.Text = "X14";
            this.X14.UseVisualStyleBackColor = true;
            this.X14.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // X13
            // 
            this.X13.AutoSize = true;
            this.X13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.X13.Location = new System.Drawing.Point(383, 16);
            this.X13.Name = "X13";
            this.X13.Size = new System.Drawing.Size(27, 30);
            this.X13.TabIndex = 16;
            this.X13.Text = "X13";
            this.X13.UseVisualStyleBackColor = true;
            this.X13.CheckedChanged += new System.EventHandler(this.InPort_CheckedChanged);
            // 
            // Comm
            // 
            this.Comm.AutoCheck = false;
            this.Comm.AutoSize = true;
            this.Comm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Comm.Location = new System.Drawing.Point(148, 146);
            this.Comm.Name = "Comm";
            this.Comm.Size = new System.Drawing.Size(46, 16);
            this.Comm.TabIndex = 15;
            this.Comm.Text = "通讯";
            this.Comm.UseVisualStyleBackColor = true;
            // 
            // FormEX36
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 267);
            this.Controls.Add(this.Comm);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormEX36";
            this.Text = "端子板EX36仿真器";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Windows 窗体设计器生成的控件

        private System.Windows.Forms.StatusStrip statusStrip1;
        private ToolStripStatusLabel labelNumofDownMessage;
        private ToolStripStatusLabel labelNumofUpMessage;
        private ToolStripStatusLabel labelUpQueueLength;
        private CheckBox X04;
        private CheckBox X05;
        private CheckBox X06;
        private CheckBox X00;
        private CheckBox X01;
        private CheckBox X02;
        private CheckBox X03;
        private Label label2;
        private GroupBox groupBox4;
        /// <summary>
        /// AutoCheck is false, so the user can't toggle it. UpdateUI checks it only when both the
        /// read and write pipes exist and are connected.
        /// </summary>
        private CheckBox Comm;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private CheckBox X09;
        private CheckBox X08;
        private CheckBox X07;
        private CheckBox X10;
        private CheckBox X12;
        private CheckBox X11;
        private CheckBox X13;
        private CheckBox X14;
        private CheckBox X15;
        private CheckBox X16;
        private CheckBox X17;
        private CheckBox X18;
        private CheckBox X19;
        private CheckBox X20;
        private CheckBox X21;
        private CheckBox X22;
        private CheckBox X23;
        private CheckBox X24;
        private CheckBox X25;
        private CheckBox X26;
        private CheckBox X27;
        private CheckBox X28;
        private CheckBox X29;
        private CheckBox X30;
        private CheckBox X31;

        #endregion
    }
}
