/*
 * Lays out the form's status-bar counters, buttons and tabbed per-axis panels; every axis alarm
 * checkbox feeds one shared handler, told apart by Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;

namespace Simulator
{
    public partial class FormLambda22E_04 : Form
    {

        #region 界面初始化
        /// <summary>
        /// Alarm checkbox Tags are zero-based axis indexes, one less than each group box's axis
        /// number.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.Comm.Name = "Comm";
            this.Comm.Size = new System.Drawing.Size(46, 16);
            this.Comm.TabIndex = 1;
            this.Comm.Text = "通讯";
            this.Comm.UseVisualStyleBackColor = true;
            // 
            // lblTypeName
            // 
            this.lblTypeName.Font = new Font("Tahoma", 22F);
            this.lblTypeName.ForeColor = Color.SteelBlue;
            this.lblTypeName.Location = new Point(536, 55);
            this.lblTypeName.Name = "lblTypeName";
            this.lblTypeName.Size = new Size(148, 29);
            this.lblTypeName.TabIndex = 4;
            this.lblTypeName.TextAlign = ContentAlignment.BottomLeft;
            // 
            // AVC
            // 
            this.AVC.Location = new Point(466, 273);
            this.AVC.Name = "AVC";
            this.AVC.Size = new Size(90, 20);
            this.AVC.TabIndex = 0;
            this.AVC.Text = "AVC: 0x1234";
            this.AVC.TextAlign = ContentAlignment.MiddleLeft;
            this.AVC.UseMnemonic = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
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
            this.statusStrip1.Location = new Point(0, 515);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(926, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(59, 17);
            this.toolStripStatusLabel2.Text = "下传数据:";
            // 
            // labelNumofDownMessage
            // 
            this.labelNumofDownMessage.AutoSize = false;
            this.labelNumofDownMessage.BorderStyle = Border3DStyle.SunkenInner;
            this.labelNumofDownMessage.Name = "labelNumofDownMessage";
            this.labelNumofDownMessage.Size = new Size(100, 17);
            this.labelNumofDownMessage.Text = "0";
            this.labelNumofDownMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(59, 17);
            this.toolStripStatusLabel1.Text = "上传数据:";
            // 
            // labelNumofUpMessage
            // 
            this.labelNumofUpMessage.AutoSize = false;
            this.labelNumofUpMessage.BorderStyle = Border3DStyle.SunkenInner;
            this.labelNumofUpMessage.Name = "labelNumofUpMessage";
            this.labelNumofUpMessage.Size = new Size(100, 17);
            this.labelNumofUpMessage.Text = "0";
            this.labelNumofUpMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new Size(107, 17);
            this.toolStripStatusLabel3.Text = "本地上传队列长度:";
            // 
            // labelUpQueueLength
            // 
            this.labelUpQueueLength.AutoSize = false;
            this.labelUpQueueLength.Name = "labelUpQueueLength";
            this.labelUpQueueLength.Size = new Size(100, 17);
            this.labelUpQueueLength.Text = "0";
            this.labelUpQueueLength.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new Size(107, 17);
            this.toolStripStatusLabel4.Text = "本地脉冲队列长度:";
            // 
            // labelPulseQueueLength
            // 
            this.labelPulseQueueLength.AutoSize = false;
            this.labelPulseQueueLength.Name = "labelPulseQueueLength";
            this.labelPulseQueueLength.Size = new Size(90, 17);
            this.labelPulseQueueLength.Text = "0";
            this.labelPulseQueueLength.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new Size(83, 17);
            this.toolStripStatusLabel5.Text = "丢弃反馈数据:";
            // 
            // labelLosingMessage
            // 
            this.labelLosingMessage.AutoSize = false;
            this.labelLosingMessage.BorderStyle = Border3DStyle.SunkenInner;
            this.labelLosingMessage.Name = "labelLosingMessage";
            this.labelLosingMessage.Size = new Size(90, 17);
            this.labelLosingMessage.Text = "0";
            this.labelLosingMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelError
            // 
            this.toolStripStatusLabelError.ForeColor = Color.Red;
            this.toolStripStatusLabelError.Name = "toolStripStatusLabelError";
            this.toolStripStatusLabelError.Size = new Size(12, 17);
            this.toolStripStatusLabelError.Text = " ";
            // 
            // Parameters
            // 
            this.Parameters.Location = new Point(229, 273);
            this.Parameters.Name = "Parameters";
            this.Parameters.Size = new Size(107, 20);
            this.Parameters.TabIndex = 6;
            this.Parameters.Text = "设置参数";
            this.Parameters.UseVisualStyleBackColor = true;
            this.Parameters.Click += new EventHandler(this.Parameters_Click);
            // 
            // button1
            // 
            this.button1.Location = new Point(353, 273);
            this.button1.Name = "button1";
            this.button1.Size = new Size(107, 20);
            this.button1.TabIndex = 7;
            this.button1.Text = "显示sn列表";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.ShowListSN);
            // 
            // CYCLE
            // 
            this.CYCLE.Location = new Point(620, 273);
            this.CYCLE.Name = "CYCLE";
            this.CYCLE.Size = new Size(90, 20);
            this.CYCLE.TabIndex = 9;
            this.CYCLE.Text = "CYCLE: 0x1234";
            this.CYCLE.TextAlign = ContentAlignment.MiddleLeft;
            this.CYCLE.UseMnemonic = false;
            // 
            // communication
            // 
            this.communication.AutoSize = true;
            this.communication.Location = new Point(549, 277);
            this.communication.Name = "communication";
            this.communication.Size = new Size(65, 12);
            this.communication.TabIndex = 10;
            this.communication.Text = "通讯周期：";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Location = new Point(10, 87);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(755, 185);
            this.tabControl1.TabIndex = 35;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox9);
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(747, 159);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "轴1-轴4";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.ADDRESS4);
            this.groupBox9.Controls.Add(this.AlarmReset3);
            this.groupBox9.Controls.Add(this.ID4);
            this.groupBox9.Controls.Add(this.ServoOn3);
            this.groupBox9.Controls.Add(this.AxisEnable3);
            this.groupBox9.Controls.Add(this.AxisAlarm3);
            this.groupBox9.Controls.Add(this.AxisText3);
            this.groupBox9.Location = new Point(555, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new Size(177, 147);
            this.groupBox9.TabIndex = 39;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "轴4";
            // 
            // ADDRESS4
            // 
            this.ADDRESS4.Location = new Point(73, 121);
            this.ADDRESS4.Name = "ADDRESS4";
            this.ADDRESS4.Size = new Size(90, 20);
            this.ADDRESS4.TabIndex = 16;
            this.ADDRESS4.Text = "ID4: 0x00";
            this.ADDRESS4.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS4.UseMnemonic = false;
            // 
            // AlarmReset3
            // 
            this.AlarmReset3.AutoCheck = false;
            this.AlarmReset3.AutoSize = true;
            this.AlarmReset3.FlatStyle = FlatStyle.Popup;
            this.AlarmReset3.Location = new Point(14, 99);
            this.AlarmReset3.Name = "AlarmReset3";
            this.AlarmReset3.Size = new Size(70, 16);
            this.AlarmReset3.TabIndex = 1;
            this.AlarmReset3.Text = "报警清除";
            this.AlarmReset3.UseVisualStyleBackColor = true;
            // 
            // ID4
            // 
            this.ID4.AutoSize = true;
            this.ID4.Location = new Point(11, 125);
            this.ID4.Name = "ID4";
            this.ID4.Size = new Size(71, 12);
            this.ID4.TabIndex = 15;
            this.ID4.Text = "轴4站地址：";
            // 
            // ServoOn3
            // 
            this.ServoOn3.AutoCheck = false;
            this.ServoOn3.AutoSize = true;
            this.ServoOn3.FlatStyle = FlatStyle.Popup;
            this.ServoOn3.Location = new Point(14, 85);
            this.ServoOn3.Name = "ServoOn3";
            this.ServoOn3.Size = new Size(58, 16);
            this.ServoOn3.TabIndex = 1;
            this.ServoOn3.Text = "伺服ON";
            this.ServoOn3.UseVisualStyleBackColor = true;
            // 
            // AxisEnable3
            // 
            this.AxisEnable3.AutoCheck = false;
            this.AxisEnable3.AutoSize = true;
            this.AxisEnable3.FlatStyle = FlatStyle.Popup;
            this.AxisEnable3.Location = new Point(14, 71);
            this.AxisEnable3.Name = "AxisEnable3";
            this.AxisEnable3.Size = new Size(58, 16);
            this.AxisEnable3.TabIndex = 1;
            this.AxisEnable3.Text = "轴使能";
            this.AxisEnable3.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm3
            // 
            this.AxisAlarm3.AutoSize = true;
            this.AxisAlarm3.Location = new Point(13, 54);
            this.AxisAlarm3.Name = "AxisAlarm3";
            this.AxisAlarm3.Size = new Size(72, 16);
            this.AxisAlarm3.TabIndex = 1;
            this.AxisAlarm3.Tag = "3";
            this.AxisAlarm3.Text = "伺服报警";
            this.AxisAlarm3.UseVisualStyleBackColor = true;
            this.AxisAlarm3.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // AxisText3
            // 
            this.AxisText3.Location = new Point(7, 21);
            this.AxisText3.Name = "AxisText3";
            this.AxisText3.Size = new Size(115, 30);
            this.AxisText3.TabIndex = 0;
            this.AxisText3.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText3.UseMnemonic = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.ADDRESS3);
            this.groupBox8.Controls.Add(this.AlarmReset2);
            this.groupBox8.Controls.Add(this.ID3);
            this.groupBox8.Controls.Add(this.ServoOn2);
            this.groupBox8.Controls.Add(this.AxisEnable2);
            this.groupBox8.Controls.Add(this.AxisAlarm2);
            this.groupBox8.Controls.Add(this.AxisText2);
            this.groupBox8.Location = new Point(372, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new Size(177, 147);
            this.groupBox8.TabIndex = 38;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "轴3";
            // 
            // ADDRESS3
            // 
            this.ADDRESS3.Location = new Point(73, 121);
            this.ADDRESS3.Name = "ADDRESS3";
            this.ADDRESS3.Size = new Size(90, 20);
            this.ADDRESS3.TabIndex = 16;
            this.ADDRESS3.Text = "ID3: 0x00";
            this.ADDRESS3.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS3.UseMnemonic = false;
            // 
            // AlarmReset2
            // 
            this.AlarmReset2.AutoCheck = false;
            this.AlarmReset2.AutoSize = true;
            this.AlarmReset2.FlatStyle = FlatStyle.Popup;
            this.AlarmReset2.Location = new Point(14, 99);
            this.AlarmReset2.Name = "AlarmReset2";
            this.AlarmReset2.Size = new Size(70, 16);
            this.AlarmReset2.TabIndex = 1;
            this.AlarmReset2.Text = "报警清除";
            this.AlarmReset2.UseVisualStyleBackColor = true;
            // 
            // ID3
            // 
            this.ID3.AutoSize = true;
            this.ID3.Location = new Point(11, 125);
            this.ID3.Name = "ID3";
            this.ID3.Size = new Size(71, 12);
            this.ID3.TabIndex = 15;
            this.ID3.Text = "轴3站地址：";
            // 
            // ServoOn2
            // 
            this.ServoOn2.AutoCheck = false;
            this.ServoOn2.AutoSize = true;
            this.ServoOn2.FlatStyle = FlatStyle.Popup;
            this.ServoOn2.Location = new Point(14, 85);
            this.ServoOn2.Name = "ServoOn2";
            this.ServoOn2.Size = new Size(58, 16);
            this.ServoOn2.TabIndex = 1;
            this.ServoOn2.Text = "伺服ON";
            this.ServoOn2.UseVisualStyleBackColor = true;
            // 
            // AxisEnable2
            // 
            this.AxisEnable2.AutoCheck = false;
            this.AxisEnable2.AutoSize = true;
            this.AxisEnable2.FlatStyle = FlatStyle.Popup;
            this.AxisEnable2.Location = new Point(14, 71);
            this.AxisEnable2.Name = "AxisEnable2";
            this.AxisEnable2.Size = new Size(58, 16);
            this.AxisEnable2.TabIndex = 1;
            this.AxisEnable2.Text = "轴使能";
            this.AxisEnable2.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm2
            // 
            this.AxisAlarm2.AutoSize = true;
            this.AxisAlarm2.Location = new Point(13, 54);
            this.AxisAlarm2.Name = "AxisAlarm2";
            this.AxisAlarm2.Size = new Size(72, 16);
            this.AxisAlarm2.TabIndex = 1;
            this.AxisAlarm2.Tag = "2";
            this.AxisAlarm2.Text = "伺服报警";
            this.AxisAlarm2.UseVisualStyleBackColor = true;
            this.AxisAlarm2.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // AxisText2
            // 
            this.AxisText2.Location = new Point(7, 21);
            this.AxisText2.Name = "AxisText2";
            this.AxisText2.Size = new Size(115, 30);
            this.AxisText2.TabIndex = 0;
            this.AxisText2.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText2.UseMnemonic = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.AlarmReset1);
            this.groupBox7.Controls.Add(this.ServoOn1);
            this.groupBox7.Controls.Add(this.ADDRESS2);
            this.groupBox7.Controls.Add(this.AxisEnable1);
            this.groupBox7.Controls.Add(this.ID2);
            this.groupBox7.Controls.Add(this.AxisAlarm1);
            this.groupBox7.Controls.Add(this.AxisText1);
            this.groupBox7.Location = new Point(189, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(177, 147);
            this.groupBox7.TabIndex = 37;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "轴2";
            // 
            // AlarmReset1
            // 
            this.AlarmReset1.AutoCheck = false;
            this.AlarmReset1.AutoSize = true;
            this.AlarmReset1.FlatStyle = FlatStyle.Popup;
            this.AlarmReset1.Location = new Point(14, 99);
            this.AlarmReset1.Name = "AlarmReset1";
            this.AlarmReset1.Size = new Size(70, 16);
            this.AlarmReset1.TabIndex = 1;
            this.AlarmReset1.Text = "报警清除";
            this.AlarmReset1.UseVisualStyleBackColor = true;
            // 
            // ServoOn1
            // 
            this.ServoOn1.AutoCheck = false;
            this.ServoOn1.AutoSize = true;
            this.ServoOn1.FlatStyle = FlatStyle.Popup;
            this.ServoOn1.Location = new Point(14, 85);
            this.ServoOn1.Name = "ServoOn1";
            this.ServoOn1.Size = new Size(58, 16);
            this.ServoOn1.TabIndex = 1;
            this.ServoOn1.Text = "伺服ON";
            this.ServoOn1.UseVisualStyleBackColor = true;
            // 
            // ADDRESS2
            // 
            this.ADDRESS2.Location = new Point(72, 120);
            this.ADDRESS2.Name = "ADDRESS2";
            this.ADDRESS2.Size = new Size(90, 20);
            this.ADDRESS2.TabIndex = 14;
            this.ADDRESS2.Text = "ID2: 0x00";
            this.ADDRESS2.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS2.UseMnemonic = false;
            // 
            // AxisEnable1
            // 
            this.AxisEnable1.AutoCheck = false;
            this.AxisEnable1.AutoSize = true;
            this.AxisEnable1.FlatStyle = FlatStyle.Popup;
            this.AxisEnable1.Location = new Point(14, 71);
            this.AxisEnable1.Name = "AxisEnable1";
            this.AxisEnable1.Size = new Size(58, 16);
            this.AxisEnable1.TabIndex = 1;
            this.AxisEnable1.Text = "轴使能";
            this.AxisEnable1.UseVisualStyleBackColor = true;
            // 
            // ID2
            // 
            this.ID2.AutoSize = true;
            this.ID2.Location = new Point(11, 124);
            this.ID2.Name = "ID2";
            this.ID2.Size = new Size(71, 12);
            this.ID2.TabIndex = 13;
            this.ID2.Text = "轴2站地址：";
            // 
            // AxisAlarm1
            // 
            this.AxisAlarm1.AutoSize = true;
            this.AxisAlarm1.Location = new Point(13, 54);
            this.AxisAlarm1.Name = "AxisAlarm1";
            this.AxisAlarm1.Size = new Size(72, 16);
            this.AxisAlarm1.TabIndex = 1;
            this.AxisAlarm1.Tag = "1";
            this.AxisAlarm1.Text = "伺服报警";
            this.AxisAlarm1.UseVisualStyleBackColor = true;
            this.AxisAlarm1.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // AxisText1
            // 
            this.AxisText1.Location = new Point(7, 21);
            this.AxisText1.Name = "AxisText1";
            this.AxisText1.Size = new Size(115, 30);
            this.AxisText1.TabIndex = 0;
            this.AxisText1.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText1.UseMnemonic = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.AlarmReset0);
            this.groupBox5.Controls.Add(this.ServoOn0);
            this.groupBox5.Controls.Add(this.AxisEnable0);
            this.groupBox5.Controls.Add(this.AxisAlarm0);
            this.groupBox5.Controls.Add(this.ADDRESS1);
            this.groupBox5.Controls.Add(this.AxisText0);
            this.groupBox5.Controls.Add(this.ID1);
            this.groupBox5.Location = new Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(177, 147);
            this.groupBox5.TabIndex = 36;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "轴1";
            // 
            // AlarmReset0
            // 
            this.AlarmReset0.AutoCheck = false;
            this.AlarmReset0.AutoSize = true;
            this.AlarmReset0.FlatStyle = FlatStyle.Popup;
            this.AlarmReset0.Location = new Point(14, 99);
            this.AlarmReset0.Name = "AlarmReset0";
            this.AlarmReset0.Size = new Size(70, 16);
            this.AlarmReset0.TabIndex = 1;
            this.AlarmReset0.Text = "报警清除";
            this.AlarmReset0.UseVisualStyleBackColor = true;
            // 
            // ServoOn0
            // 
            this.ServoOn0.AutoCheck = false;
            this.ServoOn0.AutoSize = true;
            this.ServoOn0.FlatStyle = FlatStyle.Popup;
            this.ServoOn0.Location = new Point(14, 85);
            this.ServoOn0.Name = "ServoOn0";
            this.ServoOn0.Size = new Size(58, 16);
            this.ServoOn0.TabIndex = 1;
            this.ServoOn0.Text = "伺服ON";
            this.ServoOn0.UseVisualStyleBackColor = true;
            // 
            // AxisEnable0
            // 
            this.AxisEnable0.AutoCheck = false;
            this.AxisEnable0.AutoSize = true;
            this.AxisEnable0.FlatStyle = FlatStyle.Popup;
            this.AxisEnable0.Location = new Point(14, 71);
            this.AxisEnable0.Name = "AxisEnable0";
            this.AxisEnable0.Size = new Size(58, 16);
            this.AxisEnable0.TabIndex = 1;
            this.AxisEnable0.Text = "轴使能";
            this.AxisEnable0.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm0
            // 
            this.AxisAlarm0.AutoSize = true;
            this.AxisAlarm0.Location = new Point(13, 54);
            this.AxisAlarm0.Name = "AxisAlarm0";
            this.AxisAlarm0.Size = new Size(72, 16);
            this.AxisAlarm0.TabIndex = 1;
            this.AxisAlarm0.Tag = "0";
            this.AxisAlarm0.Text = "伺服报警";
            this.AxisAlarm0.UseVisualStyleBackColor = true;
            this.AxisAlarm0.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // ADDRESS1
            // 
            this.ADDRESS1.Location = new Point(74, 121);
            this.ADDRESS1.Name = "ADDRESS1";
            this.ADDRESS1.Size = new Size(89, 20);
            this.ADDRESS1.TabIndex = 12;
            this.ADDRESS1.Text = "ID1: 0x00";
            this.ADDRESS1.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS1.UseMnemonic = false;
            // 
            // AxisText0
            // 
            this.AxisText0.Location = new Point(7, 21);
            this.AxisText0.Name = "AxisText0";
            this.AxisText0.Size = new Size(115, 30);
            this.AxisText0.TabIndex = 0;
            this.AxisText0.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText0.UseMnemonic = false;
            // 
            // ID1
            // 
            this.ID1.AutoSize = true;
            this.ID1.Location = new Point(12, 125);
            this.ID1.Name = "ID1";
            this.ID1.Size = new Size(71, 12);
            this.ID1.TabIndex = 11;
            this.ID1.Text = "轴1站地址：";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox13);
            this.tabPage2.Controls.Add(this.groupBox12);
            this.tabPage2.Controls.Add(this.groupBox11);
            this.tabPage2.Controls.Add(this.groupBox10);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(747, 159);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "轴5-轴8";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.AlarmReset7);
            this.groupBox13.Controls.Add(this.ServoOn7);
            this.groupBox13.Controls.Add(this.AxisEnable7);
            this.groupBox13.Controls.Add(this.AxisAlarm7);
            this.groupBox13.Controls.Add(this.ADDRESS8);
            this.groupBox13.Controls.Add(this.AxisText7);
            this.groupBox13.Controls.Add(this.ID8);
            this.groupBox13.Location = new Point(555, 6);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new Size(177, 147);
            this.groupBox13.TabIndex = 30;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "轴8";
            // 
            // AlarmReset7
            // 
            this.AlarmReset7.AutoCheck = false;
            this.AlarmReset7.AutoSize = true;
            this.AlarmReset7.FlatStyle = FlatStyle.Popup;
            this.AlarmReset7.Location = new Point(14, 99);
            this.AlarmReset7.Name = "AlarmReset7";
            this.AlarmReset7.Size = new Size(70, 16);
            this.AlarmReset7.TabIndex = 1;
            this.AlarmReset7.Text = "报警清除";
            this.AlarmReset7.UseVisualStyleBackColor = true;
            // 
            // ServoOn7
            // 
            this.ServoOn7.AutoCheck = false;
            this.ServoOn7.AutoSize = true;
            this.ServoOn7.FlatStyle = FlatStyle.Popup;
            this.ServoOn7.Location = new Point(14, 85);
            this.ServoOn7.Name = "ServoOn7";
            this.ServoOn7.Size = new Size(58, 16);
            this.ServoOn7.TabIndex = 1;
            this.ServoOn7.Text = "伺服ON";
            this.ServoOn7.UseVisualStyleBackColor = true;
            // 
            // AxisEnable7
            // 
            this.AxisEnable7.AutoCheck = false;
            this.AxisEnable7.AutoSize = true;
            this.AxisEnable7.FlatStyle = FlatStyle.Popup;
            this.AxisEnable7.Location = new Point(14, 71);
            this.AxisEnable7.Name = "AxisEnable7";
            this.AxisEnable7.Size = new Size(58, 16);
            this.AxisEnable7.TabIndex = 1;
            this.AxisEnable7.Text = "轴使能";
            this.AxisEnable7.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm7
            // 
            this.AxisAlarm7.AutoSize = true;
            this.AxisAlarm7.Location = new Point(13, 54);
            this.AxisAlarm7.Name = "AxisAlarm7";
            this.AxisAlarm7.Size = new Size(72, 16);
            this.AxisAlarm7.TabIndex = 1;
            this.AxisAlarm7.Tag = "7";
            this.AxisAlarm7.Text = "伺服报警";
            this.AxisAlarm7.UseVisualStyleBackColor = true;
            this.AxisAlarm7.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // ADDRESS8
            // 
            this.ADDRESS8.Location = new Point(74, 121);
            this.ADDRESS8.Name = "ADDRESS8";
            this.ADDRESS8.Size = new Size(89, 20);
            this.ADDRESS8.TabIndex = 12;
            this.ADDRESS8.Text = "ID8: 0x00";
            this.ADDRESS8.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS8.UseMnemonic = false;
            // 
            // AxisText7
            // 
            this.AxisText7.Location = new Point(7, 21);
            this.AxisText7.Name = "AxisText7";
            this.AxisText7.Size = new Size(115, 30);
            this.AxisText7.TabIndex = 0;
            this.AxisText7.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText7.UseMnemonic = false;
            // 
            // ID8
            // 
            this.ID8.AutoSize = true;
            this.ID8.Location = new Point(12, 125);
            this.ID8.Name = "ID8";
            this.ID8.Size = new Size(71, 12);
            this.ID8.TabIndex = 11;
            this.ID8.Text = "轴8站地址：";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.AlarmReset6);
            this.groupBox12.Controls.Add(this.ServoOn6);
            this.groupBox12.Controls.Add(this.AxisEnable6);
            this.groupBox12.Controls.Add(this.AxisAlarm6);
            this.groupBox12.Controls.Add(this.ADDRESS7);
            this.groupBox12.Controls.Add(this.AxisText6);
            this.groupBox12.Controls.Add(this.ID7);
            this.groupBox12.Location = new Point(372, 6);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new Size(177, 147);
            this.groupBox12.TabIndex = 29;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "轴7";
            // 
            // AlarmReset6
            // 
            this.AlarmReset6.AutoCheck = false;
            this.AlarmReset6.AutoSize = true;
            this.AlarmReset6.FlatStyle = FlatStyle.Popup;
            this.AlarmReset6.Location = new Point(14, 99);
            this.AlarmReset6.Name = "AlarmReset6";
            this.AlarmReset6.Size = new Size(70, 16);
            this.AlarmReset6.TabIndex = 1;
            this.AlarmReset6.Text = "报警清除";
            this.AlarmReset6.UseVisualStyleBackColor = true;
            // 
            // ServoOn6
            // 
            this.ServoOn6.AutoCheck = false;
            this.ServoOn6.AutoSize = true;
            this.ServoOn6.FlatStyle = FlatStyle.Popup;
            this.ServoOn6.Location = new Point(14, 85);
            this.ServoOn6.Name = "ServoOn6";
            this.ServoOn6.Size = new Size(58, 16);
            this.ServoOn6.TabIndex = 1;
            this.ServoOn6.Text = "伺服ON";
            this.ServoOn6.UseVisualStyleBackColor = true;
            // 
            // AxisEnable6
            // 
            this.AxisEnable6.AutoCheck = false;
            this.AxisEnable6.AutoSize = true;
            this.AxisEnable6.FlatStyle = FlatStyle.Popup;
            this.AxisEnable6.Location = new Point(14, 71);
            this.AxisEnable6.Name = "AxisEnable6";
            this.AxisEnable6.Size = new Size(58, 16);
            this.AxisEnable6.TabIndex = 1;
            this.AxisEnable6.Text = "轴使能";
            this.AxisEnable6.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm6
            // 
            this.AxisAlarm6.AutoSize = true;
            this.AxisAlarm6.Location = new Point(13, 54);
            this.AxisAlarm6.Name = "AxisAlarm6";
            this.AxisAlarm6.Size = new Size(72, 16);
            this.AxisAlarm6.TabIndex = 1;
            this.AxisAlarm6.Tag = "6";
            this.AxisAlarm6.Text = "伺服报警";
            this.AxisAlarm6.UseVisualStyleBackColor = true;
            this.AxisAlarm6.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // ADDRESS7
            // 
            this.ADDRESS7.Location = new Point(74, 121);
            this.ADDRESS7.Name = "ADDRESS7";
            this.ADDRESS7.Size = new Size(89, 20);
            this.ADDRESS7.TabIndex = 12;
            this.ADDRESS7.Text = "ID7: 0x00";
            this.ADDRESS7.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS7.UseMnemonic = false;
            // 
            // AxisText6
            // 
            this.AxisText6.Location = new Point(7, 21);
            this.AxisText6.Name = "AxisText6";
            this.AxisText6.Size = new Size(115, 30);
            this.AxisText6.TabIndex = 0;
            this.AxisText6.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText6.UseMnemonic = false;
            // 
            // ID7
            // 
            this.ID7.AutoSize = true;
            this.ID7.Location = new Point(12, 125);
            this.ID7.Name = "ID7";
            this.ID7.Size = new Size(71, 12);
            this.ID7.TabIndex = 11;
            this.ID7.Text = "轴7站地址：";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.AlarmReset5);
            this.groupBox11.Controls.Add(this.ServoOn5);
            this.groupBox11.Controls.Add(this.AxisEnable5);
            this.groupBox11.Controls.Add(this.AxisAlarm5);
            this.groupBox11.Controls.Add(this.ADDRESS6);
            this.groupBox11.Controls.Add(this.AxisText5);
            this.groupBox11.Controls.Add(this.ID6);
            this.groupBox11.Location = new Point(189, 6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new Size(177, 147);
            this.groupBox11.TabIndex = 28;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "轴6";
            // 
            // AlarmReset5
            // 
            this.AlarmReset5.AutoCheck = false;
            this.AlarmReset5.AutoSize = true;
            this.AlarmReset5.FlatStyle = FlatStyle.Popup;
            this.AlarmReset5.Location = new Point(14, 99);
            this.AlarmReset5.Name = "AlarmReset5";
            this.AlarmReset5.Size = new Size(70, 16);
            this.AlarmReset5.TabIndex = 1;
            this.AlarmReset5.Text = "报警清除";
            this.AlarmReset5.UseVisualStyleBackColor = true;
            // 
            // ServoOn5
            // 
            this.ServoOn5.AutoCheck = false;
            this.ServoOn5.AutoSize = true;
            this.ServoOn5.FlatStyle = FlatStyle.Popup;
            this.ServoOn5.Location = new Point(14, 85);
            this.ServoOn5.Name = "ServoOn5";
            this.ServoOn5.Size = new Size(58, 16);
            this.ServoOn5.TabIndex = 1;
            this.ServoOn5.Text = "伺服ON";
            this.ServoOn5.UseVisualStyleBackColor = true;
            // 
            // AxisEnable5
            // 
            this.AxisEnable5.AutoCheck = false;
            this.AxisEnable5.AutoSize = true;
            this.AxisEnable5.FlatStyle = FlatStyle.Popup;
            this.AxisEnable5.Location = new Point(14, 71);
            this.AxisEnable5.Name = "AxisEnable5";
            this.AxisEnable5.Size = new Size(58, 16);
            this.AxisEnable5.TabIndex = 1;
            this.AxisEnable5.Text = "轴使能";
            this.AxisEnable5.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm5
            // 
            this.AxisAlarm5.AutoSize = true;
            this.AxisAlarm5.Location = new Point(13, 54);
            this.AxisAlarm5.Name = "AxisAlarm5";
            this.AxisAlarm5.Size = new Size(72, 16);
            this.AxisAlarm5.TabIndex = 1;
            this.AxisAlarm5.Tag = "5";
            this.AxisAlarm5.Text = "伺服报警";
            this.AxisAlarm5.UseVisualStyleBackColor = true;
            this.AxisAlarm5.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // ADDRESS6
            // 
            this.ADDRESS6.Location = new Point(74, 121);
            this.ADDRESS6.Name = "ADDRESS6";
            this.ADDRESS6.Size = new Size(89, 20);
            this.ADDRESS6.TabIndex = 12;
            this.ADDRESS6.Text = "ID6: 0x00";
            this.ADDRESS6.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS6.UseMnemonic = false;
            // 
            // AxisText5
            // 
            this.AxisText5.Location = new Point(7, 21);
            this.AxisText5.Name = "AxisText5";
            this.AxisText5.Size = new Size(115, 30);
            this.AxisText5.TabIndex = 0;
            this.AxisText5.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText5.UseMnemonic = false;
            // 
            // ID6
            // 
            this.ID6.AutoSize = true;
            this.ID6.Location = new Point(12, 125);
            this.ID6.Name = "ID6";
            this.ID6.Size = new Size(71, 12);
            this.ID6.TabIndex = 11;
            this.ID6.Text = "轴6站地址：";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.AlarmReset4);
            this.groupBox10.Controls.Add(this.ServoOn4);
            this.groupBox10.Controls.Add(this.AxisEnable4);
            this.groupBox10.Controls.Add(this.AxisAlarm4);
            this.groupBox10.Controls.Add(this.ADDRESS5);
            this.groupBox10.Controls.Add(this.AxisText4);
            this.groupBox10.Controls.Add(this.ID5);
            this.groupBox10.Location = new Point(6, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new Size(177, 147);
            this.groupBox10.TabIndex = 27;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "轴5";
            // 
            // AlarmReset4
            // 
            this.AlarmReset4.AutoCheck = false;
            this.AlarmReset4.AutoSize = true;
            this.AlarmReset4.FlatStyle = FlatStyle.Popup;
            this.AlarmReset4.Location = new Point(14, 99);
            this.AlarmReset4.Name = "AlarmReset4";
            this.AlarmReset4.Size = new Size(70, 16);
            this.AlarmReset4.TabIndex = 1;
            this.AlarmReset4.Text = "报警清除";
            this.AlarmReset4.UseVisualStyleBackColor = true;
            // 
            // ServoOn4
            // 
            this.ServoOn4.AutoCheck = false;
            this.ServoOn4.AutoSize = true;
            this.ServoOn4.FlatStyle = FlatStyle.Popup;
            this.ServoOn4.Location = new Point(14, 85);
            this.ServoOn4.Name = "ServoOn4";
            this.ServoOn4.Size = new Size(58, 16);
            this.ServoOn4.TabIndex = 1;
            this.ServoOn4.Text = "伺服ON";
            this.ServoOn4.UseVisualStyleBackColor = true;
            // 
            // AxisEnable4
            // 
            this.AxisEnable4.AutoCheck = false;
            this.AxisEnable4.AutoSize = true;
            this.AxisEnable4.FlatStyle = FlatStyle.Popup;
            this.AxisEnable4.Location = new Point(14, 71);
            this.AxisEnable4.Name = "AxisEnable4";
            this.AxisEnable4.Size = new Size(58, 16);
            this.AxisEnable4.TabIndex = 1;
            this.AxisEnable4.Text = "轴使能";
            this.AxisEnable4.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm4
            // 
            this.AxisAlarm4.AutoSize = true;
            this.AxisAlarm4.Location = new Point(13, 54);
            this.AxisAlarm4.Name = "AxisAlarm4";
            this.AxisAlarm4.Size = new Size(72, 16);
            this.AxisAlarm4.TabIndex = 1;
            this.AxisAlarm4.Tag = "4";
            this.AxisAlarm4.Text = "伺服报警";
            this.AxisAlarm4.UseVisualStyleBackColor = true;
            this.AxisAlarm4.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // ADDRESS5
            // 
            this.ADDRESS5.Location = new Point(74, 121);
            this.ADDRESS5.Name = "ADDRESS5";
            this.ADDRESS5.Size = new Size(89, 20);
            this.ADDRESS5.TabIndex = 12;
            this.ADDRESS5.Text = "ID5: 0x00";
            this.ADDRESS5.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS5.UseMnemonic = false;
            // 
            // AxisText4
            // 
            this.AxisText4.Location = new Point(7, 21);
            this.AxisText4.Name = "AxisText4";
            this.AxisText4.Size = new Size(115, 30);
            this.AxisText4.TabIndex = 0;
            this.AxisText4.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText4.UseMnemonic = false;
            // 
            // ID5
            // 
            this.ID5.AutoSize = true;
            this.ID5.Location = new Point(12, 125);
            this.ID5.Name = "ID5";
            this.ID5.Size = new Size(71, 12);
            this.ID5.TabIndex = 11;
            this.ID5.Text = "轴5站地址：";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox21);
            this.tabPage3.Controls.Add(this.groupBox20);
            this.tabPage3.Controls.Add(this.groupBox19);
            this.tabPage3.Controls.Add(this.groupBox18);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(747, 159);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "轴9-轴12";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.AlarmReset11);
            this.groupBox21.Controls.Add(this.ServoOn11);
            this.groupBox21.Controls.Add(this.AxisEnable11);
            this.groupBox21.Controls.Add(this.AxisAlarm11);
            this.groupBox21.Controls.Add(this.ADDRESS12);
            this.groupBox21.Controls.Add(this.AxisText11);
            this.groupBox21.Controls.Add(this.ID12);
            this.groupBox21.Location = new Point(556, 6);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new Size(177, 147);
            this.groupBox21.TabIndex = 38;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "轴12";
            // 
            // AlarmReset11
            // 
            this.AlarmReset11.AutoCheck = false;
            this.AlarmReset11.AutoSize = true;
            this.AlarmReset11.FlatStyle = FlatStyle.Popup;
            this.AlarmReset11.Location = new Point(14, 99);
            this.AlarmReset11.Name = "AlarmReset11";
            this.AlarmReset11.Size = new Size(70, 16);
            this.AlarmReset11.TabIndex = 1;
            this.AlarmReset11.Text = "报警清除";
            this.AlarmReset11.UseVisualStyleBackColor = true;
            // 
            // ServoOn11
            // 
            this.ServoOn11.AutoCheck = false;
            this.ServoOn11.AutoSize = true;
            this.ServoOn11.FlatStyle = FlatStyle.Popup;
            this.ServoOn11.Location = new Point(14, 85);
            this.ServoOn11.Name = "ServoOn11";
            this.ServoOn11.Size = new Size(58, 16);
            this.ServoOn11.TabIndex = 1;
            this.ServoOn11.Text = "伺服ON";
            this.ServoOn11.UseVisualStyleBackColor = true;
            // 
            // AxisEnable11
            // 
            this.AxisEnable11.AutoCheck = false;
            this.AxisEnable11.AutoSize = true;
            this.AxisEnable11.FlatStyle = FlatStyle.Popup;
            this.AxisEnable11.Location = new Point(14, 71);
            this.AxisEnable11.Name = "AxisEnable11";
            this.AxisEnable11.Size = new Size(58, 16);
            this.AxisEnable11.TabIndex = 1;
            this.AxisEnable11.Text = "轴使能";
            this.AxisEnable11.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm11
            // 
            this.AxisAlarm11.AutoSize = true;
            this.AxisAlarm11.Location = new Point(13, 54);
            this.AxisAlarm11.Name = "AxisAlarm11";
            this.AxisAlarm11.Size = new Size(72, 16);
            this.AxisAlarm11.TabIndex = 1;
            this.AxisAlarm11.Tag = "11";
            this.AxisAlarm11.Text = "伺服报警";
            this.AxisAlarm11.UseVisualStyleBackColor = true;
            this.AxisAlarm11.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // ADDRESS12
            // 
            this.ADDRESS12.Location = new Point(82, 121);
            this.ADDRESS12.Name = "ADDRESS12";
            this.ADDRESS12.Size = new Size(89, 20);
            this.ADDRESS12.TabIndex = 12;
            this.ADDRESS12.Text = "ID12: 0x00";
            this.ADDRESS12.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS12.UseMnemonic = false;
            // 
            // AxisText11
            // 
            this.AxisText11.Location = new Point(7, 21);
            this.AxisText11.Name = "AxisText11";
            this.AxisText11.Size = new Size(115, 30);
            this.AxisText11.TabIndex = 0;
            this.AxisText11.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText11.UseMnemonic = false;
            // 
            // ID12
            // 
            this.ID12.AutoSize = true;
            this.ID12.Location = new Point(12, 125);
            this.ID12.Name = "ID12";
            this.ID12.Size = new Size(77, 12);
            this.ID12.TabIndex = 11;
            this.ID12.Text = "轴12站地址：";
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.AlarmReset10);
            this.groupBox20.Controls.Add(this.ServoOn10);
            this.groupBox20.Controls.Add(this.AxisEnable10);
            this.groupBox20.Controls.Add(this.AxisAlarm10);
            this.groupBox20.Controls.Add(this.ADDRESS11);
            this.groupBox20.Controls.Add(this.AxisText10);
            this.groupBox20.Controls.Add(this.ID11);
            this.groupBox20.Location = new Point(372, 6);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new Size(177, 147);
            this.groupBox20.TabIndex = 37;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "轴11";
            // 
            // AlarmReset10
            // 
            this.AlarmReset10.AutoCheck = false;
            this.AlarmReset10.AutoSize = true;
            this.AlarmReset10.FlatStyle = FlatStyle.Popup;
            this.AlarmReset10.Location = new Point(14, 99);
            this.AlarmReset10.Name = "AlarmReset10";
            this.AlarmReset10.Size = new Size(70, 16);
            this.AlarmReset10.TabIndex = 1;
            this.AlarmReset10.Text = "报警清除";
            this.AlarmReset10.UseVisualStyleBackColor = true;
            // 
            // ServoOn10
            // 
            this.ServoOn10.AutoCheck = false;
            this.ServoOn10.AutoSize = true;
            this.ServoOn10.FlatStyle = FlatStyle.Popup;
            this.ServoOn10.Location = new Point(14, 85);
            this.ServoOn10.Name = "ServoOn10";
            this.ServoOn10.Size = new Size(58, 16);
            this.ServoOn10.TabIndex = 1;
            this.ServoOn10.Text = "伺服ON";
            this.ServoOn10.UseVisualStyleBackColor = true;
            // 
            // AxisEnable10
            // 
            this.AxisEnable10.AutoCheck = false;
            this.AxisEnable10.AutoSize = true;
            this.AxisEnable10.FlatStyle = FlatStyle.Popup;
            this.AxisEnable10.Location = new Point(14, 71);
            this.AxisEnable10.Name = "AxisEnable10";
            this.AxisEnable10.Size = new Size(58, 16);
            this.AxisEnable10.TabIndex = 1;
            this.AxisEnable10.Text = "轴使能";
            this.AxisEnable10.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm10
            // 
            this.AxisAlarm10.AutoSize = true;
            this.AxisAlarm10.Location = new Point(13, 54);
            this.AxisAlarm10.Name = "AxisAlarm10";
            this.AxisAlarm10.Size = new Size(72, 16);
            this.AxisAlarm10.TabIndex = 1;
            this.AxisAlarm10.Tag = "10";
            this.AxisAlarm10.Text = "伺服报警";
            this.AxisAlarm10.UseVisualStyleBackColor = true;
            this.AxisAlarm10.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // ADDRESS11
            // 
            this.ADDRESS11.Location = new Point(82, 121);
            this.ADDRESS11.Name = "ADDRESS11";
            this.ADDRESS11.Size = new Size(89, 20);
            this.ADDRESS11.TabIndex = 12;
            this.ADDRESS11.Text = "ID11: 0x00";
            this.ADDRESS11.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS11.UseMnemonic = false;
            // 
            // AxisText10
            // 
            this.AxisText10.Location = new Point(7, 21);
            this.AxisText10.Name = "AxisText10";
            this.AxisText10.Size = new Size(115, 30);
            this.AxisText10.TabIndex = 0;
            this.AxisText10.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText10.UseMnemonic = false;
            // 
            // ID11
            // 
            this.ID11.AutoSize = true;
            this.ID11.Location = new Point(12, 125);
            this.ID11.Name = "ID11";
            this.ID11.Size = new Size(77, 12);
            this.ID11.TabIndex = 11;
            this.ID11.Text = "轴11站地址：";
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.AlarmReset9);
            this.groupBox19.Controls.Add(this.ServoOn9);
            this.groupBox19.Controls.Add(this.AxisEnable9);
            this.groupBox19.Controls.Add(this.AxisAlarm9);
            this.groupBox19.Controls.Add(this.ADDRESS10);
            this.groupBox19.Controls.Add(this.AxisText9);
            this.groupBox19.Controls.Add(this.ID10);
            this.groupBox19.Location = new Point(189, 6);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new Size(177, 147);
            this.groupBox19.TabIndex = 36;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "轴10";
            // 
            // AlarmReset9
            // 
            this.AlarmReset9.AutoCheck = false;
            this.AlarmReset9.AutoSize = true;
            this.AlarmReset9.FlatStyle = FlatStyle.Popup;
            this.AlarmReset9.Location = new Point(14, 99);
            this.AlarmReset9.Name = "AlarmReset9";
            this.AlarmReset9.Size = new Size(70, 16);
            this.AlarmReset9.TabIndex = 1;
            this.AlarmReset9.Text = "报警清除";
            this.AlarmReset9.UseVisualStyleBackColor = true;
            // 
            // ServoOn9
            // 
            this.ServoOn9.AutoCheck = false;
            this.ServoOn9.AutoSize = true;
            this.ServoOn9.FlatStyle = FlatStyle.Popup;
            this.ServoOn9.Location = new Point(14, 85);
            this.ServoOn9.Name = "ServoOn9";
            this.ServoOn9.Size = new Size(58, 16);
            this.ServoOn9.TabIndex = 1;
            this.ServoOn9.Text = "伺服ON";
            this.ServoOn9.UseVisualStyleBackColor = true;
            // 
            // AxisEnable9
            // 
            this.AxisEnable9.AutoCheck = false;
            this.AxisEnable9.AutoSize = true;
            this.AxisEnable9.FlatStyle = FlatStyle.Popup;
            this.AxisEnable9.Location = new Point(14, 71);
            this.AxisEnable9.Name = "AxisEnable9";
            this.AxisEnable9.Size = new Size(58, 16);
            this.AxisEnable9.TabIndex = 1;
            this.AxisEnable9.Text = "轴使能";
            this.AxisEnable9.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm9
            // 
            this.AxisAlarm9.AutoSize = true;
            this.AxisAlarm9.Location = new Point(13, 54);
            this.AxisAlarm9.Name = "AxisAlarm9";
            this.AxisAlarm9.Size = new Size(72, 16);
            this.AxisAlarm9.TabIndex = 1;
            this.AxisAlarm9.Tag = "9";
            this.AxisAlarm9.Text = "伺服报警";
            this.AxisAlarm9.UseVisualStyleBackColor = true;
            this.AxisAlarm9.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // ADDRESS10
            // 
            this.ADDRESS10.Location = new Point(82, 121);
            this.ADDRESS10.Name = "ADDRESS10";
            this.ADDRESS10.Size = new Size(89, 20);
            this.ADDRESS10.TabIndex = 12;
            this.ADDRESS10.Text = "ID10: 0x00";
            this.ADDRESS10.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS10.UseMnemonic = false;
            // 
            // AxisText9
            // 
            this.AxisText9.Location = new Point(7, 21);
            this.AxisText9.Name = "AxisText9";
            this.AxisText9.Size = new Size(115, 30);
            this.AxisText9.TabIndex = 0;
            this.AxisText9.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText9.UseMnemonic = false;
            // 
            // ID10
            // 
            this.ID10.AutoSize = true;
            this.ID10.Location = new Point(12, 125);
            this.ID10.Name = "ID10";
            this.ID10.Size = new Size(77, 12);
            this.ID10.TabIndex = 11;
            this.ID10.Text = "轴10站地址：";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.AlarmReset8);
            this.groupBox18.Controls.Add(this.ServoOn8);
            this.groupBox18.Controls.Add(this.AxisEnable8);
            this.groupBox18.Controls.Add(this.AxisAlarm8);
            this.groupBox18.Controls.Add(this.ADDRESS9);
            this.groupBox18.Controls.Add(this.AxisText8);
            this.groupBox18.Controls.Add(this.ID9);
            this.groupBox18.Location = new Point(6, 6);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new Size(177, 147);
            this.groupBox18.TabIndex = 27;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "轴9";
            // 
            // AlarmReset8
            // 
            this.AlarmReset8.AutoCheck = false;
            this.AlarmReset8.AutoSize = true;
            this.AlarmReset8.FlatStyle = FlatStyle.Popup;
            this.AlarmReset8.Location = new Point(14, 99);
            this.AlarmReset8.Name = "AlarmReset8";
            this.AlarmReset8.Size = new Size(70, 16);
            this.AlarmReset8.TabIndex = 1;
            this.AlarmReset8.Text = "报警清除";
            this.AlarmReset8.UseVisualStyleBackColor = true;
            // 
            // ServoOn8
            // 
            this.ServoOn8.AutoCheck = false;
            this.ServoOn8.AutoSize = true;
            this.ServoOn8.FlatStyle = FlatStyle.Popup;
            this.ServoOn8.Location = new Point(14, 85);
            this.ServoOn8.Name = "ServoOn8";
            this.ServoOn8.Size = new Size(58, 16);
            this.ServoOn8.TabIndex = 1;
            this.ServoOn8.Text = "伺服ON";
            this.ServoOn8.UseVisualStyleBackColor = true;
            // 
            // AxisEnable8
            // 
            this.AxisEnable8.AutoCheck = false;
            this.AxisEnable8.AutoSize = true;
            this.AxisEnable8.FlatStyle = FlatStyle.Popup;
            this.AxisEnable8.Location = new Point(14, 71);
            this.AxisEnable8.Name = "AxisEnable8";
            this.AxisEnable8.Size = new Size(58, 16);
            this.AxisEnable8.TabIndex = 1;
            this.AxisEnable8.Text = "轴使能";
            this.AxisEnable8.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm8
            // 
            this.AxisAlarm8.AutoSize = true;
            this.AxisAlarm8.Location = new Point(13, 54);
            this.AxisAlarm8.Name = "AxisAlarm8";
            this.AxisAlarm8.Size = new Size(72, 16);
            this.AxisAlarm8.TabIndex = 1;
            this.AxisAlarm8.Tag = "8";
            this.AxisAlarm8.Text = "伺服报警";
            this.AxisAlarm8.UseVisualStyleBackColor = true;
            this.AxisAlarm8.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // ADDRESS9
            // 
            this.ADDRESS9.Location = new Point(74, 121);
            this.ADDRESS9.Name = "ADDRESS9";
            this.ADDRESS9.Size = new Size(89, 20);
            this.ADDRESS9.TabIndex = 12;
            this.ADDRESS9.Text = "ID9: 0x00";
            this.ADDRESS9.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS9.UseMnemonic = false;
            // 
            // AxisText8
            // 
            this.AxisText8.Location = new Point(7, 21);
            this.AxisText8.Name = "AxisText8";
            this.AxisText8.Size = new Size(115, 30);
            this.AxisText8.TabIndex = 0;
            this.AxisText8.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText8.UseMnemonic = false;
            // 
            // ID9
            // 
            this.ID9.AutoSize = true;
            this.ID9.Location = new Point(12, 125);
            this.ID9.Name = "ID9";
            this.ID9.Size = new Size(71, 12);
            this.ID9.TabIndex = 11;
            this.ID9.Text = "轴9站地址：";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox4);
            this.tabPage4.Controls.Add(this.groupBox3);
            this.tabPage4.Controls.Add(this.groupBox2);
            this.tabPage4.Controls.Add(this.groupBox1);
            this.tabPage4.Location = new Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(747, 159);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "轴13-轴16";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.AlarmReset15);
            this.groupBox4.Controls.Add(this.ServoOn15);
            this.groupBox4.Controls.Add(this.AxisEnable15);
            this.groupBox4.Controls.Add(this.AxisAlarm15);
            this.groupBox4.Controls.Add(this.ADDRESS16);
            this.groupBox4.Controls.Add(this.AxisText15);
            this.groupBox4.Controls.Add(this.ID16);
            this.groupBox4.Location = new Point(555, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(177, 147);
            this.groupBox4.TabIndex = 42;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "轴16";
            // 
            // AlarmReset15
            // 
            this.AlarmReset15.AutoCheck = false;
            this.AlarmReset15.AutoSize = true;
            this.AlarmReset15.FlatStyle = FlatStyle.Popup;
            this.AlarmReset15.Location = new Point(14, 99);
            this.AlarmReset15.Name = "AlarmReset15";
            this.AlarmReset15.Size = new Size(70, 16);
            this.AlarmReset15.TabIndex = 1;
            this.AlarmReset15.Text = "报警清除";
            this.AlarmReset15.UseVisualStyleBackColor = true;
            // 
            // ServoOn15
            // 
            this.ServoOn15.AutoCheck = false;
            this.ServoOn15.AutoSize = true;
            this.ServoOn15.FlatStyle = FlatStyle.Popup;
            this.ServoOn15.Location = new Point(14, 85);
            this.ServoOn15.Name = "ServoOn15";
            this.ServoOn15.Size = new Size(58, 16);
            this.ServoOn15.TabIndex = 1;
            this.ServoOn15.Text = "伺服ON";
            this.ServoOn15.UseVisualStyleBackColor = true;
            // 
            // AxisEnable15
            // 
            this.AxisEnable15.AutoCheck = false;
            this.AxisEnable15.AutoSize = true;
            this.AxisEnable15.FlatStyle = FlatStyle.Popup;
            this.AxisEnable15.Location = new Point(14, 71);
            this.AxisEnable15.Name = "AxisEnable15";
            this.AxisEnable15.Size = new Size(58, 16);
            this.AxisEnable15.TabIndex = 1;
            this.AxisEnable15.Text = "轴使能";
            this.AxisEnable15.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm15
            // 
            this.AxisAlarm15.AutoSize = true;
            this.AxisAlarm15.Location = new Point(13, 54);
            this.AxisAlarm15.Name = "AxisAlarm15";
            this.AxisAlarm15.Size = new Size(72, 16);
            this.AxisAlarm15.TabIndex = 1;
            this.AxisAlarm15.Tag = "15";
            this.AxisAlarm15.Text = "伺服报警";
            this.AxisAlarm15.UseVisualStyleBackColor = true;
            this.AxisAlarm15.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // ADDRESS16
            // 
            this.ADDRESS16.Location = new Point(82, 121);
            this.ADDRESS16.Name = "ADDRESS16";
            this.ADDRESS16.Size = new Size(89, 20);
            this.ADDRESS16.TabIndex = 12;
            this.ADDRESS16.Text = "ID16: 0x00";
            this.ADDRESS16.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS16.UseMnemonic = false;
            // 
            // AxisText15
            // 
            this.AxisText15.Location = new Point(7, 21);
            this.AxisText15.Name = "AxisText15";
            this.AxisText15.Size = new Size(115, 30);
            this.AxisText15.TabIndex = 0;
            this.AxisText15.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText15.UseMnemonic = false;
            // 
            // ID16
            // 
            this.ID16.AutoSize = true;
            this.ID16.Location = new Point(12, 125);
            this.ID16.Name = "ID16";
            this.ID16.Size = new Size(77, 12);
            this.ID16.TabIndex = 11;
            this.ID16.Text = "轴16站地址：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.AlarmReset14);
            this.groupBox3.Controls.Add(this.ServoOn14);
            this.groupBox3.Controls.Add(this.AxisEnable14);
            this.groupBox3.Controls.Add(this.AxisAlarm14);
            this.groupBox3.Controls.Add(this.ADDRESS15);
            this.groupBox3.Controls.Add(this.AxisText14);
            this.groupBox3.Controls.Add(this.ID15);
            this.groupBox3.Location = new Point(372, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(177, 147);
            this.groupBox3.TabIndex = 41;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "轴15";
            // 
            // AlarmReset14
            // 
            this.AlarmReset14.AutoCheck = false;
            this.AlarmReset14.AutoSize = true;
            this.AlarmReset14.FlatStyle = FlatStyle.Popup;
            this.AlarmReset14.Location = new Point(14, 99);
            this.AlarmReset14.Name = "AlarmReset14";
            this.AlarmReset14.Size = new Size(70, 16);
            this.AlarmReset14.TabIndex = 1;
            this.AlarmReset14.Text = "报警清除";
            this.AlarmReset14.UseVisualStyleBackColor = true;
            // 
            // ServoOn14
            // 
            this.ServoOn14.AutoCheck = false;
            this.ServoOn14.AutoSize = true;
            this.ServoOn14.FlatStyle = FlatStyle.Popup;
            this.ServoOn14.Location = new Point(14, 85);
            this.ServoOn14.Name = "ServoOn14";
            this.ServoOn14.Size = new Size(58, 16);
            this.ServoOn14.TabIndex = 1;
            this.ServoOn14.Text = "伺服ON";
            this.ServoOn14.UseVisualStyleBackColor = true;
            // 
            // AxisEnable14
            // 
            this.AxisEnable14.AutoCheck = false;
            this.AxisEnable14.AutoSize = true;
            this.AxisEnable14.FlatStyle = FlatStyle.Popup;
            this.AxisEnable14.Location = new Point(14, 71);
            this.AxisEnable14.Name = "AxisEnable14";
            this.AxisEnable14.Size = new Size(58, 16);
            this.AxisEnable14.TabIndex = 1;
            this.AxisEnable14.Text = "轴使能";
            this.AxisEnable14.UseVisualStyleBackColor = true;
            // 
            // AxisAlarm14
            // 
            this.AxisAlarm14.AutoSize = true;
            this.AxisAlarm14.Location = new Point(13, 54);
            this.AxisAlarm14.Name = "AxisAlarm14";
            this.AxisAlarm14.Size = new Size(72, 16);
            this.AxisAlarm14.TabIndex = 1;
            this.AxisAlarm14.Tag = "14";
            this.AxisAlarm14.Text = "伺服报警";
            this.AxisAlarm14.UseVisualStyleBackColor = true;
            this.AxisAlarm14.CheckedChanged += AxisAlarm_CheckedChanged;
            // 
            // ADDRESS15
            // 
            this.ADDRESS15.Location = new Point(82, 121);
            this.ADDRESS15.Name = "ADDRESS15";
            this.ADDRESS15.Size = new Size(89, 20);
            this.ADDRESS15.TabIndex = 12;
            this.ADDRESS15.Text = "ID15: 0x00";
            this.ADDRESS15.TextAlign = ContentAlignment.MiddleLeft;
            this.ADDRESS15.UseMnemonic = false;
            // 
            // AxisText14
            // 
            this.AxisText14.Location = new Point(7, 21);
            this.AxisText14.Name = "AxisText14";
            this.AxisText14.Size = new Size(115, 30);
            this.AxisText14.TabIndex = 0;
            this.AxisText14.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText14.UseMnemonic = false;
            // 
            // ID15
            // 
            this.ID15.AutoSize = true;
            this.ID15.Location = new Point(12, 125);
            this.ID15.Name = "ID15";
            this.ID15.Size = new Size(77, 12);
            this.ID15.TabIndex = 11;
            this.ID15.Text = "轴15站地址：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.AlarmReset13);
            this.groupBox2.Controls.Add(this.ServoOn13);
            this.groupBox2.Controls.Add(this.AxisEnable13);
            this.groupBox2.Controls.Add(this.AxisAlarm13);
            this.groupBox2.Controls.Add(this.ADDRESS14);
            this.groupBox2.Controls.Add(this.AxisText13);
            this.groupBox2.Controls.Add(this.ID14);
            this.groupBox2.Location = new Point(189, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(177, 147);
            this.groupBox2.TabIndex = 40;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "轴14";
            // 
            // AlarmReset13
            // 
            this.AlarmReset13.AutoCheck = false;
            this.AlarmReset13.AutoSize = true;
            this.AlarmReset13.FlatStyle = FlatStyle.Popup;
            this.AlarmReset13.Location = new Point(14, 99);
            this.AlarmReset13.Name = "AlarmReset13";
            this.AlarmReset13.Size = new Size(70, 16);
            this.AlarmReset13.TabIndex = 1;
            this.AlarmReset13.Text = "报警清除";
            this.AlarmReset13.UseVisualStyleBackColor = true;
            // 
            // ServoOn13
            // 
            this.ServoOn13.AutoCheck = false;
            this.ServoOn13.AutoSize = true;
            this.ServoOn13.FlatStyle = FlatStyle.Popup;
            this.ServoOn13.Location = new Point(14, 85);
            this.ServoOn13.Name = "ServoOn13";
            this.ServoOn13.Size = new Size(58, 16);
            this.ServoOn13.TabIndex = 1;
            this.ServoOn13.Text = "伺服ON";
            this.ServoOn13.UseVisualStyleBackColor = true;
            // 
            // AxisEnable13
            // 
            this.AxisEnable13.AutoCheck = false;
            this.AxisEnable13.AutoSize = true;
            this.AxisEnable13.FlatStyle = FlatStyle.Popup;
        }
        #endregion
    }
}
