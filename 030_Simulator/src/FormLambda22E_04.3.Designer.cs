namespace Simulator {
public partial class FormLambda22E_04 : System.Windows.Forms.Form {
    private void InitializeComponentPart4() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLambda22E_04));
        // 
        // AxisAlarm29
        // 
        AxisAlarm29.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);

        // 
        // ADDRESS30
        // 
        ADDRESS30.Location = new System.Drawing.Point(82, 121);
        ADDRESS30.Name = "ADDRESS30";
        ADDRESS30.Size = new System.Drawing.Size(89, 20);
        ADDRESS30.TabIndex = 12;
        ADDRESS30.Text = "ID30: 0x00";
        ADDRESS30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        ADDRESS30.UseMnemonic = false;

        // 
        // AxisText29
        // 
        AxisText29.Location = new System.Drawing.Point(7, 21);
        AxisText29.Name = "AxisText29";
        AxisText29.Size = new System.Drawing.Size(115, 30);
        AxisText29.TabIndex = 0;
        AxisText29.Text = "C: 0x00\r\nF: 0x00\r\n";
        AxisText29.UseMnemonic = false;

        // 
        // ID30
        // 
        ID30.AutoSize = true;
        ID30.Location = new System.Drawing.Point(12, 125);
        ID30.Name = "ID30";
        ID30.Size = new System.Drawing.Size(77, 12);
        ID30.TabIndex = 11;
        ID30.Text = "轴30站地址：";

        // 
        // groupBox31
        // 
        groupBox31.Controls.Add(AlarmReset28);
        groupBox31.Controls.Add(ServoOn28);
        groupBox31.Controls.Add(AxisEnable28);
        groupBox31.Controls.Add(AxisAlarm28);
        groupBox31.Controls.Add(ADDRESS29);
        groupBox31.Controls.Add(AxisText28);
        groupBox31.Controls.Add(ID29);
        groupBox31.Location = new System.Drawing.Point(6, 6);
        groupBox31.Name = "groupBox31";
        groupBox31.Size = new System.Drawing.Size(177, 147);
        groupBox31.TabIndex = 43;
        groupBox31.TabStop = false;
        groupBox31.Text = "轴29";

        // 
        // AlarmReset28
        // 
        AlarmReset28.AutoCheck = false;
        AlarmReset28.AutoSize = true;
        AlarmReset28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        AlarmReset28.Location = new System.Drawing.Point(14, 99);
        AlarmReset28.Name = "AlarmReset28";
        AlarmReset28.Size = new System.Drawing.Size(70, 16);
        AlarmReset28.TabIndex = 1;
        AlarmReset28.Text = "报警清除";
        AlarmReset28.UseVisualStyleBackColor = true;
        // 
        // ServoOn28
        // 
        ServoOn28.AutoCheck = false;
        ServoOn28.AutoSize = true;
        ServoOn28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        ServoOn28.Location = new System.Drawing.Point(14, 85);
        ServoOn28.Name = "ServoOn28";
        ServoOn28.Size = new System.Drawing.Size(58, 16);
        ServoOn28.TabIndex = 1;
        ServoOn28.Text = "伺服ON";
        ServoOn28.UseVisualStyleBackColor = true;
        // 
        // AxisEnable28
        // 
        AxisEnable28.AutoCheck = false;
        AxisEnable28.AutoSize = true;
        AxisEnable28.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        AxisEnable28.Location = new System.Drawing.Point(14, 71);
        AxisEnable28.Name = "AxisEnable28";
        AxisEnable28.Size = new System.Drawing.Size(58, 16);
        AxisEnable28.TabIndex = 1;
        AxisEnable28.Text = "轴使能";
        AxisEnable28.UseVisualStyleBackColor = true;
        // 
        // AxisAlarm28
        // 
        AxisAlarm28.AutoSize = true;
        AxisAlarm28.Location = new System.Drawing.Point(13, 54);
        AxisAlarm28.Name = "AxisAlarm28";
        AxisAlarm28.Size = new System.Drawing.Size(72, 16);
        AxisAlarm28.TabIndex = 1;
        AxisAlarm28.Tag = "28";
        AxisAlarm28.Text = "伺服报警";
        AxisAlarm28.UseVisualStyleBackColor = true;
        AxisAlarm28.CheckedChanged += new System.EventHandler(AxisAlarm_CheckedChanged);
        // 
        // ADDRESS29
        // 
        ADDRESS29.Location = new System.Drawing.Point(82, 121);
        ADDRESS29.Name = "ADDRESS29";
        ADDRESS29.Size = new System.Drawing.Size(89, 20);
        ADDRESS29.TabIndex = 12;
        ADDRESS29.Text = "ID29: 0x00";
        ADDRESS29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        ADDRESS29.UseMnemonic = false;
        // 
        // AxisText28
        // 
        AxisText28.Location = new System.Drawing.Point(7, 21);
        AxisText28.Name = "AxisText28";
        AxisText28.Size = new System.Drawing.Size(115, 30);
        AxisText28.TabIndex = 0;
        AxisText28.Text = "C: 0x00\r\nF: 0x00\r\n";
        AxisText28.UseMnemonic = false;
        // 
        // ID29
        // 
        ID29.AutoSize = true;
        ID29.Location = new System.Drawing.Point(12, 125);
        ID29.Name = "ID29";
        ID29.Size = new System.Drawing.Size(77, 12);
        ID29.TabIndex = 11;
        ID29.Text = "轴29站地址：";
        // 
        // flowLayoutPanel13
        // 
        flowLayoutPanel13.Controls.Add(X28);
        flowLayoutPanel13.Controls.Add(X29);
        flowLayoutPanel13.Controls.Add(X30);
        flowLayoutPanel13.Controls.Add(X31);
        flowLayoutPanel13.Font = new System.Drawing.Font("宋体", 9F);
        flowLayoutPanel13.Location = new System.Drawing.Point(9, 42);
        flowLayoutPanel13.Margin = new System.Windows.Forms.Padding(0);
        flowLayoutPanel13.Name = "flowLayoutPanel13";
        flowLayoutPanel13.Size = new System.Drawing.Size(128, 32);
        flowLayoutPanel13.TabIndex = 3;
        // 
        // X28
        // 
        X28.AutoSize = true;
        X28.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        X28.Location = new System.Drawing.Point(1, 1);
        X28.Margin = new System.Windows.Forms.Padding(1);
        X28.Name = "X28";
        X28.Size = new System.Drawing.Size(27, 30);
        X28.TabIndex = 0;
        X28.Text = "X28";
        X28.UseVisualStyleBackColor = true;
        X28.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
        // 
        // X29
        // 
        X29.AutoSize = true;
        X29.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        X29.Location = new System.Drawing.Point(30, 1);
        X29.Margin = new System.Windows.Forms.Padding(1);
        X29.Name = "X29";
        X29.Size = new System.Drawing.Size(27, 30);
        X29.TabIndex = 0;
        X29.Text = "X29";
        X29.UseVisualStyleBackColor = true;
        X29.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
        // 
        // X30
        // 
        X30.AutoSize = true;
        X30.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        X30.Location = new System.Drawing.Point(59, 1);
        X30.Margin = new System.Windows.Forms.Padding(1);
        X30.Name = "X30";
        X30.Size = new System.Drawing.Size(27, 30);
        X30.TabIndex = 0;
        X30.Text = "X30";
        X30.UseVisualStyleBackColor = true;
        X30.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
        // 
        // X31
        // 
        X31.AutoSize = true;
        X31.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        X31.Location = new System.Drawing.Point(88, 1);
        X31.Margin = new System.Windows.Forms.Padding(1);
        X31.Name = "X31";
        X31.Size = new System.Drawing.Size(27, 30);
        X31.TabIndex = 0;
        X31.Text = "X31";
        X31.UseVisualStyleBackColor = true;
        X31.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
        // 
        // flowLayoutPanel14
        // 
        flowLayoutPanel14.Controls.Add(X32);
        flowLayoutPanel14.Controls.Add(X33);
        flowLayoutPanel14.Controls.Add(X34);
        flowLayoutPanel14.Controls.Add(X35);
        flowLayoutPanel14.Font = new System.Drawing.Font("宋体", 9F);
        flowLayoutPanel14.Location = new System.Drawing.Point(138, 42);
        flowLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
        flowLayoutPanel14.Name = "flowLayoutPanel14";
        flowLayoutPanel14.Size = new System.Drawing.Size(128, 32);
        flowLayoutPanel14.TabIndex = 3;
        // 
        // X32
        // 
        X32.AutoSize = true;
        X32.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        X32.Location = new System.Drawing.Point(1, 1);
        X32.Margin = new System.Windows.Forms.Padding(1);
        X32.Name = "X32";
        X32.Size = new System.Drawing.Size(27, 30);
        X32.TabIndex = 0;
        X32.Text = "X32";
        X32.UseVisualStyleBackColor = true;
        X32.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
        // 
        // X33
        // 
        X33.AutoSize = true;
        X33.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        X33.Location = new System.Drawing.Point(30, 1);
        X33.Margin = new System.Windows.Forms.Padding(1);
        X33.Name = "X33";
        X33.Size = new System.Drawing.Size(27, 30);
        X33.TabIndex = 0;
        X33.Text = "X33";
        X33.UseVisualStyleBackColor = true;
        X33.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
        // 
        // X34
        // 
        X34.AutoSize = true;
        X34.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        X34.Location = new System.Drawing.Point(59, 1);
        X34.Margin = new System.Windows.Forms.Padding(1);
        X34.Name = "X34";
        X34.Size = new System.Drawing.Size(27, 30);
        X34.TabIndex = 0;
        X34.Text = "X34";
        X34.UseVisualStyleBackColor = true;
        X34.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
        // 
        // X35
        // 
        X35.AutoSize = true;
        X35.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        X35.Location = new System.Drawing.Point(88, 1);
        X35.Margin = new System.Windows.Forms.Padding(1);
        X35.Name = "X35";
        X35.Size = new System.Drawing.Size(27, 30);
        X35.TabIndex = 0;
        X35.Text = "X35";
        X35.UseVisualStyleBackColor = true;
        X35.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
        // 
        // X36
        // 
        X36.AutoSize = true;
        X36.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        X36.Location = new System.Drawing.Point(267, 43);
        X36.Margin = new System.Windows.Forms.Padding(1);
        X36.Name = "X36";
        X36.Size = new System.Drawing.Size(27, 30);
        X36.TabIndex = 1;
        X36.Text = "X36";
        X36.UseVisualStyleBackColor = true;
        X36.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);
        // 
        // X37
        // 
        X37.AutoSize = true;
        X37.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        X37.Location = new System.Drawing.Point(295, 43);
        X37.Margin = new System.Windows.Forms.Padding(1);
        X37.Name = "X37";
        X37.Size = new System.Drawing.Size(27, 30);
        X37.TabIndex = 68;
        X37.Text = "X37";
        X37.UseVisualStyleBackColor = true;
        X37.CheckedChanged += new System.EventHandler(InPort_CheckedChanged);

        // 
        // flowLayoutPanel15
        // 
        flowLayoutPanel15.Controls.Add(Y08);
        flowLayoutPanel15.Controls.Add(Y09);
        flowLayoutPanel15.Controls.Add(Y10);
        flowLayoutPanel15.Controls.Add(Y11);
        flowLayoutPanel15.Font = new System.Drawing.Font("宋体", 9F);
        flowLayoutPanel15.Location = new System.Drawing.Point(10, 339);
        flowLayoutPanel15.Margin = new System.Windows.Forms.Padding(0);
        flowLayoutPanel15.Name = "flowLayoutPanel15";
        flowLayoutPanel15.Size = new System.Drawing.Size(128, 32);
        flowLayoutPanel15.TabIndex = 3;
        // 
        // Y08
        // 
        Y08.AutoCheck = false;
        Y08.AutoSize = true;
        Y08.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        Y08.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        Y08.Location = new System.Drawing.Point(1, 1);
        Y08.Margin = new System.Windows.Forms.Padding(1);
        Y08.Name = "Y08";
        Y08.Size = new System.Drawing.Size(27, 28);
        Y08.TabIndex = 0;
        Y08.Text = "Y08";
        Y08.UseVisualStyleBackColor = true;
        // 
        // Y09
        // 
        Y09.AutoCheck = false;
        Y09.AutoSize = true;
        Y09.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        Y09.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        Y09.Location = new System.Drawing.Point(30, 1);
        Y09.Margin = new System.Windows.Forms.Padding(1);
        Y09.Name = "Y09";
        Y09.Size = new System.Drawing.Size(27, 28);
        Y09.TabIndex = 0;
        Y09.Text = "Y09";
        Y09.UseVisualStyleBackColor = true;
        // 
        // Y10
        // 
        Y10.AutoCheck = false;
        Y10.AutoSize = true;
        Y10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        Y10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        Y10.Location = new System.Drawing.Point(59, 1);
        Y10.Margin = new System.Windows.Forms.Padding(1);
        Y10.Name = "Y10";
        Y10.Size = new System.Drawing.Size(27, 28);
        Y10.TabIndex = 0;
        Y10.Text = "Y10";
        Y10.UseVisualStyleBackColor = true;
        // 
        // Y11
        // 
        Y11.AutoCheck = false;
        Y11.AutoSize = true;
        Y11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        Y11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        Y11.Location = new System.Drawing.Point(88, 1);
        Y11.Margin = new System.Windows.Forms.Padding(1);
        Y11.Name = "Y11";
        Y11.Size = new System.Drawing.Size(27, 28);
        Y11.TabIndex = 0;
        Y11.Text = "Y11";
        Y11.UseVisualStyleBackColor = true;
        // 
        // flowLayoutPanel16
        // 
        flowLayoutPanel16.Controls.Add(Y12);
        flowLayoutPanel16.Controls.Add(Y13);
        flowLayoutPanel16.Controls.Add(Y14);
        flowLayoutPanel16.Controls.Add(Y15);
        flowLayoutPanel16.Font = new System.Drawing.Font("宋体", 9F);
        flowLayoutPanel16.Location = new System.Drawing.Point(10, 369);
        flowLayoutPanel16.Margin = new System.Windows.Forms.Padding(0);
        flowLayoutPanel16.Name = "flowLayoutPanel16";
        flowLayoutPanel16.Size = new System.Drawing.Size(128, 32);
        flowLayoutPanel16.TabIndex = 69;
        // 
        // Y12
        // 
        Y12.AutoCheck = false;
        Y12.AutoSize = true;
        Y12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        Y12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        Y12.Location = new System.Drawing.Point(1, 1);
        Y12.Margin = new System.Windows.Forms.Padding(1);
        Y12.Name = "Y12";
        Y12.Size = new System.Drawing.Size(27, 28);
        Y12.TabIndex = 0;
        Y12.Text = "Y12";
        Y12.UseVisualStyleBackColor = true;
        // 
        // Y13
        // 
        Y13.AutoCheck = false;
        Y13.AutoSize = true;
        Y13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        Y13.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        Y13.Location = new System.Drawing.Point(30, 1);
        Y13.Margin = new System.Windows.Forms.Padding(1);
        Y13.Name = "Y13";
        Y13.Size = new System.Drawing.Size(27, 28);
        Y13.TabIndex = 0;
        Y13.Text = "Y13";
        Y13.UseVisualStyleBackColor = true;
        // 
        // Y14
        // 
        Y14.AutoCheck = false;
        Y14.AutoSize = true;
        Y14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        Y14.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        Y14.Location = new System.Drawing.Point(59, 1);
        Y14.Margin = new System.Windows.Forms.Padding(1);
        Y14.Name = "Y14";
        Y14.Size = new System.Drawing.Size(27, 28);
        Y14.TabIndex = 0;
        Y14.Text = "Y14";
        Y14.UseVisualStyleBackColor = true;
        // 
        // Y15
        // 
        Y15.AutoCheck = false;
        Y15.AutoSize = true;
        Y15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        Y15.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        Y15.Location = new System.Drawing.Point(88, 1);
        Y15.Margin = new System.Windows.Forms.Padding(1);
        Y15.Name = "Y15";
        Y15.Size = new System.Drawing.Size(27, 28);
        Y15.TabIndex = 0;
        Y15.Text = "Y15";
        Y15.UseVisualStyleBackColor = true;
        // 
        // flowLayoutPanel17
        // 
        flowLayoutPanel17.Controls.Add(Y16);
        flowLayoutPanel17.Controls.Add(Y17);
        flowLayoutPanel17.Font = new System.Drawing.Font("宋体", 9F);
        flowLayoutPanel17.Location = new System.Drawing.Point(10, 401);
        flowLayoutPanel17.Margin = new System.Windows.Forms.Padding(0);
        flowLayoutPanel17.Name = "flowLayoutPanel17";
        flowLayoutPanel17.Size = new System.Drawing.Size(128, 32);
        flowLayoutPanel17.TabIndex = 4;
        // 
        // Y16
        // 
        Y16.AutoCheck = false;
        Y16.AutoSize = true;
        Y16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        Y16.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        Y16.Location = new System.Drawing.Point(1, 1);
        Y16.Margin = new System.Windows.Forms.Padding(1);
        Y16.Name = "Y16";
        Y16.Size = new System.Drawing.Size(27, 28);
        Y16.TabIndex = 0;
        Y16.Text = "Y16";
        Y16.UseVisualStyleBackColor = true;
        // 
        // Y17
        // 
        Y17.AutoCheck = false;
        Y17.AutoSize = true;
        Y17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        Y17.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        Y17.Location = new System.Drawing.Point(30, 1);
        Y17.Margin = new System.Windows.Forms.Padding(1);
        Y17.Name = "Y17";
        Y17.Size = new System.Drawing.Size(27, 28);
        Y17.TabIndex = 0;
        Y17.Text = "Y17";
        Y17.UseVisualStyleBackColor = true;


        // 
        // groupBox35
        // 
        groupBox35.Controls.Add(FIn24);
        groupBox35.Controls.Add(FIn47);
        groupBox35.Controls.Add(FIn46);
        groupBox35.Controls.Add(FIn45);
        groupBox35.Controls.Add(FIn44);
        groupBox35.Controls.Add(FIn43);
        groupBox35.Controls.Add(FIn42);
        groupBox35.Controls.Add(FIn41);
        groupBox35.Controls.Add(FIn40);
        groupBox35.Controls.Add(FIn39);
        groupBox35.Controls.Add(FIn38);
        groupBox35.Controls.Add(FIn37);
        groupBox35.Controls.Add(FIn36);
        groupBox35.Controls.Add(FIn35);
        groupBox35.Controls.Add(FIn34);
        groupBox35.Controls.Add(FIn33);
        groupBox35.Controls.Add(FIn32);
        groupBox35.Controls.Add(FIn31);
        groupBox35.Controls.Add(FIn30);
        groupBox35.Controls.Add(FIn29);
        groupBox35.Controls.Add(FIn28);
        groupBox35.Controls.Add(FIn27);
        groupBox35.Controls.Add(FIn26);
        groupBox35.Controls.Add(FIn25);
        groupBox35.Controls.Add(FIn16);
        groupBox35.Controls.Add(FIn17);
        groupBox35.Controls.Add(FIn18);
        groupBox35.Controls.Add(FIn19);
        groupBox35.Controls.Add(FIn20);
        groupBox35.Controls.Add(FIn21);
        groupBox35.Controls.Add(FIn22);
        groupBox35.Controls.Add(FIn23);
        groupBox35.Controls.Add(FIn0);
        groupBox35.Controls.Add(FIn1);
        groupBox35.Controls.Add(FIn2);
        groupBox35.Controls.Add(FIn3);
        groupBox35.Controls.Add(FIn4);
        groupBox35.Controls.Add(FIn5);
        groupBox35.Controls.Add(FIn6);
        groupBox35.Controls.Add(FIn7);
        groupBox35.Controls.Add(FIn8);
        groupBox35.Controls.Add(FIn9);
        groupBox35.Controls.Add(FIn10);
        groupBox35.Controls.Add(FIn11);
        groupBox35.Controls.Add(FIn12);
        groupBox35.Controls.Add(FIn13);
        groupBox35.Controls.Add(FIn14);
        groupBox35.Controls.Add(FIn15);
        groupBox35.Location = new System.Drawing.Point(141, 299);
        groupBox35.Name = "groupBox35";
        groupBox35.Size = new System.Drawing.Size(750, 139);
        groupBox35.TabIndex = 78;
        groupBox35.TabStop = false;
        groupBox35.Text = "随动状态";
        // 
        // FIn24
        // 
        FIn24.AutoSize = true;
        FIn24.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn24.Location = new System.Drawing.Point(123, 54);
        FIn24.Name = "FIn24";
        FIn24.Size = new System.Drawing.Size(39, 30);
        FIn24.TabIndex = 68;
        FIn24.Tag = "24";
        FIn24.Text = "FIn24";
        FIn24.UseVisualStyleBackColor = true;
        FIn24.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn47
        // 
        FIn47.AutoSize = true;
        FIn47.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn47.Location = new System.Drawing.Point(279, 90);
        FIn47.Name = "FIn47";
        FIn47.Size = new System.Drawing.Size(39, 30);
        FIn47.TabIndex = 67;
        FIn47.Tag = "47";
        FIn47.Text = "FIn47";
        FIn47.UseVisualStyleBackColor = true;
        FIn47.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn46
        // 
        FIn46.AutoSize = true;
        FIn46.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn46.Location = new System.Drawing.Point(240, 90);
        FIn46.Name = "FIn46";
        FIn46.Size = new System.Drawing.Size(39, 30);
        FIn46.TabIndex = 66;
        FIn46.Tag = "46";
        FIn46.Text = "FIn46";
        FIn46.UseVisualStyleBackColor = true;
        FIn46.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn45
        // 
        FIn45.AutoSize = true;
        FIn45.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn45.Location = new System.Drawing.Point(201, 90);
        FIn45.Name = "FIn45";
        FIn45.Size = new System.Drawing.Size(39, 30);
        FIn45.TabIndex = 65;
        FIn45.Tag = "45";
        FIn45.Text = "FIn45";
        FIn45.UseVisualStyleBackColor = true;
        FIn45.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn44
        // 
        FIn44.AutoSize = true;
        FIn44.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn44.Location = new System.Drawing.Point(162, 90);
        FIn44.Name = "FIn44";
        FIn44.Size = new System.Drawing.Size(39, 30);
        FIn44.TabIndex = 64;
        FIn44.Tag = "44";
        FIn44.Text = "FIn44";
        FIn44.UseVisualStyleBackColor = true;
        FIn44.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn43
        // 
        FIn43.AutoSize = true;
        FIn43.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn43.Location = new System.Drawing.Point(123, 90);
        FIn43.Name = "FIn43";
        FIn43.Size = new System.Drawing.Size(39, 30);
        FIn43.TabIndex = 63;
        FIn43.Tag = "43";
        FIn43.Text = "FIn43";
        FIn43.UseVisualStyleBackColor = true;
        FIn43.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn42
        // 
        FIn42.AutoSize = true;
        FIn42.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn42.Location = new System.Drawing.Point(84, 90);
        FIn42.Name = "FIn42";
        FIn42.Size = new System.Drawing.Size(39, 30);
        FIn42.TabIndex = 62;
        FIn42.Tag = "42";
        FIn42.Text = "FIn42";
        FIn42.UseVisualStyleBackColor = true;
        FIn42.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn41
        // 
        FIn41.AutoSize = true;
        FIn41.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn41.Location = new System.Drawing.Point(45, 90);
        FIn41.Name = "FIn41";
        FIn41.Size = new System.Drawing.Size(39, 30);
        FIn41.TabIndex = 61;
        FIn41.Tag = "41";
        FIn41.Text = "FIn41";
        FIn41.UseVisualStyleBackColor = true;
        FIn41.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn40
        // 
        FIn40.AutoSize = true;
        FIn40.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn40.Location = new System.Drawing.Point(6, 90);
        FIn40.Name = "FIn40";
        FIn40.Size = new System.Drawing.Size(39, 30);
        FIn40.TabIndex = 60;
        FIn40.Tag = "40";
        FIn40.Text = "FIn40";
        FIn40.UseVisualStyleBackColor = true;
        FIn40.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn39
        // 
        FIn39.AutoSize = true;
        FIn39.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn39.Location = new System.Drawing.Point(702, 54);
        FIn39.Name = "FIn39";
        FIn39.Size = new System.Drawing.Size(39, 30);
        FIn39.TabIndex = 59;
        FIn39.Tag = "39";
        FIn39.Text = "FIn39";
        FIn39.UseVisualStyleBackColor = true;
        FIn39.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn38
        // 
        FIn38.AutoSize = true;
        FIn38.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn38.Location = new System.Drawing.Point(663, 54);
        FIn38.Name = "FIn38";
        FIn38.Size = new System.Drawing.Size(39, 30);
        FIn38.TabIndex = 58;
        FIn38.Tag = "38";
        FIn38.Text = "FIn38";
        FIn38.UseVisualStyleBackColor = true;
        FIn38.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn37
        // 
        FIn37.AutoSize = true;
        FIn37.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn37.Location = new System.Drawing.Point(624, 54);
        FIn37.Name = "FIn37";
        FIn37.Size = new System.Drawing.Size(39, 30);
        FIn37.TabIndex = 57;
        FIn37.Tag = "37";
        FIn37.Text = "FIn37";
        FIn37.UseVisualStyleBackColor = true;
        FIn37.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn36
        // 
        FIn36.AutoSize = true;
        FIn36.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn36.Location = new System.Drawing.Point(585, 54);
        FIn36.Name = "FIn36";
        FIn36.Size = new System.Drawing.Size(39, 30);
        FIn36.TabIndex = 56;
        FIn36.Tag = "36";
        FIn36.Text = "FIn36";
        FIn36.UseVisualStyleBackColor = true;
        FIn36.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn35
        // 
        FIn35.AutoSize = true;
        FIn35.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn35.Location = new System.Drawing.Point(546, 54);
        FIn35.Name = "FIn35";
        FIn35.Size = new System.Drawing.Size(39, 30);
        FIn35.TabIndex = 55;
        FIn35.Tag = "35";
        FIn35.Text = "FIn35";
        FIn35.UseVisualStyleBackColor = true;
        FIn35.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn34
        // 
        FIn34.AutoSize = true;
        FIn34.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn34.Location = new System.Drawing.Point(507, 54);
        FIn34.Name = "FIn34";
        FIn34.Size = new System.Drawing.Size(39, 30);
        FIn34.TabIndex = 54;
        FIn34.Tag = "34";
        FIn34.Text = "FIn34";
        FIn34.UseVisualStyleBackColor = true;
        FIn34.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn33
        // 
        FIn33.AutoSize = true;
        FIn33.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn33.Location = new System.Drawing.Point(468, 54);
        FIn33.Name = "FIn33";
        FIn33.Size = new System.Drawing.Size(39, 30);
        FIn33.TabIndex = 53;
        FIn33.Tag = "33";
        FIn33.Text = "FIn33";
        FIn33.UseVisualStyleBackColor = true;
        FIn33.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn32
        // 
        FIn32.AutoSize = true;
        FIn32.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn32.Location = new System.Drawing.Point(429, 54);
        FIn32.Name = "FIn32";
        FIn32.Size = new System.Drawing.Size(39, 30);
        FIn32.TabIndex = 52;
        FIn32.Tag = "32";
        FIn32.Text = "FIn32";
        FIn32.UseVisualStyleBackColor = true;
        FIn32.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn31
        // 
        FIn31.AutoSize = true;
        FIn31.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn31.Location = new System.Drawing.Point(390, 54);
        FIn31.Name = "FIn31";
        FIn31.Size = new System.Drawing.Size(39, 30);
        FIn31.TabIndex = 51;
        FIn31.Tag = "31";
        FIn31.Text = "FIn31";
        FIn31.UseVisualStyleBackColor = true;
        FIn31.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn30
        // 
        FIn30.AutoSize = true;
        FIn30.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn30.Location = new System.Drawing.Point(357, 54);
        FIn30.Name = "FIn30";
        FIn30.Size = new System.Drawing.Size(33, 30);
        FIn30.TabIndex = 50;
        FIn30.Tag = "30";
        FIn30.Text = "FI30";
        FIn30.UseVisualStyleBackColor = true;
        FIn30.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn29
        // 
        FIn29.AutoSize = true;
        FIn29.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn29.Location = new System.Drawing.Point(318, 54);
        FIn29.Name = "FIn29";
        FIn29.Size = new System.Drawing.Size(39, 30);
        FIn29.TabIndex = 49;
        FIn29.Tag = "29";
        FIn29.Text = "FIn29";
        FIn29.UseVisualStyleBackColor = true;
        FIn29.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn28
        // 
        FIn28.AutoSize = true;
        FIn28.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn28.Location = new System.Drawing.Point(279, 54);
        FIn28.Name = "FIn28";
        FIn28.Size = new System.Drawing.Size(39, 30);
        FIn28.TabIndex = 48;
        FIn28.Tag = "28";
        FIn28.Text = "FIn28";
        FIn28.UseVisualStyleBackColor = true;
        FIn28.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn27
        // 
        FIn27.AutoSize = true;
        FIn27.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn27.Location = new System.Drawing.Point(240, 54);
        FIn27.Name = "FIn27";
        FIn27.Size = new System.Drawing.Size(39, 30);
        FIn27.TabIndex = 47;
        FIn27.Tag = "27";
        FIn27.Text = "FIn27";
        FIn27.UseVisualStyleBackColor = true;
        FIn27.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn26
        // 
        FIn26.AutoSize = true;
        FIn26.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn26.Location = new System.Drawing.Point(201, 54);
        FIn26.Name = "FIn26";
        FIn26.Size = new System.Drawing.Size(39, 30);
        FIn26.TabIndex = 46;
        FIn26.Tag = "26";
        FIn26.Text = "FIn26";
        FIn26.UseVisualStyleBackColor = true;
        FIn26.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn25
        // 
        FIn25.AutoSize = true;
        FIn25.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn25.Location = new System.Drawing.Point(162, 54);
        FIn25.Name = "FIn25";
        FIn25.Size = new System.Drawing.Size(39, 30);
        FIn25.TabIndex = 45;
        FIn25.Tag = "25";
        FIn25.Text = "FIn25";
        FIn25.UseVisualStyleBackColor = true;
        FIn25.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn16
        // 
        FIn16.AutoSize = true;
        FIn16.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn16.Location = new System.Drawing.Point(559, 20);
        FIn16.Name = "FIn16";
        FIn16.Size = new System.Drawing.Size(39, 30);
        FIn16.TabIndex = 37;
        FIn16.Tag = "16";
        FIn16.Text = "FIn16";
        FIn16.UseVisualStyleBackColor = true;
        FIn16.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn17
        // 
        FIn17.AutoSize = true;
        FIn17.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn17.Location = new System.Drawing.Point(595, 20);
        FIn17.Name = "FIn17";
        FIn17.Size = new System.Drawing.Size(39, 30);
        FIn17.TabIndex = 38;
        FIn17.Tag = "17";
        FIn17.Text = "FIn17";
        FIn17.UseVisualStyleBackColor = true;
        FIn17.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn18
        // 
        FIn18.AutoSize = true;
        FIn18.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn18.Location = new System.Drawing.Point(632, 20);
        FIn18.Name = "FIn18";
        FIn18.Size = new System.Drawing.Size(39, 30);
        FIn18.TabIndex = 39;
        FIn18.Tag = "18";
        FIn18.Text = "FIn18";
        FIn18.UseVisualStyleBackColor = true;
        FIn18.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn19
        // 
        FIn19.AutoSize = true;
        FIn19.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn19.Location = new System.Drawing.Point(670, 20);
        FIn19.Name = "FIn19";
        FIn19.Size = new System.Drawing.Size(39, 30);
        FIn19.TabIndex = 40;
        FIn19.Tag = "19";
        FIn19.Text = "FIn19";
        FIn19.UseVisualStyleBackColor = true;
        FIn19.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn20
        // 
        FIn20.AutoSize = true;
        FIn20.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn20.Location = new System.Drawing.Point(708, 20);
        FIn20.Name = "FIn20";
        FIn20.Size = new System.Drawing.Size(39, 30);
        FIn20.TabIndex = 41;
        FIn20.Tag = "20";
        FIn20.Text = "FIn20";
        FIn20.UseVisualStyleBackColor = true;
        FIn20.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn21
        // 
        FIn21.AutoSize = true;
        FIn21.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn21.Location = new System.Drawing.Point(6, 54);
        FIn21.Name = "FIn21";
        FIn21.Size = new System.Drawing.Size(39, 30);
        FIn21.TabIndex = 42;
        FIn21.Tag = "21";
        FIn21.Text = "FIn21";
        FIn21.UseVisualStyleBackColor = true;
        FIn21.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn22
        // 
        FIn22.AutoSize = true;
        FIn22.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn22.Location = new System.Drawing.Point(45, 54);
        FIn22.Name = "FIn22";
        FIn22.Size = new System.Drawing.Size(39, 30);
        FIn22.TabIndex = 43;
        FIn22.Tag = "22";
        FIn22.Text = "FIn22";
        FIn22.UseVisualStyleBackColor = true;
        FIn22.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn23
        // 
        FIn23.AutoSize = true;
        FIn23.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn23.Location = new System.Drawing.Point(84, 54);
        FIn23.Name = "FIn23";
        FIn23.Size = new System.Drawing.Size(39, 30);
        FIn23.TabIndex = 44;
        FIn23.Tag = "23";
        FIn23.Text = "FIn23";
        FIn23.UseVisualStyleBackColor = true;
        FIn23.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn0
        // 
        FIn0.AutoSize = true;
        FIn0.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn0.Location = new System.Drawing.Point(9, 20);
        FIn0.Name = "FIn0";
        FIn0.Size = new System.Drawing.Size(33, 30);
        FIn0.TabIndex = 22;
        FIn0.Tag = "0";
        FIn0.Text = "FIn0";
        FIn0.UseVisualStyleBackColor = true;
        FIn0.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn1
        // 
        FIn1.AutoSize = true;
        FIn1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn1.Location = new System.Drawing.Point(41, 20);
        FIn1.Name = "FIn1";
        FIn1.Size = new System.Drawing.Size(33, 30);
        FIn1.TabIndex = 21;
        FIn1.Tag = "1";
        FIn1.Text = "FIn1";
        FIn1.UseVisualStyleBackColor = true;
        FIn1.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn2
        // 
        FIn2.AutoSize = true;
        FIn2.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn2.Location = new System.Drawing.Point(74, 20);
        FIn2.Name = "FIn2";
        FIn2.Size = new System.Drawing.Size(33, 30);
        FIn2.TabIndex = 23;
        FIn2.Tag = "2";
        FIn2.Text = "FIn2";
        FIn2.UseVisualStyleBackColor = true;
        FIn2.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn3
        // 
        FIn3.AutoSize = true;
        FIn3.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn3.Location = new System.Drawing.Point(107, 20);
        FIn3.Name = "FIn3";
        FIn3.Size = new System.Drawing.Size(33, 30);
        FIn3.TabIndex = 24;
        FIn3.Tag = "3";
        FIn3.Text = "FIn3";
        FIn3.UseVisualStyleBackColor = true;
        FIn3.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn4
        // 
        FIn4.AutoSize = true;
        FIn4.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn4.Location = new System.Drawing.Point(140, 20);
        FIn4.Name = "FIn4";
        FIn4.Size = new System.Drawing.Size(33, 30);
        FIn4.TabIndex = 25;
        FIn4.Tag = "4";
        FIn4.Text = "FIn4";
        FIn4.UseVisualStyleBackColor = true;
        FIn4.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn5
        // 
        FIn5.AutoSize = true;
        FIn5.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn5.Location = new System.Drawing.Point(173, 20);
        FIn5.Name = "FIn5";
        FIn5.Size = new System.Drawing.Size(33, 30);
        FIn5.TabIndex = 26;
        FIn5.Tag = "5";
        FIn5.Text = "FIn5";
        FIn5.UseVisualStyleBackColor = true;
        FIn5.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn6
        // 
        FIn6.AutoSize = true;
        FIn6.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn6.Location = new System.Drawing.Point(206, 20);
        FIn6.Name = "FIn6";
        FIn6.Size = new System.Drawing.Size(33, 30);
        FIn6.TabIndex = 27;
        FIn6.Tag = "6";
        FIn6.Text = "FIn6";
        FIn6.UseVisualStyleBackColor = true;
        FIn6.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn7
        // 
        FIn7.AutoSize = true;
        FIn7.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn7.Location = new System.Drawing.Point(239, 20);
        FIn7.Name = "FIn7";
        FIn7.Size = new System.Drawing.Size(33, 30);
        FIn7.TabIndex = 28;
        FIn7.Tag = "7";
        FIn7.Text = "FIn7";
        FIn7.UseVisualStyleBackColor = true;
        FIn7.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn8
        // 
        FIn8.AutoSize = true;
        FIn8.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn8.Location = new System.Drawing.Point(270, 20);
        FIn8.Name = "FIn8";
        FIn8.Size = new System.Drawing.Size(33, 30);
        FIn8.TabIndex = 29;
        FIn8.Tag = "8";
        FIn8.Text = "FIn8";
        FIn8.UseVisualStyleBackColor = true;
        FIn8.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn9
        // 
        FIn9.AutoSize = true;
        FIn9.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn9.Location = new System.Drawing.Point(303, 20);
        FIn9.Name = "FIn9";
        FIn9.Size = new System.Drawing.Size(33, 30);
        FIn9.TabIndex = 30;
        FIn9.Tag = "9";
        FIn9.Text = "FIn9";
        FIn9.UseVisualStyleBackColor = true;
        FIn9.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn10
        // 
        FIn10.AutoSize = true;
        FIn10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn10.Location = new System.Drawing.Point(336, 20);
        FIn10.Name = "FIn10";
        FIn10.Size = new System.Drawing.Size(39, 30);
        FIn10.TabIndex = 31;
        FIn10.Tag = "10";
        FIn10.Text = "FIn10";
        FIn10.UseVisualStyleBackColor = true;
        FIn10.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn11
        // 
        FIn11.AutoSize = true;
        FIn11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn11.Location = new System.Drawing.Point(375, 20);
        FIn11.Name = "FIn11";
        FIn11.Size = new System.Drawing.Size(39, 30);
        FIn11.TabIndex = 32;
        FIn11.Tag = "11";
        FIn11.Text = "FIn11";
        FIn11.UseVisualStyleBackColor = true;
        FIn11.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn12
        // 
        FIn12.AutoSize = true;
        FIn12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn12.Location = new System.Drawing.Point(411, 20);
        FIn12.Name = "FIn12";
        FIn12.Size = new System.Drawing.Size(39, 30);
        FIn12.TabIndex = 33;
        FIn12.Tag = "12";
        FIn12.Text = "FIn12";
        FIn12.UseVisualStyleBackColor = true;
        FIn12.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn13
        // 
        FIn13.AutoSize = true;
        FIn13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn13.Location = new System.Drawing.Point(448, 20);
        FIn13.Name = "FIn13";
        FIn13.Size = new System.Drawing.Size(39, 30);
        FIn13.TabIndex = 34;
        FIn13.Tag = "13";
        FIn13.Text = "FIn13";
        FIn13.UseVisualStyleBackColor = true;
        FIn13.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn14
        // 
        FIn14.AutoSize = true;
        FIn14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn14.Location = new System.Drawing.Point(487, 20);
        FIn14.Name = "FIn14";
        FIn14.Size = new System.Drawing.Size(39, 30);
        FIn14.TabIndex = 35;
        FIn14.Tag = "14";
        FIn14.Text = "FIn14";
        FIn14.UseVisualStyleBackColor = true;
        FIn14.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // FIn15
        // 
        FIn15.AutoSize = true;
        FIn15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FIn15.Location = new System.Drawing.Point(527, 20);
        FIn15.Name = "FIn15";
        FIn15.Size = new System.Drawing.Size(39, 30);
        FIn15.TabIndex = 36;
        FIn15.Tag = "15";
        FIn15.Text = "FIn15";
        FIn15.UseVisualStyleBackColor = true;
        FIn15.CheckedChanged += new System.EventHandler(FS_CheckedChanged);
        // 
        // groupBox36
        // 
        groupBox36.Controls.Add(FOut15);
        groupBox36.Controls.Add(FOut14);
        groupBox36.Controls.Add(FOut13);
        groupBox36.Controls.Add(FOut12);
        groupBox36.Controls.Add(FOut11);
        groupBox36.Controls.Add(FOut10);
        groupBox36.Controls.Add(FOut9);
        groupBox36.Controls.Add(FOut8);
        groupBox36.Controls.Add(FOut7);
        groupBox36.Controls.Add(FOut6);
        groupBox36.Controls.Add(FOut5);
        groupBox36.Controls.Add(FOut4);
        groupBox36.Controls.Add(FOut3);
        groupBox36.Controls.Add(FOut2);
        groupBox36.Controls.Add(FOut1);
        groupBox36.Controls.Add(FOut0);
        groupBox36.Location = new System.Drawing.Point(141, 445);
        groupBox36.Name = "groupBox36";
        groupBox36.Size = new System.Drawing.Size(751, 57);
        groupBox36.TabIndex = 79;
        groupBox36.TabStop = false;
        groupBox36.Text = "随动控制";
        // 
        // FOut15
        // 
        FOut15.AutoSize = true;
        FOut15.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut15.Location = new System.Drawing.Point(666, 20);
        FOut15.Name = "FOut15";
        FOut15.Size = new System.Drawing.Size(45, 30);
        FOut15.TabIndex = 84;
        FOut15.Tag = "64";
        FOut15.Text = "FOut15";
        FOut15.UseVisualStyleBackColor = true;
        // 
        // FOut14
        // 
        FOut14.AutoSize = true;
        FOut14.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut14.Location = new System.Drawing.Point(618, 20);
        FOut14.Name = "FOut14";
        FOut14.Size = new System.Drawing.Size(45, 30);
        FOut14.TabIndex = 83;
        FOut14.Tag = "63";
        FOut14.Text = "FOut14";
        FOut14.UseVisualStyleBackColor = true;
        // 
        // FOut13
        // 
        FOut13.AutoSize = true;
        FOut13.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut13.Location = new System.Drawing.Point(570, 20);
        FOut13.Name = "FOut13";
        FOut13.Size = new System.Drawing.Size(45, 30);
        FOut13.TabIndex = 82;
        FOut13.Tag = "62";
        FOut13.Text = "FOut13";
        FOut13.UseVisualStyleBackColor = true;
        // 
        // FOut12
        // 
        FOut12.AutoSize = true;
        FOut12.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut12.Location = new System.Drawing.Point(522, 20);
        FOut12.Name = "FOut12";
        FOut12.Size = new System.Drawing.Size(45, 30);
        FOut12.TabIndex = 81;
        FOut12.Tag = "61";
        FOut12.Text = "FOut12";
        FOut12.UseVisualStyleBackColor = true;
        // 
        // FOut11
        // 
        FOut11.AutoSize = true;
        FOut11.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut11.Location = new System.Drawing.Point(474, 20);
        FOut11.Name = "FOut11";
        FOut11.Size = new System.Drawing.Size(45, 30);
        FOut11.TabIndex = 80;
        FOut11.Tag = "60";
        FOut11.Text = "FOut11";
        FOut11.UseVisualStyleBackColor = true;
        // 
        // FOut10
        // 
        FOut10.AutoSize = true;
        FOut10.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut10.Location = new System.Drawing.Point(426, 20);
        FOut10.Name = "FOut10";
        FOut10.Size = new System.Drawing.Size(45, 30);
        FOut10.TabIndex = 79;
        FOut10.Tag = "59";
        FOut10.Text = "FOut10";
        FOut10.UseVisualStyleBackColor = true;
        // 
        // FOut9
        // 
        FOut9.AutoSize = true;
        FOut9.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut9.Location = new System.Drawing.Point(384, 20);
        FOut9.Name = "FOut9";
        FOut9.Size = new System.Drawing.Size(39, 30);
        FOut9.TabIndex = 78;
        FOut9.Tag = "58";
        FOut9.Text = "FOut9";
        FOut9.UseVisualStyleBackColor = true;
        // 
        // FOut8
        // 
        FOut8.AutoSize = true;
        FOut8.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut8.Location = new System.Drawing.Point(342, 20);
        FOut8.Name = "FOut8";
        FOut8.Size = new System.Drawing.Size(39, 30);
        FOut8.TabIndex = 77;
        FOut8.Tag = "57";
        FOut8.Text = "FOut8";
        FOut8.UseVisualStyleBackColor = true;
        // 
        // FOut7
        // 
        FOut7.AutoSize = true;
        FOut7.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut7.Location = new System.Drawing.Point(300, 20);
        FOut7.Name = "FOut7";
        FOut7.Size = new System.Drawing.Size(39, 30);
        FOut7.TabIndex = 76;
        FOut7.Tag = "56";
        FOut7.Text = "FOut7";
        FOut7.UseVisualStyleBackColor = true;
        // 
        // FOut6
        // 
        FOut6.AutoSize = true;
        FOut6.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut6.Location = new System.Drawing.Point(258, 20);
        FOut6.Name = "FOut6";
        FOut6.Size = new System.Drawing.Size(39, 30);
        FOut6.TabIndex = 75;
        FOut6.Tag = "55";
        FOut6.Text = "FOut6";
        FOut6.UseVisualStyleBackColor = true;
        // 
        // FOut5
        // 
        FOut5.AutoSize = true;
        FOut5.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut5.Location = new System.Drawing.Point(216, 20);
        FOut5.Name = "FOut5";
        FOut5.Size = new System.Drawing.Size(39, 30);
        FOut5.TabIndex = 74;
        FOut5.Tag = "54";
        FOut5.Text = "FOut5";
        FOut5.UseVisualStyleBackColor = true;
        // 
        // FOut4
        // 
        FOut4.AutoSize = true;
        FOut4.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut4.Location = new System.Drawing.Point(174, 20);
        FOut4.Name = "FOut4";
        FOut4.Size = new System.Drawing.Size(39, 30);
        FOut4.TabIndex = 73;
        FOut4.Tag = "53";
        FOut4.Text = "FOut4";
        FOut4.UseVisualStyleBackColor = true;
        // 
        // FOut3
        // 
        FOut3.AutoSize = true;
        FOut3.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut3.Location = new System.Drawing.Point(132, 20);
        FOut3.Name = "FOut3";
        FOut3.Size = new System.Drawing.Size(39, 30);
        FOut3.TabIndex = 72;
        FOut3.Tag = "52";
        FOut3.Text = "FOut3";
        FOut3.UseVisualStyleBackColor = true;
        // 
        // FOut2
        // 
        FOut2.AutoSize = true;
        FOut2.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut2.Location = new System.Drawing.Point(90, 20);
        FOut2.Name = "FOut2";
        FOut2.Size = new System.Drawing.Size(39, 30);
        FOut2.TabIndex = 71;
        FOut2.Tag = "51";
        FOut2.Text = "FOut2";
        FOut2.UseVisualStyleBackColor = true;
        // 
        // FOut1
        // 
        FOut1.AutoSize = true;
        FOut1.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut1.Location = new System.Drawing.Point(48, 20);
        FOut1.Name = "FOut1";
        FOut1.Size = new System.Drawing.Size(39, 30);
        FOut1.TabIndex = 70;
        FOut1.Tag = "50";
        FOut1.Text = "FOut1";
        FOut1.UseVisualStyleBackColor = true;
        // 
        // FOut0
        // 
        FOut0.AutoSize = true;
        FOut0.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
        FOut0.Location = new System.Drawing.Point(6, 20);
        FOut0.Name = "FOut0";
        FOut0.Size = new System.Drawing.Size(39, 30);
        FOut0.TabIndex = 69;
        FOut0.Tag = "49";
        FOut0.Text = "FOut0";
        FOut0.UseVisualStyleBackColor = true;
        // 
        // FormLambda22E_04
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        ClientSize = new System.Drawing.Size(926, 537);
        Controls.Add(groupBox36);
        Controls.Add(groupBox35);
        Controls.Add(flowLayoutPanel16);
        Controls.Add(X37);
        Controls.Add(flowLayoutPanel17);
        Controls.Add(flowLayoutPanel15);
        Controls.Add(X36);
        Controls.Add(flowLayoutPanel14);
        Controls.Add(flowLayoutPanel13);
        Controls.Add(tabControl1);
        Controls.Add(groupBox6);
        Controls.Add(groupBox14);
        Controls.Add(communication);
        Controls.Add(CYCLE);
        Controls.Add(button1);
        Controls.Add(Parameters);
        Controls.Add(statusStrip1);
        Controls.Add(Comm);
        Controls.Add(lblTypeName);
        Controls.Add(AVC);
        Controls.Add(flowLayoutPanel9);
        Controls.Add(flowLayoutPanel8);
        Controls.Add(flowLayoutPanel7);
        Controls.Add(flowLayoutPanel6);
        Controls.Add(flowLayoutPanel5);
        Controls.Add(flowLayoutPanel4);
        Controls.Add(flowLayoutPanel3);
        Controls.Add(flowLayoutPanel2);
        Controls.Add(flowLayoutPanel1);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
        Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        MaximizeBox = false;
        Name = "FormLambda22E_04";
        Text = "Lambda 仿真器";
        flowLayoutPanel1.ResumeLayout(false);
        flowLayoutPanel1.PerformLayout();
        flowLayoutPanel2.ResumeLayout(false);
        flowLayoutPanel2.PerformLayout();
        flowLayoutPanel3.ResumeLayout(false);
        flowLayoutPanel3.PerformLayout();
        flowLayoutPanel4.ResumeLayout(false);
        flowLayoutPanel4.PerformLayout();
        flowLayoutPanel5.ResumeLayout(false);
        flowLayoutPanel5.PerformLayout();
        flowLayoutPanel6.ResumeLayout(false);
        flowLayoutPanel6.PerformLayout();
        flowLayoutPanel7.ResumeLayout(false);
        flowLayoutPanel7.PerformLayout();
        flowLayoutPanel8.ResumeLayout(false);
        flowLayoutPanel8.PerformLayout();
        flowLayoutPanel9.ResumeLayout(false);
        flowLayoutPanel9.PerformLayout();
        groupBox6.ResumeLayout(false);
        flowLayoutPanel10.ResumeLayout(false);
        flowLayoutPanel11.ResumeLayout(false);
        groupBox14.ResumeLayout(false);
        flowLayoutPanel12.ResumeLayout(false);
        statusStrip1.ResumeLayout(false);
        statusStrip1.PerformLayout();
        tabControl1.ResumeLayout(false);
        tabPage1.ResumeLayout(false);
        groupBox9.ResumeLayout(false);
        groupBox9.PerformLayout();
        groupBox8.ResumeLayout(false);
        groupBox8.PerformLayout();
        groupBox7.ResumeLayout(false);
        groupBox7.PerformLayout();
        groupBox5.ResumeLayout(false);
        groupBox5.PerformLayout();
        tabPage2.ResumeLayout(false);
        groupBox13.ResumeLayout(false);
        groupBox13.PerformLayout();
        groupBox12.ResumeLayout(false);
        groupBox12.PerformLayout();
        groupBox11.ResumeLayout(false);
        groupBox11.PerformLayout();
        groupBox10.ResumeLayout(false);
        groupBox10.PerformLayout();
        tabPage3.ResumeLayout(false);
        groupBox21.ResumeLayout(false);
        groupBox21.PerformLayout();
        groupBox20.ResumeLayout(false);
        groupBox20.PerformLayout();
        groupBox19.ResumeLayout(false);
        groupBox19.PerformLayout();
        groupBox18.ResumeLayout(false);
        groupBox18.PerformLayout();
        tabPage4.ResumeLayout(false);
        groupBox4.ResumeLayout(false);
        groupBox4.PerformLayout();
        groupBox3.ResumeLayout(false);
        groupBox3.PerformLayout();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        tabPage5.ResumeLayout(false);
        groupBox15.ResumeLayout(false);
        groupBox15.PerformLayout();
        groupBox22.ResumeLayout(false);
        groupBox22.PerformLayout();
        groupBox17.ResumeLayout(false);
        groupBox17.PerformLayout();
        groupBox16.ResumeLayout(false);
        groupBox16.PerformLayout();
        tabPage6.ResumeLayout(false);
        groupBox26.ResumeLayout(false);
        groupBox26.PerformLayout();
        groupBox25.ResumeLayout(false);
        groupBox25.PerformLayout();
        groupBox24.ResumeLayout(false);
        groupBox24.PerformLayout();
        groupBox23.ResumeLayout(false);
        groupBox23.PerformLayout();
        tabPage7.ResumeLayout(false);
        groupBox30.ResumeLayout(false);
        groupBox30.PerformLayout();
        groupBox29.ResumeLayout(false);
        groupBox29.PerformLayout();
        groupBox28.ResumeLayout(false);
        groupBox28.PerformLayout();
        groupBox27.ResumeLayout(false);
        groupBox27.PerformLayout();
        tabPage8.ResumeLayout(false);
        groupBox34.ResumeLayout(false);
        groupBox34.PerformLayout();
        groupBox33.ResumeLayout(false);
        groupBox33.PerformLayout();
        groupBox32.ResumeLayout(false);
        groupBox32.PerformLayout();
        groupBox31.ResumeLayout(false);
        groupBox31.PerformLayout();
        flowLayoutPanel13.ResumeLayout(false);
        flowLayoutPanel13.PerformLayout();
        flowLayoutPanel14.ResumeLayout(false);
        flowLayoutPanel14.PerformLayout();
        flowLayoutPanel15.ResumeLayout(false);
        flowLayoutPanel15.PerformLayout();
        flowLayoutPanel16.ResumeLayout(false);
        flowLayoutPanel16.PerformLayout();
        flowLayoutPanel17.ResumeLayout(false);
        flowLayoutPanel17.PerformLayout();
        groupBox35.ResumeLayout(false);
        groupBox35.PerformLayout();
        groupBox36.ResumeLayout(false);
        groupBox36.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
}
