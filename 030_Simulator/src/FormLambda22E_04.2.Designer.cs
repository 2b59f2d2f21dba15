namespace Simulator
{
    public partial class FormLambda22E_04 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.AxisEnable13.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable13.Name = "AxisEnable13";
            this.AxisEnable13.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable13.TabIndex = 1;
            this.AxisEnable13.Text = "轴使能";
            this.AxisEnable13.UseVisualStyleBackColor = true;
            this.AxisAlarm13.AutoSize = true;
            this.AxisAlarm13.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm13.Name = "AxisAlarm13";
            this.AxisAlarm13.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm13.TabIndex = 1;
            this.AxisAlarm13.Tag = "13";
            this.AxisAlarm13.Text = "伺服报警";
            this.AxisAlarm13.UseVisualStyleBackColor = true;
            this.AxisAlarm13.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS14
            // 
            this.ADDRESS14.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS14.Name = "ADDRESS14";
            this.ADDRESS14.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS14.TabIndex = 12;
            this.ADDRESS14.Text = "ID14: 0x00";
            this.ADDRESS14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS14.UseMnemonic = false;
            // 
            // AxisText13
            // 
            this.AxisText13.Location = new System.Drawing.Point(7, 21);
            this.AxisText13.Name = "AxisText13";
            this.AxisText13.Size = new System.Drawing.Size(115, 30);
            this.AxisText13.TabIndex = 0;
            this.AxisText13.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText13.UseMnemonic = false;
            // 
            // ID14
            // 
            this.ID14.AutoSize = true;
            this.ID14.Location = new System.Drawing.Point(12, 125);
            this.ID14.Name = "ID14";
            this.ID14.Size = new System.Drawing.Size(77, 12);
            this.ID14.TabIndex = 11;
            this.ID14.Text = "轴14站地址：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.AlarmReset12);
            this.groupBox1.Controls.Add(this.ServoOn12);
            this.groupBox1.Controls.Add(this.AxisEnable12);
            this.groupBox1.Controls.Add(this.AxisAlarm12);
            this.groupBox1.Controls.Add(this.ADDRESS13);
            this.groupBox1.Controls.Add(this.AxisText12);
            this.groupBox1.Controls.Add(this.ID13);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(177, 147);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "轴13";
            this.AlarmReset12.AutoCheck = false;
            this.AlarmReset12.AutoSize = true;
            this.AlarmReset12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset12.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset12.Name = "AlarmReset12";
            this.AlarmReset12.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset12.TabIndex = 1;
            this.AlarmReset12.Text = "报警清除";
            this.AlarmReset12.UseVisualStyleBackColor = true;
            this.ServoOn12.AutoCheck = false;
            this.ServoOn12.AutoSize = true;
            this.ServoOn12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn12.Location = new System.Drawing.Point(14, 85);
            this.ServoOn12.Name = "ServoOn12";
            this.ServoOn12.Size = new System.Drawing.Size(58, 16);
            this.ServoOn12.TabIndex = 1;
            this.ServoOn12.Text = "伺服ON";
            this.ServoOn12.UseVisualStyleBackColor = true;
            this.AxisEnable12.AutoCheck = false;
            this.AxisEnable12.AutoSize = true;
            this.AxisEnable12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable12.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable12.Name = "AxisEnable12";
            this.AxisEnable12.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable12.TabIndex = 1;
            this.AxisEnable12.Text = "轴使能";
            this.AxisEnable12.UseVisualStyleBackColor = true;
            this.AxisAlarm12.AutoSize = true;
            this.AxisAlarm12.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm12.Name = "AxisAlarm12";
            this.AxisAlarm12.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm12.TabIndex = 1;
            this.AxisAlarm12.Tag = "12";
            this.AxisAlarm12.Text = "伺服报警";
            this.AxisAlarm12.UseVisualStyleBackColor = true;
            this.AxisAlarm12.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS13
            // 
            this.ADDRESS13.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS13.Name = "ADDRESS13";
            this.ADDRESS13.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS13.TabIndex = 12;
            this.ADDRESS13.Text = "ID13: 0x00";
            this.ADDRESS13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS13.UseMnemonic = false;
            // 
            // AxisText12
            // 
            this.AxisText12.Location = new System.Drawing.Point(7, 21);
            this.AxisText12.Name = "AxisText12";
            this.AxisText12.Size = new System.Drawing.Size(115, 30);
            this.AxisText12.TabIndex = 0;
            this.AxisText12.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText12.UseMnemonic = false;
            // 
            // ID13
            // 
            this.ID13.AutoSize = true;
            this.ID13.Location = new System.Drawing.Point(12, 125);
            this.ID13.Name = "ID13";
            this.ID13.Size = new System.Drawing.Size(77, 12);
            this.ID13.TabIndex = 11;
            this.ID13.Text = "轴13站地址：";
            this.tabPage5.Controls.Add(this.groupBox15);
            this.tabPage5.Controls.Add(this.groupBox22);
            this.tabPage5.Controls.Add(this.groupBox17);
            this.tabPage5.Controls.Add(this.groupBox16);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(747, 159);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "轴17-轴20";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.groupBox15.Controls.Add(this.AlarmReset16);
            this.groupBox15.Controls.Add(this.ServoOn16);
            this.groupBox15.Controls.Add(this.AxisEnable16);
            this.groupBox15.Controls.Add(this.AxisAlarm16);
            this.groupBox15.Controls.Add(this.ADDRESS17);
            this.groupBox15.Controls.Add(this.AxisText16);
            this.groupBox15.Controls.Add(this.ID17);
            this.groupBox15.Location = new System.Drawing.Point(4, 6);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(177, 147);
            this.groupBox15.TabIndex = 41;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "轴17";
            this.AlarmReset16.AutoCheck = false;
            this.AlarmReset16.AutoSize = true;
            this.AlarmReset16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset16.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset16.Name = "AlarmReset16";
            this.AlarmReset16.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset16.TabIndex = 1;
            this.AlarmReset16.Text = "报警清除";
            this.AlarmReset16.UseVisualStyleBackColor = true;
            this.ServoOn16.AutoCheck = false;
            this.ServoOn16.AutoSize = true;
            this.ServoOn16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn16.Location = new System.Drawing.Point(14, 85);
            this.ServoOn16.Name = "ServoOn16";
            this.ServoOn16.Size = new System.Drawing.Size(58, 16);
            this.ServoOn16.TabIndex = 1;
            this.ServoOn16.Text = "伺服ON";
            this.ServoOn16.UseVisualStyleBackColor = true;
            this.AxisEnable16.AutoCheck = false;
            this.AxisEnable16.AutoSize = true;
            this.AxisEnable16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable16.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable16.Name = "AxisEnable16";
            this.AxisEnable16.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable16.TabIndex = 1;
            this.AxisEnable16.Text = "轴使能";
            this.AxisEnable16.UseVisualStyleBackColor = true;
            this.AxisAlarm16.AutoSize = true;
            this.AxisAlarm16.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm16.Name = "AxisAlarm16";
            this.AxisAlarm16.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm16.TabIndex = 1;
            this.AxisAlarm16.Tag = "16";
            this.AxisAlarm16.Text = "伺服报警";
            this.AxisAlarm16.UseVisualStyleBackColor = true;
            this.AxisAlarm16.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS17
            // 
            this.ADDRESS17.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS17.Name = "ADDRESS17";
            this.ADDRESS17.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS17.TabIndex = 12;
            this.ADDRESS17.Text = "ID17: 0x00";
            this.ADDRESS17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS17.UseMnemonic = false;
            // 
            // AxisText16
            // 
            this.AxisText16.Location = new System.Drawing.Point(7, 21);
            this.AxisText16.Name = "AxisText16";
            this.AxisText16.Size = new System.Drawing.Size(115, 30);
            this.AxisText16.TabIndex = 0;
            this.AxisText16.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText16.UseMnemonic = false;
            // 
            // ID17
            // 
            this.ID17.AutoSize = true;
            this.ID17.Location = new System.Drawing.Point(12, 125);
            this.ID17.Name = "ID17";
            this.ID17.Size = new System.Drawing.Size(77, 12);
            this.ID17.TabIndex = 11;
            this.ID17.Text = "轴17站地址：";
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.AlarmReset19);
            this.groupBox22.Controls.Add(this.ServoOn19);
            this.groupBox22.Controls.Add(this.AxisEnable19);
            this.groupBox22.Controls.Add(this.AxisAlarm19);
            this.groupBox22.Controls.Add(this.ADDRESS20);
            this.groupBox22.Controls.Add(this.AxisText19);
            this.groupBox22.Controls.Add(this.ID20);
            this.groupBox22.Location = new System.Drawing.Point(555, 6);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(177, 147);
            this.groupBox22.TabIndex = 41;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "轴20";
            this.AlarmReset19.AutoCheck = false;
            this.AlarmReset19.AutoSize = true;
            this.AlarmReset19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset19.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset19.Name = "AlarmReset19";
            this.AlarmReset19.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset19.TabIndex = 1;
            this.AlarmReset19.Text = "报警清除";
            this.AlarmReset19.UseVisualStyleBackColor = true;
            this.ServoOn19.AutoCheck = false;
            this.ServoOn19.AutoSize = true;
            this.ServoOn19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn19.Location = new System.Drawing.Point(14, 85);
            this.ServoOn19.Name = "ServoOn19";
            this.ServoOn19.Size = new System.Drawing.Size(58, 16);
            this.ServoOn19.TabIndex = 1;
            this.ServoOn19.Text = "伺服ON";
            this.ServoOn19.UseVisualStyleBackColor = true;
            this.AxisEnable19.AutoCheck = false;
            this.AxisEnable19.AutoSize = true;
            this.AxisEnable19.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable19.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable19.Name = "AxisEnable19";
            this.AxisEnable19.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable19.TabIndex = 1;
            this.AxisEnable19.Text = "轴使能";
            this.AxisEnable19.UseVisualStyleBackColor = true;
            this.AxisAlarm19.AutoSize = true;
            this.AxisAlarm19.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm19.Name = "AxisAlarm19";
            this.AxisAlarm19.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm19.TabIndex = 1;
            this.AxisAlarm19.Tag = "19";
            this.AxisAlarm19.Text = "伺服报警";
            this.AxisAlarm19.UseVisualStyleBackColor = true;
            this.AxisAlarm19.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS20
            // 
            this.ADDRESS20.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS20.Name = "ADDRESS20";
            this.ADDRESS20.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS20.TabIndex = 12;
            this.ADDRESS20.Text = "ID20: 0x00";
            this.ADDRESS20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS20.UseMnemonic = false;
            // 
            // AxisText19
            // 
            this.AxisText19.Location = new System.Drawing.Point(7, 21);
            this.AxisText19.Name = "AxisText19";
            this.AxisText19.Size = new System.Drawing.Size(115, 30);
            this.AxisText19.TabIndex = 0;
            this.AxisText19.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText19.UseMnemonic = false;
            // 
            // ID20
            // 
            this.ID20.AutoSize = true;
            this.ID20.Location = new System.Drawing.Point(12, 125);
            this.ID20.Name = "ID20";
            this.ID20.Size = new System.Drawing.Size(77, 12);
            this.ID20.TabIndex = 11;
            this.ID20.Text = "轴20站地址：";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.AlarmReset18);
            this.groupBox17.Controls.Add(this.ServoOn18);
            this.groupBox17.Controls.Add(this.AxisEnable18);
            this.groupBox17.Controls.Add(this.AxisAlarm18);
            this.groupBox17.Controls.Add(this.ADDRESS19);
            this.groupBox17.Controls.Add(this.AxisText18);
            this.groupBox17.Controls.Add(this.ID19);
            this.groupBox17.Location = new System.Drawing.Point(372, 6);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(177, 147);
            this.groupBox17.TabIndex = 41;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "轴19";
            this.AlarmReset18.AutoCheck = false;
            this.AlarmReset18.AutoSize = true;
            this.AlarmReset18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset18.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset18.Name = "AlarmReset18";
            this.AlarmReset18.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset18.TabIndex = 1;
            this.AlarmReset18.Text = "报警清除";
            this.AlarmReset18.UseVisualStyleBackColor = true;
            this.ServoOn18.AutoCheck = false;
            this.ServoOn18.AutoSize = true;
            this.ServoOn18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn18.Location = new System.Drawing.Point(14, 85);
            this.ServoOn18.Name = "ServoOn18";
            this.ServoOn18.Size = new System.Drawing.Size(58, 16);
            this.ServoOn18.TabIndex = 1;
            this.ServoOn18.Text = "伺服ON";
            this.ServoOn18.UseVisualStyleBackColor = true;
            this.AxisEnable18.AutoCheck = false;
            this.AxisEnable18.AutoSize = true;
            this.AxisEnable18.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable18.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable18.Name = "AxisEnable18";
            this.AxisEnable18.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable18.TabIndex = 1;
            this.AxisEnable18.Text = "轴使能";
            this.AxisEnable18.UseVisualStyleBackColor = true;
            this.AxisAlarm18.AutoSize = true;
            this.AxisAlarm18.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm18.Name = "AxisAlarm18";
            this.AxisAlarm18.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm18.TabIndex = 1;
            this.AxisAlarm18.Tag = "18";
            this.AxisAlarm18.Text = "伺服报警";
            this.AxisAlarm18.UseVisualStyleBackColor = true;
            this.AxisAlarm18.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS19
            // 
            this.ADDRESS19.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS19.Name = "ADDRESS19";
            this.ADDRESS19.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS19.TabIndex = 12;
            this.ADDRESS19.Text = "ID19: 0x00";
            this.ADDRESS19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS19.UseMnemonic = false;
            // 
            // AxisText18
            // 
            this.AxisText18.Location = new System.Drawing.Point(7, 21);
            this.AxisText18.Name = "AxisText18";
            this.AxisText18.Size = new System.Drawing.Size(115, 30);
            this.AxisText18.TabIndex = 0;
            this.AxisText18.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText18.UseMnemonic = false;
            // 
            // ID19
            // 
            this.ID19.AutoSize = true;
            this.ID19.Location = new System.Drawing.Point(12, 125);
            this.ID19.Name = "ID19";
            this.ID19.Size = new System.Drawing.Size(77, 12);
            this.ID19.TabIndex = 11;
            this.ID19.Text = "轴19站地址：";
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.AlarmReset17);
            this.groupBox16.Controls.Add(this.ServoOn17);
            this.groupBox16.Controls.Add(this.AxisEnable17);
            this.groupBox16.Controls.Add(this.AxisAlarm17);
            this.groupBox16.Controls.Add(this.ADDRESS18);
            this.groupBox16.Controls.Add(this.AxisText17);
            this.groupBox16.Controls.Add(this.ID18);
            this.groupBox16.Location = new System.Drawing.Point(189, 6);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(177, 147);
            this.groupBox16.TabIndex = 41;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "轴18";
            this.AlarmReset17.AutoCheck = false;
            this.AlarmReset17.AutoSize = true;
            this.AlarmReset17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset17.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset17.Name = "AlarmReset17";
            this.AlarmReset17.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset17.TabIndex = 1;
            this.AlarmReset17.Text = "报警清除";
            this.AlarmReset17.UseVisualStyleBackColor = true;

            this.ServoOn17.AutoCheck = false;
            this.ServoOn17.AutoSize = true;
            this.ServoOn17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn17.Location = new System.Drawing.Point(14, 85);
            this.ServoOn17.Name = "ServoOn17";
            this.ServoOn17.Size = new System.Drawing.Size(58, 16);
            this.ServoOn17.TabIndex = 1;
            this.ServoOn17.Text = "伺服ON";
            this.ServoOn17.UseVisualStyleBackColor = true;
            this.AxisEnable17.AutoCheck = false;
            this.AxisEnable17.AutoSize = true;
            this.AxisEnable17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable17.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable17.Name = "AxisEnable17";
            this.AxisEnable17.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable17.TabIndex = 1;
            this.AxisEnable17.Text = "轴使能";
            this.AxisEnable17.UseVisualStyleBackColor = true;
            this.AxisAlarm17.AutoSize = true;
            this.AxisAlarm17.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm17.Name = "AxisAlarm17";
            this.AxisAlarm17.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm17.TabIndex = 1;
            this.AxisAlarm17.Tag = "17";
            this.AxisAlarm17.Text = "伺服报警";
            this.AxisAlarm17.UseVisualStyleBackColor = true;
            this.AxisAlarm17.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS18
            // 
            this.ADDRESS18.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS18.Name = "ADDRESS18";
            this.ADDRESS18.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS18.TabIndex = 12;
            this.ADDRESS18.Text = "ID18: 0x00";
            this.ADDRESS18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS18.UseMnemonic = false;
            // 
            // AxisText17
            // 
            this.AxisText17.Location = new System.Drawing.Point(7, 21);
            this.AxisText17.Name = "AxisText17";
            this.AxisText17.Size = new System.Drawing.Size(115, 30);
            this.AxisText17.TabIndex = 0;
            this.AxisText17.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText17.UseMnemonic = false;
            // 
            // ID18
            // 
            this.ID18.AutoSize = true;
            this.ID18.Location = new System.Drawing.Point(12, 125);
            this.ID18.Name = "ID18";
            this.ID18.Size = new System.Drawing.Size(77, 12);
            this.ID18.TabIndex = 11;
            this.ID18.Text = "轴18站地址：";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupBox26);
            this.tabPage6.Controls.Add(this.groupBox25);
            this.tabPage6.Controls.Add(this.groupBox24);
            this.tabPage6.Controls.Add(this.groupBox23);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(747, 159);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "轴21-轴24";
            this.tabPage6.UseVisualStyleBackColor = true;
            this.groupBox26.Controls.Add(this.AlarmReset23);
            this.groupBox26.Controls.Add(this.ServoOn23);
            this.groupBox26.Controls.Add(this.AxisEnable23);
            this.groupBox26.Controls.Add(this.AxisAlarm23);
            this.groupBox26.Controls.Add(this.ADDRESS24);
            this.groupBox26.Controls.Add(this.AxisText23);
            this.groupBox26.Controls.Add(this.ID24);
            this.groupBox26.Location = new System.Drawing.Point(555, 6);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(177, 147);
            this.groupBox26.TabIndex = 43;
            this.groupBox26.TabStop = false;
            this.groupBox26.Text = "轴24";
            this.AlarmReset23.AutoCheck = false;
            this.AlarmReset23.AutoSize = true;
            this.AlarmReset23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset23.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset23.Name = "AlarmReset23";
            this.AlarmReset23.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset23.TabIndex = 1;
            this.AlarmReset23.Text = "报警清除";
            this.AlarmReset23.UseVisualStyleBackColor = true;
            this.ServoOn23.AutoCheck = false;
            this.ServoOn23.AutoSize = true;
            this.ServoOn23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn23.Location = new System.Drawing.Point(14, 85);
            this.ServoOn23.Name = "ServoOn23";
            this.ServoOn23.Size = new System.Drawing.Size(58, 16);
            this.ServoOn23.TabIndex = 1;
            this.ServoOn23.Text = "伺服ON";
            this.ServoOn23.UseVisualStyleBackColor = true;
            this.AxisEnable23.AutoCheck = false;
            this.AxisEnable23.AutoSize = true;
            this.AxisEnable23.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable23.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable23.Name = "AxisEnable23";
            this.AxisEnable23.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable23.TabIndex = 1;
            this.AxisEnable23.Text = "轴使能";
            this.AxisEnable23.UseVisualStyleBackColor = true;
            this.AxisAlarm23.AutoSize = true;
            this.AxisAlarm23.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm23.Name = "AxisAlarm23";
            this.AxisAlarm23.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm23.TabIndex = 1;
            this.AxisAlarm23.Tag = "23";
            this.AxisAlarm23.Text = "伺服报警";
            this.AxisAlarm23.UseVisualStyleBackColor = true;
            this.AxisAlarm23.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS24
            // 
            this.ADDRESS24.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS24.Name = "ADDRESS24";
            this.ADDRESS24.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS24.TabIndex = 12;
            this.ADDRESS24.Text = "ID24: 0x00";
            this.ADDRESS24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS24.UseMnemonic = false;
            // 
            // AxisText23
            // 
            this.AxisText23.Location = new System.Drawing.Point(7, 21);
            this.AxisText23.Name = "AxisText23";
            this.AxisText23.Size = new System.Drawing.Size(115, 30);
            this.AxisText23.TabIndex = 0;
            this.AxisText23.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText23.UseMnemonic = false;
            // 
            // ID24
            // 
            this.ID24.AutoSize = true;
            this.ID24.Location = new System.Drawing.Point(12, 125);
            this.ID24.Name = "ID24";
            this.ID24.Size = new System.Drawing.Size(77, 12);
            this.ID24.TabIndex = 11;
            this.ID24.Text = "轴24站地址：";
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.AlarmReset22);
            this.groupBox25.Controls.Add(this.ServoOn22);
            this.groupBox25.Controls.Add(this.AxisEnable22);
            this.groupBox25.Controls.Add(this.AxisAlarm22);
            this.groupBox25.Controls.Add(this.ADDRESS23);
            this.groupBox25.Controls.Add(this.AxisText22);
            this.groupBox25.Controls.Add(this.ID23);
            this.groupBox25.Location = new System.Drawing.Point(372, 6);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(177, 147);
            this.groupBox25.TabIndex = 41;
            this.groupBox25.TabStop = false;
            this.groupBox25.Text = "轴23";
            this.AlarmReset22.AutoCheck = false;
            this.AlarmReset22.AutoSize = true;
            this.AlarmReset22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset22.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset22.Name = "AlarmReset22";
            this.AlarmReset22.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset22.TabIndex = 1;
            this.AlarmReset22.Text = "报警清除";
            this.AlarmReset22.UseVisualStyleBackColor = true;
            this.ServoOn22.AutoCheck = false;
            this.ServoOn22.AutoSize = true;
            this.ServoOn22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn22.Location = new System.Drawing.Point(14, 85);
            this.ServoOn22.Name = "ServoOn22";
            this.ServoOn22.Size = new System.Drawing.Size(58, 16);
            this.ServoOn22.TabIndex = 1;
            this.ServoOn22.Text = "伺服ON";
            this.ServoOn22.UseVisualStyleBackColor = true;
            this.AxisEnable22.AutoCheck = false;
            this.AxisEnable22.AutoSize = true;
            this.AxisEnable22.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable22.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable22.Name = "AxisEnable22";
            this.AxisEnable22.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable22.TabIndex = 1;
            this.AxisEnable22.Text = "轴使能";
            this.AxisEnable22.UseVisualStyleBackColor = true;
            this.AxisAlarm22.AutoSize = true;
            this.AxisAlarm22.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm22.Name = "AxisAlarm22";
            this.AxisAlarm22.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm22.TabIndex = 1;
            this.AxisAlarm22.Tag = "22";
            this.AxisAlarm22.Text = "伺服报警";
            this.AxisAlarm22.UseVisualStyleBackColor = true;
            this.AxisAlarm22.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS23
            // 
            this.ADDRESS23.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS23.Name = "ADDRESS23";
            this.ADDRESS23.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS23.TabIndex = 12;
            this.ADDRESS23.Text = "ID23: 0x00";
            this.ADDRESS23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS23.UseMnemonic = false;
            // 
            // AxisText22
            // 
            this.AxisText22.Location = new System.Drawing.Point(7, 21);
            this.AxisText22.Name = "AxisText22";
            this.AxisText22.Size = new System.Drawing.Size(115, 30);
            this.AxisText22.TabIndex = 0;
            this.AxisText22.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText22.UseMnemonic = false;
            // 
            // ID23
            // 
            this.ID23.AutoSize = true;
            this.ID23.Location = new System.Drawing.Point(12, 125);
            this.ID23.Name = "ID23";
            this.ID23.Size = new System.Drawing.Size(77, 12);
            this.ID23.TabIndex = 11;
            this.ID23.Text = "轴23站地址：";
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.AlarmReset21);
            this.groupBox24.Controls.Add(this.ServoOn21);
            this.groupBox24.Controls.Add(this.AxisEnable21);
            this.groupBox24.Controls.Add(this.AxisAlarm21);
            this.groupBox24.Controls.Add(this.ADDRESS22);
            this.groupBox24.Controls.Add(this.AxisText21);
            this.groupBox24.Controls.Add(this.ID22);
            this.groupBox24.Location = new System.Drawing.Point(189, 6);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(177, 147);
            this.groupBox24.TabIndex = 42;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "轴22";
            this.AlarmReset21.AutoCheck = false;
            this.AlarmReset21.AutoSize = true;
            this.AlarmReset21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset21.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset21.Name = "AlarmReset21";
            this.AlarmReset21.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset21.TabIndex = 1;
            this.AlarmReset21.Text = "报警清除";
            this.AlarmReset21.UseVisualStyleBackColor = true;
            this.ServoOn21.AutoCheck = false;
            this.ServoOn21.AutoSize = true;
            this.ServoOn21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn21.Location = new System.Drawing.Point(14, 85);
            this.ServoOn21.Name = "ServoOn21";
            this.ServoOn21.Size = new System.Drawing.Size(58, 16);
            this.ServoOn21.TabIndex = 1;
            this.ServoOn21.Text = "伺服ON";
            this.ServoOn21.UseVisualStyleBackColor = true;
            this.AxisEnable21.AutoCheck = false;
            this.AxisEnable21.AutoSize = true;
            this.AxisEnable21.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable21.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable21.Name = "AxisEnable21";
            this.AxisEnable21.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable21.TabIndex = 1;
            this.AxisEnable21.Text = "轴使能";
            this.AxisEnable21.UseVisualStyleBackColor = true;
            this.AxisAlarm21.AutoSize = true;
            this.AxisAlarm21.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm21.Name = "AxisAlarm21";
            this.AxisAlarm21.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm21.TabIndex = 1;
            this.AxisAlarm21.Tag = "21";
            this.AxisAlarm21.Text = "伺服报警";
            this.AxisAlarm21.UseVisualStyleBackColor = true;
            this.AxisAlarm21.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS22
            // 
            this.ADDRESS22.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS22.Name = "ADDRESS22";
            this.ADDRESS22.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS22.TabIndex = 12;
            this.ADDRESS22.Text = "ID22: 0x00";
            this.ADDRESS22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS22.UseMnemonic = false;
            // 
            // AxisText21
            // 
            this.AxisText21.Location = new System.Drawing.Point(7, 21);
            this.AxisText21.Name = "AxisText21";
            this.AxisText21.Size = new System.Drawing.Size(115, 30);
            this.AxisText21.TabIndex = 0;
            this.AxisText21.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText21.UseMnemonic = false;
            // 
            // ID22
            // 
            this.ID22.AutoSize = true;
            this.ID22.Location = new System.Drawing.Point(12, 125);
            this.ID22.Name = "ID22";
            this.ID22.Size = new System.Drawing.Size(77, 12);
            this.ID22.TabIndex = 11;
            this.ID22.Text = "轴22站地址：";
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.AlarmReset20);
            this.groupBox23.Controls.Add(this.ServoOn20);
            this.groupBox23.Controls.Add(this.AxisEnable20);
            this.groupBox23.Controls.Add(this.AxisAlarm20);
            this.groupBox23.Controls.Add(this.ADDRESS21);
            this.groupBox23.Controls.Add(this.AxisText20);
            this.groupBox23.Controls.Add(this.ID21);
            this.groupBox23.Location = new System.Drawing.Point(4, 6);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(177, 147);
            this.groupBox23.TabIndex = 41;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "轴21";
            this.AlarmReset20.AutoCheck = false;
            this.AlarmReset20.AutoSize = true;
            this.AlarmReset20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset20.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset20.Name = "AlarmReset20";
            this.AlarmReset20.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset20.TabIndex = 1;
            this.AlarmReset20.Text = "报警清除";
            this.AlarmReset20.UseVisualStyleBackColor = true;
            this.ServoOn20.AutoCheck = false;
            this.ServoOn20.AutoSize = true;
            this.ServoOn20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn20.Location = new System.Drawing.Point(14, 85);
            this.ServoOn20.Name = "ServoOn20";
            this.ServoOn20.Size = new System.Drawing.Size(58, 16);
            this.ServoOn20.TabIndex = 1;
            this.ServoOn20.Text = "伺服ON";
            this.ServoOn20.UseVisualStyleBackColor = true;
            this.AxisEnable20.AutoCheck = false;
            this.AxisEnable20.AutoSize = true;
            this.AxisEnable20.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable20.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable20.Name = "AxisEnable20";
            this.AxisEnable20.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable20.TabIndex = 1;
            this.AxisEnable20.Text = "轴使能";
            this.AxisEnable20.UseVisualStyleBackColor = true;
            this.AxisAlarm20.AutoSize = true;
            this.AxisAlarm20.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm20.Name = "AxisAlarm20";
            this.AxisAlarm20.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm20.TabIndex = 1;
            this.AxisAlarm20.Tag = "20";
            this.AxisAlarm20.Text = "伺服报警";
            this.AxisAlarm20.UseVisualStyleBackColor = true;
            this.AxisAlarm20.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS21
            // 
            this.ADDRESS21.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS21.Name = "ADDRESS21";
            this.ADDRESS21.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS21.TabIndex = 12;
            this.ADDRESS21.Text = "ID21: 0x00";
            this.ADDRESS21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS21.UseMnemonic = false;
            // 
            // AxisText20
            // 
            this.AxisText20.Location = new System.Drawing.Point(7, 21);
            this.AxisText20.Name = "AxisText20";
            this.AxisText20.Size = new System.Drawing.Size(115, 30);
            this.AxisText20.TabIndex = 0;
            this.AxisText20.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText20.UseMnemonic = false;
            // 
            // ID21
            // 
            this.ID21.AutoSize = true;
            this.ID21.Location = new System.Drawing.Point(12, 125);
            this.ID21.Name = "ID21";
            this.ID21.Size = new System.Drawing.Size(77, 12);
            this.ID21.TabIndex = 11;
            this.ID21.Text = "轴21站地址：";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.groupBox30);
            this.tabPage7.Controls.Add(this.groupBox29);
            this.tabPage7.Controls.Add(this.groupBox28);
            this.tabPage7.Controls.Add(this.groupBox27);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(747, 159);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "轴25-轴28";
            this.tabPage7.UseVisualStyleBackColor = true;
            this.groupBox30.Controls.Add(this.AlarmReset27);
            this.groupBox30.Controls.Add(this.ServoOn27);
            this.groupBox30.Controls.Add(this.AxisEnable27);
            this.groupBox30.Controls.Add(this.AxisAlarm27);
            this.groupBox30.Controls.Add(this.ADDRESS28);
            this.groupBox30.Controls.Add(this.AxisText27);
            this.groupBox30.Controls.Add(this.ID28);
            this.groupBox30.Location = new System.Drawing.Point(567, 6);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(177, 147);
            this.groupBox30.TabIndex = 42;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "轴28";
            this.AlarmReset27.AutoCheck = false;
            this.AlarmReset27.AutoSize = true;
            this.AlarmReset27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset27.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset27.Name = "AlarmReset27";
            this.AlarmReset27.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset27.TabIndex = 1;
            this.AlarmReset27.Text = "报警清除";
            this.AlarmReset27.UseVisualStyleBackColor = true;
            this.ServoOn27.AutoCheck = false;
            this.ServoOn27.AutoSize = true;
            this.ServoOn27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn27.Location = new System.Drawing.Point(14, 85);
            this.ServoOn27.Name = "ServoOn27";
            this.ServoOn27.Size = new System.Drawing.Size(58, 16);
            this.ServoOn27.TabIndex = 1;
            this.ServoOn27.Text = "伺服ON";
            this.ServoOn27.UseVisualStyleBackColor = true;
            this.AxisEnable27.AutoCheck = false;
            this.AxisEnable27.AutoSize = true;
            this.AxisEnable27.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable27.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable27.Name = "AxisEnable27";
            this.AxisEnable27.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable27.TabIndex = 1;
            this.AxisEnable27.Text = "轴使能";
            this.AxisEnable27.UseVisualStyleBackColor = true;
            this.AxisAlarm27.AutoSize = true;
            this.AxisAlarm27.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm27.Name = "AxisAlarm27";
            this.AxisAlarm27.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm27.TabIndex = 1;
            this.AxisAlarm27.Tag = "27";
            this.AxisAlarm27.Text = "伺服报警";
            this.AxisAlarm27.UseVisualStyleBackColor = true;
            this.AxisAlarm27.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS28
            // 
            this.ADDRESS28.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS28.Name = "ADDRESS28";
            this.ADDRESS28.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS28.TabIndex = 12;
            this.ADDRESS28.Text = "ID28: 0x00";
            this.ADDRESS28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS28.UseMnemonic = false;
            // 
            // AxisText27
            // 
            this.AxisText27.Location = new System.Drawing.Point(7, 21);
            this.AxisText27.Name = "AxisText27";
            this.AxisText27.Size = new System.Drawing.Size(115, 30);
            this.AxisText27.TabIndex = 0;
            this.AxisText27.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText27.UseMnemonic = false;
            // 
            // ID28
            // 
            this.ID28.AutoSize = true;
            this.ID28.Location = new System.Drawing.Point(12, 125);
            this.ID28.Name = "ID28";
            this.ID28.Size = new System.Drawing.Size(77, 12);
            this.ID28.TabIndex = 11;
            this.ID28.Text = "轴28站地址：";
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.AlarmReset26);
            this.groupBox29.Controls.Add(this.ServoOn26);
            this.groupBox29.Controls.Add(this.AxisEnable26);
            this.groupBox29.Controls.Add(this.AxisAlarm26);
            this.groupBox29.Controls.Add(this.ADDRESS27);
            this.groupBox29.Controls.Add(this.AxisText26);
            this.groupBox29.Controls.Add(this.ID27);
            this.groupBox29.Location = new System.Drawing.Point(379, 6);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(177, 147);
            this.groupBox29.TabIndex = 44;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "轴27";
            this.AlarmReset26.AutoCheck = false;
            this.AlarmReset26.AutoSize = true;
            this.AlarmReset26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset26.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset26.Name = "AlarmReset26";
            this.AlarmReset26.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset26.TabIndex = 1;
            this.AlarmReset26.Text = "报警清除";
            this.AlarmReset26.UseVisualStyleBackColor = true;
            this.ServoOn26.AutoCheck = false;
            this.ServoOn26.AutoSize = true;
            this.ServoOn26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn26.Location = new System.Drawing.Point(14, 85);
            this.ServoOn26.Name = "ServoOn26";
            this.ServoOn26.Size = new System.Drawing.Size(58, 16);
            this.ServoOn26.TabIndex = 1;
            this.ServoOn26.Text = "伺服ON";
            this.ServoOn26.UseVisualStyleBackColor = true;
            this.AxisEnable26.AutoCheck = false;
            this.AxisEnable26.AutoSize = true;
            this.AxisEnable26.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable26.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable26.Name = "AxisEnable26";
            this.AxisEnable26.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable26.TabIndex = 1;
            this.AxisEnable26.Text = "轴使能";
            this.AxisEnable26.UseVisualStyleBackColor = true;
            this.AxisAlarm26.AutoSize = true;
            this.AxisAlarm26.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm26.Name = "AxisAlarm26";
            this.AxisAlarm26.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm26.TabIndex = 1;
            this.AxisAlarm26.Tag = "26";
            this.AxisAlarm26.Text = "伺服报警";
            this.AxisAlarm26.UseVisualStyleBackColor = true;
            this.AxisAlarm26.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS27
            // 
            this.ADDRESS27.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS27.Name = "ADDRESS27";
            this.ADDRESS27.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS27.TabIndex = 12;
            this.ADDRESS27.Text = "ID27: 0x00";
            this.ADDRESS27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS27.UseMnemonic = false;
            // 
            // AxisText26
            // 
            this.AxisText26.Location = new System.Drawing.Point(7, 21);
            this.AxisText26.Name = "AxisText26";
            this.AxisText26.Size = new System.Drawing.Size(115, 30);
            this.AxisText26.TabIndex = 0;
            this.AxisText26.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText26.UseMnemonic = false;
            // 
            // ID27
            // 
            this.ID27.AutoSize = true;
            this.ID27.Location = new System.Drawing.Point(12, 125);
            this.ID27.Name = "ID27";
            this.ID27.Size = new System.Drawing.Size(77, 12);
            this.ID27.TabIndex = 11;
            this.ID27.Text = "轴27站地址：";
            // 
            // groupBox28
            // 
            this.groupBox28.Controls.Add(this.AlarmReset25);
            this.groupBox28.Controls.Add(this.ServoOn25);
            this.groupBox28.Controls.Add(this.AxisEnable25);
            this.groupBox28.Controls.Add(this.AxisAlarm25);
            this.groupBox28.Controls.Add(this.ADDRESS26);
            this.groupBox28.Controls.Add(this.AxisText25);
            this.groupBox28.Controls.Add(this.ID26);
            this.groupBox28.Location = new System.Drawing.Point(189, 6);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(177, 147);
            this.groupBox28.TabIndex = 43;
            this.groupBox28.TabStop = false;
            this.groupBox28.Text = "轴26";
            this.AlarmReset25.AutoCheck = false;
            this.AlarmReset25.AutoSize = true;
            this.AlarmReset25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset25.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset25.Name = "AlarmReset25";
            this.AlarmReset25.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset25.TabIndex = 1;
            this.AlarmReset25.Text = "报警清除";
            this.AlarmReset25.UseVisualStyleBackColor = true;
            this.ServoOn25.AutoCheck = false;
            this.ServoOn25.AutoSize = true;
            this.ServoOn25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn25.Location = new System.Drawing.Point(14, 85);
            this.ServoOn25.Name = "ServoOn25";
            this.ServoOn25.Size = new System.Drawing.Size(58, 16);
            this.ServoOn25.TabIndex = 1;
            this.ServoOn25.Text = "伺服ON";
            this.ServoOn25.UseVisualStyleBackColor = true;
            this.AxisEnable25.AutoCheck = false;
            this.AxisEnable25.AutoSize = true;
            this.AxisEnable25.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable25.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable25.Name = "AxisEnable25";
            this.AxisEnable25.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable25.TabIndex = 1;
            this.AxisEnable25.Text = "轴使能";
            this.AxisEnable25.UseVisualStyleBackColor = true;
            this.AxisAlarm25.AutoSize = true;
            this.AxisAlarm25.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm25.Name = "AxisAlarm25";
            this.AxisAlarm25.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm25.TabIndex = 1;
            this.AxisAlarm25.Tag = "25";
            this.AxisAlarm25.Text = "伺服报警";
            this.AxisAlarm25.UseVisualStyleBackColor = true;
            this.AxisAlarm25.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS26
            // 
            this.ADDRESS26.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS26.Name = "ADDRESS26";
            this.ADDRESS26.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS26.TabIndex = 12;
            this.ADDRESS26.Text = "ID26: 0x00";
            this.ADDRESS26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS26.UseMnemonic = false;
            // 
            // AxisText25
            // 
            this.AxisText25.Location = new System.Drawing.Point(7, 21);
            this.AxisText25.Name = "AxisText25";
            this.AxisText25.Size = new System.Drawing.Size(115, 30);
            this.AxisText25.TabIndex = 0;
            this.AxisText25.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText25.UseMnemonic = false;
            // 
            // ID26
            // 
            this.ID26.AutoSize = true;
            this.ID26.Location = new System.Drawing.Point(12, 125);
            this.ID26.Name = "ID26";
            this.ID26.Size = new System.Drawing.Size(77, 12);
            this.ID26.TabIndex = 11;
            this.ID26.Text = "轴26站地址：";
            // 
            // groupBox27
            // 
            this.groupBox27.Controls.Add(this.AlarmReset24);
            this.groupBox27.Controls.Add(this.ServoOn24);
            this.groupBox27.Controls.Add(this.AxisEnable24);
            this.groupBox27.Controls.Add(this.AxisAlarm24);
            this.groupBox27.Controls.Add(this.ADDRESS25);
            this.groupBox27.Controls.Add(this.AxisText24);
            this.groupBox27.Controls.Add(this.ID25);
            this.groupBox27.Location = new System.Drawing.Point(6, 6);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(177, 147);
            this.groupBox27.TabIndex = 42;
            this.groupBox27.TabStop = false;
            this.groupBox27.Text = "轴25";
            this.AlarmReset24.AutoCheck = false;
            this.AlarmReset24.AutoSize = true;
            this.AlarmReset24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset24.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset24.Name = "AlarmReset24";
            this.AlarmReset24.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset24.TabIndex = 1;
            this.AlarmReset24.Text = "报警清除";
            this.AlarmReset24.UseVisualStyleBackColor = true;
            this.ServoOn24.AutoCheck = false;
            this.ServoOn24.AutoSize = true;
            this.ServoOn24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn24.Location = new System.Drawing.Point(14, 85);
            this.ServoOn24.Name = "ServoOn24";
            this.ServoOn24.Size = new System.Drawing.Size(58, 16);
            this.ServoOn24.TabIndex = 1;
            this.ServoOn24.Text = "伺服ON";
            this.ServoOn24.UseVisualStyleBackColor = true;
            this.AxisEnable24.AutoCheck = false;
            this.AxisEnable24.AutoSize = true;
            this.AxisEnable24.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable24.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable24.Name = "AxisEnable24";
            this.AxisEnable24.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable24.TabIndex = 1;
            this.AxisEnable24.Text = "轴使能";
            this.AxisEnable24.UseVisualStyleBackColor = true;
            this.AxisAlarm24.AutoSize = true;
            this.AxisAlarm24.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm24.Name = "AxisAlarm24";
            this.AxisAlarm24.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm24.TabIndex = 1;
            this.AxisAlarm24.Tag = "24";
            this.AxisAlarm24.Text = "伺服报警";
            this.AxisAlarm24.UseVisualStyleBackColor = true;
            this.AxisAlarm24.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS25
            // 
            this.ADDRESS25.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS25.Name = "ADDRESS25";
            this.ADDRESS25.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS25.TabIndex = 12;
            this.ADDRESS25.Text = "ID25: 0x00";
            this.ADDRESS25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS25.UseMnemonic = false;
            // 
            // AxisText24
            // 
            this.AxisText24.Location = new System.Drawing.Point(7, 21);
            this.AxisText24.Name = "AxisText24";
            this.AxisText24.Size = new System.Drawing.Size(115, 30);
            this.AxisText24.TabIndex = 0;
            this.AxisText24.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText24.UseMnemonic = false;
            // 
            // ID25
            // 
            this.ID25.AutoSize = true;
            this.ID25.Location = new System.Drawing.Point(12, 125);
            this.ID25.Name = "ID25";
            this.ID25.Size = new System.Drawing.Size(77, 12);
            this.ID25.TabIndex = 11;
            this.ID25.Text = "轴25站地址：";
            this.ID25.Click += new System.EventHandler(this.label3_Click);
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.groupBox34);
            this.tabPage8.Controls.Add(this.groupBox33);
            this.tabPage8.Controls.Add(this.groupBox32);
            this.tabPage8.Controls.Add(this.groupBox31);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(747, 159);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "轴29-轴32";
            this.tabPage8.UseVisualStyleBackColor = true;
            this.groupBox34.Controls.Add(this.AlarmReset31);
            this.groupBox34.Controls.Add(this.ServoOn31);
            this.groupBox34.Controls.Add(this.AxisEnable31);
            this.groupBox34.Controls.Add(this.AxisAlarm31);
            this.groupBox34.Controls.Add(this.ADDRESS32);
            this.groupBox34.Controls.Add(this.AxisText31);
            this.groupBox34.Controls.Add(this.ID32);
            this.groupBox34.Location = new System.Drawing.Point(555, 6);
            this.groupBox34.Name = "groupBox34";
            this.groupBox34.Size = new System.Drawing.Size(177, 147);
            this.groupBox34.TabIndex = 46;
            this.groupBox34.TabStop = false;
            this.groupBox34.Text = "轴32";
            this.AlarmReset31.AutoCheck = false;
            this.AlarmReset31.AutoSize = true;
            this.AlarmReset31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset31.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset31.Name = "AlarmReset31";
            this.AlarmReset31.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset31.TabIndex = 1;
            this.AlarmReset31.Text = "报警清除";
            this.AlarmReset31.UseVisualStyleBackColor = true;
            this.ServoOn31.AutoCheck = false;
            this.ServoOn31.AutoSize = true;
            this.ServoOn31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn31.Location = new System.Drawing.Point(14, 85);
            this.ServoOn31.Name = "ServoOn31";
            this.ServoOn31.Size = new System.Drawing.Size(58, 16);
            this.ServoOn31.TabIndex = 1;
            this.ServoOn31.Text = "伺服ON";
            this.ServoOn31.UseVisualStyleBackColor = true;
            this.AxisEnable31.AutoCheck = false;
            this.AxisEnable31.AutoSize = true;
            this.AxisEnable31.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable31.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable31.Name = "AxisEnable31";
            this.AxisEnable31.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable31.TabIndex = 1;
            this.AxisEnable31.Text = "轴使能";
            this.AxisEnable31.UseVisualStyleBackColor = true;
            this.AxisAlarm31.AutoSize = true;
            this.AxisAlarm31.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm31.Name = "AxisAlarm31";
            this.AxisAlarm31.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm31.TabIndex = 1;
            this.AxisAlarm31.Tag = "31";
            this.AxisAlarm31.Text = "伺服报警";
            this.AxisAlarm31.UseVisualStyleBackColor = true;
            this.AxisAlarm31.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS32
            // 
            this.ADDRESS32.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS32.Name = "ADDRESS32";
            this.ADDRESS32.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS32.TabIndex = 12;
            this.ADDRESS32.Text = "ID32: 0x00";
            this.ADDRESS32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS32.UseMnemonic = false;
            // 
            // AxisText31
            // 
            this.AxisText31.Location = new System.Drawing.Point(7, 21);
            this.AxisText31.Name = "AxisText31";
            this.AxisText31.Size = new System.Drawing.Size(115, 30);
            this.AxisText31.TabIndex = 0;
            this.AxisText31.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText31.UseMnemonic = false;
            // 
            // ID32
            // 
            this.ID32.AutoSize = true;
            this.ID32.Location = new System.Drawing.Point(12, 125);
            this.ID32.Name = "ID32";
            this.ID32.Size = new System.Drawing.Size(77, 12);
            this.ID32.TabIndex = 11;
            this.ID32.Text = "轴32站地址：";
            // 
            // groupBox33
            // 
            this.groupBox33.Controls.Add(this.AlarmReset30);
            this.groupBox33.Controls.Add(this.ServoOn30);
            this.groupBox33.Controls.Add(this.AxisEnable30);
            this.groupBox33.Controls.Add(this.AxisAlarm30);
            this.groupBox33.Controls.Add(this.ADDRESS31);
            this.groupBox33.Controls.Add(this.AxisText30);
            this.groupBox33.Controls.Add(this.ID31);
            this.groupBox33.Location = new System.Drawing.Point(372, 6);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(177, 147);
            this.groupBox33.TabIndex = 45;
            this.groupBox33.TabStop = false;
            this.groupBox33.Text = "轴31";
            this.AlarmReset30.AutoCheck = false;
            this.AlarmReset30.AutoSize = true;
            this.AlarmReset30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset30.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset30.Name = "AlarmReset30";
            this.AlarmReset30.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset30.TabIndex = 1;
            this.AlarmReset30.Text = "报警清除";
            this.AlarmReset30.UseVisualStyleBackColor = true;
            this.ServoOn30.AutoCheck = false;
            this.ServoOn30.AutoSize = true;
            this.ServoOn30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn30.Location = new System.Drawing.Point(14, 85);
            this.ServoOn30.Name = "ServoOn30";
            this.ServoOn30.Size = new System.Drawing.Size(58, 16);
            this.ServoOn30.TabIndex = 1;
            this.ServoOn30.Text = "伺服ON";
            this.ServoOn30.UseVisualStyleBackColor = true;
            this.AxisEnable30.AutoCheck = false;
            this.AxisEnable30.AutoSize = true;
            this.AxisEnable30.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable30.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable30.Name = "AxisEnable30";
            this.AxisEnable30.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable30.TabIndex = 1;
            this.AxisEnable30.Text = "轴使能";
            this.AxisEnable30.UseVisualStyleBackColor = true;
            this.AxisAlarm30.AutoSize = true;
            this.AxisAlarm30.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm30.Name = "AxisAlarm30";
            this.AxisAlarm30.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm30.TabIndex = 1;
            this.AxisAlarm30.Tag = "30";
            this.AxisAlarm30.Text = "伺服报警";
            this.AxisAlarm30.UseVisualStyleBackColor = true;
            this.AxisAlarm30.CheckedChanged += new System.EventHandler(this.AxisAlarm_CheckedChanged);
            // 
            // ADDRESS31
            // 
            this.ADDRESS31.Location = new System.Drawing.Point(82, 121);
            this.ADDRESS31.Name = "ADDRESS31";
            this.ADDRESS31.Size = new System.Drawing.Size(89, 20);
            this.ADDRESS31.TabIndex = 12;
            this.ADDRESS31.Text = "ID31: 0x00";
            this.ADDRESS31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ADDRESS31.UseMnemonic = false;
            // 
            // AxisText30
            // 
            this.AxisText30.Location = new System.Drawing.Point(7, 21);
            this.AxisText30.Name = "AxisText30";
            this.AxisText30.Size = new System.Drawing.Size(115, 30);
            this.AxisText30.TabIndex = 0;
            this.AxisText30.Text = "C: 0x00\r\nF: 0x00\r\n";
            this.AxisText30.UseMnemonic = false;
            // 
            // ID31
            // 
            this.ID31.AutoSize = true;
            this.ID31.Location = new System.Drawing.Point(12, 125);
            this.ID31.Name = "ID31";
            this.ID31.Size = new System.Drawing.Size(77, 12);
            this.ID31.TabIndex = 11;
            this.ID31.Text = "轴31站地址：";
            // 
            // groupBox32
            // 
            this.groupBox32.Controls.Add(this.AlarmReset29);
            this.groupBox32.Controls.Add(this.ServoOn29);
            this.groupBox32.Controls.Add(this.AxisEnable29);
            this.groupBox32.Controls.Add(this.AxisAlarm29);
            this.groupBox32.Controls.Add(this.ADDRESS30);
            this.groupBox32.Controls.Add(this.AxisText29);
            this.groupBox32.Controls.Add(this.ID30);
            this.groupBox32.Location = new System.Drawing.Point(189, 6);
            this.groupBox32.Name = "groupBox32";
            this.groupBox32.Size = new System.Drawing.Size(177, 147);
            this.groupBox32.TabIndex = 44;
            this.groupBox32.TabStop = false;
            this.groupBox32.Text = "轴30";
            this.AlarmReset29.AutoCheck = false;
            this.AlarmReset29.AutoSize = true;
            this.AlarmReset29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AlarmReset29.Location = new System.Drawing.Point(14, 99);
            this.AlarmReset29.Name = "AlarmReset29";
            this.AlarmReset29.Size = new System.Drawing.Size(70, 16);
            this.AlarmReset29.TabIndex = 1;
            this.AlarmReset29.Text = "报警清除";
            this.AlarmReset29.UseVisualStyleBackColor = true;
            this.ServoOn29.AutoCheck = false;
            this.ServoOn29.AutoSize = true;
            this.ServoOn29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ServoOn29.Location = new System.Drawing.Point(14, 85);
            this.ServoOn29.Name = "ServoOn29";
            this.ServoOn29.Size = new System.Drawing.Size(58, 16);
            this.ServoOn29.TabIndex = 1;
            this.ServoOn29.Text = "伺服ON";
            this.ServoOn29.UseVisualStyleBackColor = true;
            this.AxisEnable29.AutoCheck = false;
            this.AxisEnable29.AutoSize = true;
            this.AxisEnable29.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.AxisEnable29.Location = new System.Drawing.Point(14, 71);
            this.AxisEnable29.Name = "AxisEnable29";
            this.AxisEnable29.Size = new System.Drawing.Size(58, 16);
            this.AxisEnable29.TabIndex = 1;
            this.AxisEnable29.Text = "轴使能";
            this.AxisEnable29.UseVisualStyleBackColor = true;
            this.AxisAlarm29.AutoSize = true;
            this.AxisAlarm29.Location = new System.Drawing.Point(13, 54);
            this.AxisAlarm29.Name = "AxisAlarm29";
            this.AxisAlarm29.Size = new System.Drawing.Size(72, 16);
            this.AxisAlarm29.TabIndex = 1;
            this.AxisAlarm29.Tag = "29";
            this.AxisAlarm29.Text = "伺服报警";
            this.AxisAlarm29.UseVisualStyleBackColor = true;
        }
    }
}
