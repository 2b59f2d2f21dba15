/*
 * Shows a window whose checkboxes mirror shared port state in Program.Lambda. The X00–X07 boxes
 * write the input port array. The Y00–Y07 boxes and the status-strip labels are redrawn from the
 * output ports and the UpPort pipe counters. The constructor binds the designer checkboxes into
 * the X and Y arrays by name, copies the current inputs into the boxes, draws once, then starts a
 * timer that keeps redrawing. Closing the window clears every input port.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Simulator
{
    public class FormEX27 : Form
    {
        public FormEX27()
        {
            InitializeComponent();

            // Clears every input port on close, so no simulated input stays switched on after the
            // window is gone.
            FormClosing += (o, e) =>
            {
                for (int i = 0; i < Program.Lambda.ExInPorts.Length; ++i)
                {
                    Program.Lambda.ExInPorts[i] = false;
                }
            };

            int inputCount = Program.Lambda.ExInPorts.Length;
            int outputCount = Program.Lambda.ExOutPorts.Length;

            X = new CheckBox[inputCount];
            Y = new CheckBox[outputCount];

            // Each port index needs a checkbox named with a two-digit index, e.g. index 3 gives
            // "X03". The true argument makes Find search inside the group boxes too.
            for (int i = 0; i < inputCount; ++i)
            {
                string name = String.Format("X{0:d2}", i);
                Control[] ctrls = this.Controls.Find(name, true);
                X[i] = (CheckBox)ctrls[0];
            }

            for (int i = 0; i < outputCount; ++i)
            {
                string name = String.Format("Y{0:d2}", i);
                Control[] ctrls = this.Controls.Find(name, true);
                Y[i] = (CheckBox)ctrls[0];
            }

            // Setting Checked raises CheckedChanged only when the value changes, and that handler
            // writes the same value back to the same port.
            for (int i = 0; i < Program.Lambda.ExInPorts.Length; ++i)
            {
                X[i].Checked = Program.Lambda.ExInPorts[i];
            }

            this.UpdateUI(true);

            m_timerDevice = new Timer();
            m_timerDevice.Enabled = true;
            // 333 ms gives about three refreshes per second.
            m_timerDevice.Interval = 333;
            m_timerDevice.Tick += OnTimerTick;
        }

        private void InPort_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox box = sender as CheckBox;
            // The index comes from the box text, not its position, e.g. "X05" becomes "05" and
            // then 5. This relies on each box's Text matching its name.
            int n = int.Parse(box.Text.Substring(1));
            Program.Lambda.ExInPorts[n] = box.Checked;
        }

        private void OnTimerTick(Object sender, EventArgs e)
        {
            this.UpdateUI(false);
        }

        private void UpdateUI(bool first_time)
        {
            for (int i = 0, iCount = Program.Lambda.ExOutPorts.Length; i < iCount; ++i)
            {
                Y[i].Checked = Program.Lambda.ExOutPorts[i];
            }

            // Comm is ticked only when both pipes exist and both are connected.
            this.Comm.Checked = Program.Lambda.UpPort.m_WritePipe != null && Program.Lambda.UpPort.m_WritePipe.IsConnected
                && Program.Lambda.UpPort.m_ReadPipe != null && Program.Lambda.UpPort.m_ReadPipe.IsConnected;
            // The prefix is picked from three texts for a missing, connected or disconnected pipe.
            // The count is formatted with "N0" as a grouped integer, e.g. 12345 becomes "12,345"
            // under an English culture.
            this.labelNumofDownMessage.Text = (Program.Lambda.UpPort.m_ReadPipe != null ?
                                              (Program.Lambda.UpPort.m_ReadPipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ")
                                              + Program.Lambda.UpPort.m_NumofReadMessage.ToString("N0");
            this.labelNumofUpMessage.Text = (Program.Lambda.UpPort.m_WritePipe != null ?
                                            (Program.Lambda.UpPort.m_WritePipe.IsConnected ? "(连接) " : "(断开) ") : "(无效) ")
                                            + Program.Lambda.UpPort.m_NumofWrittenMessage.ToString("N0");
            this.labelUpQueueLength.Text = Program.Lambda.UpPort.m_NumofWaittingMessage.ToString();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base Form
        /// release its controls.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEX27));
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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.Y07 = new System.Windows.Forms.CheckBox();
            this.Y06 = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.X07 = new System.Windows.Forms.CheckBox();
            this.Comm = new System.Windows.Forms.CheckBox();
            this.statusStrip1.SuspendLayout();
            this.groupBox3.SuspendLayout();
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
            this.statusStrip1.Size = new System.Drawing.Size(478, 22);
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
            this.labelUpQueueLength.Size = new System.Drawing.Size(40, 17);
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
            this.label2.Size = new System.Drawing.Size(107, 39);
            this.label2.TabIndex = 13;
            this.label2.Text = "EX27A";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.Y07);
            this.groupBox3.Controls.Add(this.Y06);
            this.groupBox3.Controls.Add(this.Y05);
            this.groupBox3.Controls.Add(this.Y04);
            this.groupBox3.Controls.Add(this.Y03);
            this.groupBox3.Controls.Add(this.Y02);
            this.groupBox3.Controls.Add(this.Y01);
            this.groupBox3.Controls.Add(this.Y00);
            this.groupBox3.Location = new System.Drawing.Point(237, 192);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(229, 50);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "端口输出";
            // 
            // Y07
            // 
            this.Y07.AutoCheck = false;
            this.Y07.AutoSize = true;
            this.Y07.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y07.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y07.Location = new System.Drawing.Point(197, 18);
            this.Y07.Margin = new System.Windows.Forms.Padding(1);
            this.Y07.Name = "Y07";
            this.Y07.Size = new System.Drawing.Size(27, 28);
            this.Y07.TabIndex = 2;
            this.Y07.Text = "Y07";
            this.Y07.UseVisualStyleBackColor = true;
            // 
            // Y06
            // 
            this.Y06.AutoCheck = false;
            this.Y06.AutoSize = true;
            this.Y06.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Y06.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Y06.Location = new System.Drawing.Point(168, 18);
            this.Y06.Margin = new System.Windows.Forms.Padding(1);
            this.Y06.Name = "Y06";
            this.Y06.Size = new System.Drawing.Size(27, 28);
            this.Y06.TabIndex = 1;
            this.Y06.Text = "Y06";
            this.Y06.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.X07);
            this.groupBox4.Controls.Add(this.X06);
            this.groupBox4.Controls.Add(this.X05);
            this.groupBox4.Controls.Add(this.X04);
            this.groupBox4.Controls.Add(this.X03);
            this.groupBox4.Controls.Add(this.X02);
            this.groupBox4.Controls.Add(this.X01);
            this.groupBox4.Controls.Add(this.X00);
            this.groupBox4.Location = new System.Drawing.Point(9, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(228, 53);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "端口输入";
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
            // FormEX27
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 267);
            this.Controls.Add(this.Comm);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormEX27";
            this.Text = "扩展板EX27仿真器";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Indexed by port number and filled by the constructor. The Y boxes have AutoCheck off, so
        /// only UpdateUI changes them.
        /// </summary>
        private CheckBox[] X;
        private CheckBox[] Y;
        private Timer m_timerDevice;
        private System.ComponentModel.IContainer components;
        private StatusStrip statusStrip1;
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
        private CheckBox Y00;
        private CheckBox Y01;
        private CheckBox Y02;
        private CheckBox Y03;
        private CheckBox Y04;
        private CheckBox Y05;
        private Label label2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private CheckBox X07;
        private CheckBox Y07;
        private CheckBox Y06;
        private CheckBox Comm;
    }
}
