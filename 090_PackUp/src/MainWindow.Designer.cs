namespace PackUp
{
    using System;
    using System.Collections.Generic;
    using Packup.Library;

    partial class MainWindow
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.splitMachine = new System.Windows.Forms.SplitContainer();
            this.machineModel = new System.Windows.Forms.TextBox();
            this.machineModelLabel = new System.Windows.Forms.Label();
            this.backUpButton = new System.Windows.Forms.Button();
            this.packUpName = new System.Windows.Forms.TextBox();
            this.backUpPath = new System.Windows.Forms.TextBox();
            this.softWareName = new System.Windows.Forms.Label();
            this.softWarePath = new System.Windows.Forms.Label();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.reservedUser = new System.Windows.Forms.CheckBox();
            this.reservedManufacturer = new System.Windows.Forms.CheckBox();
            this.Tips = new System.Windows.Forms.Label();
            this.startUp = new System.Windows.Forms.ComboBox();
            this.language = new System.Windows.Forms.ComboBox();
            this.startMelroRix = new System.Windows.Forms.CheckBox();
            this.selectLanguage = new System.Windows.Forms.CheckBox();
            this.Other = new System.Windows.Forms.Label();
            this.AutoStart = new System.Windows.Forms.Label();
            this.Param = new System.Windows.Forms.Label();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.AdvancedSetting = new System.Windows.Forms.Label();
            this.btnAdvance = new System.Windows.Forms.Button();
            this.build = new System.Windows.Forms.Button();
            this.cbxOpenPacketDir = new System.Windows.Forms.CheckBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnClose = new System.Windows.Forms.Button();
            this.proc = new System.Windows.Forms.Label();
            this.Processing = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.checkEnv = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMachine)).BeginInit();
            this.splitMachine.Panel1.SuspendLayout();
            this.splitMachine.Panel2.SuspendLayout();
            this.splitMachine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.cbxOpenPacketDir);
            this.splitContainer1.Panel2.Controls.Add(this.progressBar);
            this.splitContainer1.Panel2.Controls.Add(this.btnClose);
            this.splitContainer1.Panel2.Controls.Add(this.proc);
            this.splitContainer1.Panel2.Controls.Add(this.Processing);
            this.splitContainer1.Panel2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainer1.Size = new System.Drawing.Size(564, 649);
            this.splitContainer1.SplitterDistance = 460;
            this.splitContainer1.SplitterWidth = 7;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.splitMachine);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer3.Size = new System.Drawing.Size(564, 460);
            this.splitContainer3.SplitterDistance = 135;
            this.splitContainer3.SplitterWidth = 7;
            this.splitContainer3.TabIndex = 0;
            // 
            // splitMachine
            // 
            this.splitMachine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMachine.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitMachine.IsSplitterFixed = true;
            this.splitMachine.Location = new System.Drawing.Point(0, 0);
            this.splitMachine.Margin = new System.Windows.Forms.Padding(4, 20, 4, 5);
            this.splitMachine.Name = "splitMachine";
            this.splitMachine.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMachine.Panel1
            // 
            this.splitMachine.Panel1.Controls.Add(this.machineModel);
            this.splitMachine.Panel1.Controls.Add(this.machineModelLabel);
            this.splitMachine.Panel1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitMachine.Panel1MinSize = 55;
            // 
            // splitMachine.Panel2
            // 
            this.splitMachine.Panel2.Controls.Add(this.backUpButton);
            this.splitMachine.Panel2.Controls.Add(this.packUpName);
            this.splitMachine.Panel2.Controls.Add(this.backUpPath);
            this.splitMachine.Panel2.Controls.Add(this.softWareName);
            this.splitMachine.Panel2.Controls.Add(this.softWarePath);
            this.splitMachine.Panel2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitMachine.Size = new System.Drawing.Size(564, 135);
            this.splitMachine.SplitterDistance = 55;
            this.splitMachine.SplitterWidth = 5;
            this.splitMachine.TabIndex = 0;
            // 
            // machineModel
            // 
            this.machineModel.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.machineModel.Location = new System.Drawing.Point(149, 25);
            this.machineModel.Margin = new System.Windows.Forms.Padding(7, 5, 4, 5);
            this.machineModel.Name = "machineModel";
            this.machineModel.Size = new System.Drawing.Size(310, 26);
            this.machineModel.TabIndex = 2;
            this.machineModel.LostFocus += new System.EventHandler(this.machineModel_LostFocus);
            // 
            // machineModelLabel
            // 
            this.machineModelLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.machineModelLabel.Location = new System.Drawing.Point(10, 25);
            this.machineModelLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.machineModelLabel.Name = "machineModelLabel";
            this.machineModelLabel.Size = new System.Drawing.Size(140, 28);
            this.machineModelLabel.TabIndex = 30;
            this.machineModelLabel.Text = "机床型号:";
            this.machineModelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // backUpButton
            // 
            this.backUpButton.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.backUpButton.Location = new System.Drawing.Point(468, 40);
            this.backUpButton.Margin = new System.Windows.Forms.Padding(0);
            this.backUpButton.Name = "backUpButton";
            this.backUpButton.Size = new System.Drawing.Size(87, 28);
            this.backUpButton.TabIndex = 5;
            this.backUpButton.Text = global::PackUp.Properties.Resources.Form_btn_Browse;
            this.backUpButton.UseVisualStyleBackColor = true;
            this.backUpButton.Click += new System.EventHandler(this.BackUpButton_Click);
            // 
            // packUpName
            // 
            this.packUpName.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.packUpName.Location = new System.Drawing.Point(149, 2);
            this.packUpName.Margin = new System.Windows.Forms.Padding(7, 5, 4, 5);
            this.packUpName.Name = "packUpName";
            this.packUpName.Size = new System.Drawing.Size(310, 26);
            this.packUpName.TabIndex = 3;
            this.packUpName.TextChanged += new System.EventHandler(this.PackUpName_TextChanged);
            // 
            // backUpPath
            // 
            this.backUpPath.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.backUpPath.Location = new System.Drawing.Point(149, 40);
            this.backUpPath.Margin = new System.Windows.Forms.Padding(7, 5, 4, 5);
            this.backUpPath.Name = "backUpPath";
            this.backUpPath.Size = new System.Drawing.Size(310, 26);
            this.backUpPath.TabIndex = 4;
            this.backUpPath.TextChanged += new System.EventHandler(this.BackUpPath_TextChanged_1);
            // 
            // softWareName
            // 
            this.softWareName.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.softWareName.Location = new System.Drawing.Point(10, 2);
            this.softWareName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.softWareName.Name = "softWareName";
            this.softWareName.Size = new System.Drawing.Size(140, 28);
            this.softWareName.TabIndex = 21;
            this.softWareName.Text = "安装包名称:";
            this.softWareName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // softWarePath
            // 
            this.softWarePath.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.softWarePath.Location = new System.Drawing.Point(10, 40);
            this.softWarePath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.softWarePath.Name = "softWarePath";
            this.softWarePath.Size = new System.Drawing.Size(140, 28);
            this.softWarePath.TabIndex = 20;
            this.softWarePath.Text = "安装包路径:";
            this.softWarePath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.IsSplitterFixed = true;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.checkEnv);
            this.splitContainer4.Panel1.Controls.Add(this.reservedUser);
            this.splitContainer4.Panel1.Controls.Add(this.reservedManufacturer);
            this.splitContainer4.Panel1.Controls.Add(this.Tips);
            this.splitContainer4.Panel1.Controls.Add(this.startUp);
            this.splitContainer4.Panel1.Controls.Add(this.language);
            this.splitContainer4.Panel1.Controls.Add(this.startMelroRix);
            this.splitContainer4.Panel1.Controls.Add(this.selectLanguage);
            this.splitContainer4.Panel1.Controls.Add(this.Other);
            this.splitContainer4.Panel1.Controls.Add(this.AutoStart);
            this.splitContainer4.Panel1.Controls.Add(this.Param);
            this.splitContainer4.Panel1.Controls.Add(this.lblLanguage);
            this.splitContainer4.Panel1.Controls.Add(this.AdvancedSetting);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.btnAdvance);
            this.splitContainer4.Panel2.Controls.Add(this.build);
            this.splitContainer4.Size = new System.Drawing.Size(564, 318);
            this.splitContainer4.SplitterDistance = 242;
            this.splitContainer4.SplitterWidth = 7;
            this.splitContainer4.TabIndex = 0;
            // 
            // reservedUser
            // 
            this.reservedUser.Location = new System.Drawing.Point(149, 121);
            this.reservedUser.Name = "reservedUser";
            this.reservedUser.Size = new System.Drawing.Size(310, 28);
            this.reservedUser.TabIndex = 34;
            this.reservedUser.Text = "保留本地用户设置";
            this.reservedUser.UseVisualStyleBackColor = true;
            this.reservedUser.CheckedChanged += new System.EventHandler(this.reservedUser_CheckedChanged);
            // 
            // reservedManufacturer
            // 
            this.reservedManufacturer.Location = new System.Drawing.Point(149, 98);
            this.reservedManufacturer.Name = "reservedManufacturer";
            this.reservedManufacturer.Size = new System.Drawing.Size(310, 28);
            this.reservedManufacturer.TabIndex = 33;
            this.reservedManufacturer.Text = "保留厂商设置";
            this.reservedManufacturer.UseVisualStyleBackColor = true;
            this.reservedManufacturer.CheckedChanged += new System.EventHandler(this.reservedManufacturer_CheckedChanged);
            // 
            // Tips
            // 
            this.Tips.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tips.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(182)))), ((int)(((byte)(42)))));
            this.Tips.Location = new System.Drawing.Point(104, 216);
            this.Tips.Name = "Tips";
            this.Tips.Size = new System.Drawing.Size(450, 60);
            this.Tips.TabIndex = 32;
            this.Tips.Text = "      注: 上述高级设置内容为各项目在软件安装过程中的默认值。";
            // 
            // startUp
            // 
            this.startUp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.startUp.FormattingEnabled = true;
            this.startUp.Items.AddRange(new object[] {
			global::PackUp.Properties.Resources.Form_cmb_None,
			global::PackUp.Properties.Resources.Form_chk_Complate,
			global::PackUp.Properties.Resources.Form_chk_Exclusive});
            this.startUp.Location = new System.Drawing.Point(149, 68);
            this.startUp.Name = "startUp";
            this.startUp.Size = new System.Drawing.Size(310, 28);
            this.startUp.TabIndex = 7;
            this.startUp.SelectedIndexChanged += new System.EventHandler(this.startUp_SelectedIndexChanged);
            // 
            // language
            // 
            this.language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.language.FormattingEnabled = true;
            this.language.Location = new System.Drawing.Point(149, 29);
            this.language.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.language.Name = "language";
            this.language.Size = new System.Drawing.Size(310, 28);
            this.language.TabIndex = 6;
            this.language.SelectionChangeCommitted += new System.EventHandler(this.language_SelectionChangeCommitted);
            // 
            // startMelroRix
            // 
            this.startMelroRix.Location = new System.Drawing.Point(149, 165);
            this.startMelroRix.Name = "startMelroRix";
            this.startMelroRix.Size = new System.Drawing.Size(310, 28);
            this.startMelroRix.TabIndex = 11;
            this.startMelroRix.Text = global::PackUp.Properties.Resources.Form_chk_StartUp;
            this.startMelroRix.UseVisualStyleBackColor = true;
            this.startMelroRix.CheckedChanged += new System.EventHandler(this.startMelroRix_CheckedChanged);
            // 
            // selectLanguage
            // 
            this.selectLanguage.Location = new System.Drawing.Point(149, 144);
            this.selectLanguage.Name = "selectLanguage";
            this.selectLanguage.Size = new System.Drawing.Size(310, 28);
            this.selectLanguage.TabIndex = 9;
            this.selectLanguage.Text = global::PackUp.Properties.Resources.Form_chk_Language;
            this.selectLanguage.UseVisualStyleBackColor = true;
            this.selectLanguage.CheckedChanged += new System.EventHandler(this.selectLanguage_CheckedChanged);
            // 
            // Other
            // 
            this.Other.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Other.Location = new System.Drawing.Point(10, 143);
            this.Other.Margin = new System.Windows.Forms.Padding(0);
            this.Other.Name = "Other";
            this.Other.Size = new System.Drawing.Size(140, 28);
            this.Other.TabIndex = 25;
            this.Other.Text = "其他:";
            this.Other.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AutoStart
            // 
            this.AutoStart.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AutoStart.Location = new System.Drawing.Point(10, 68);
            this.AutoStart.Margin = new System.Windows.Forms.Padding(0);
            this.AutoStart.Name = "AutoStart";
            this.AutoStart.Size = new System.Drawing.Size(140, 28);
            this.AutoStart.TabIndex = 24;
            this.AutoStart.Text = "开机自启动:";
            this.AutoStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Param
            // 
            this.Param.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Param.Location = new System.Drawing.Point(10, 99);
            this.Param.Margin = new System.Windows.Forms.Padding(0);
            this.Param.Name = "Param";
            this.Param.Size = new System.Drawing.Size(140, 28);
            this.Param.TabIndex = 23;
            this.Param.Text = "参数迁移:";
            this.Param.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLanguage
            // 
            this.lblLanguage.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanguage.Location = new System.Drawing.Point(10, 29);
            this.lblLanguage.Margin = new System.Windows.Forms.Padding(0);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(140, 28);
            this.lblLanguage.TabIndex = 22;
            this.lblLanguage.Text = "语言:";
            this.lblLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AdvancedSetting
            // 
            this.AdvancedSetting.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AdvancedSetting.Location = new System.Drawing.Point(10, 0);
            this.AdvancedSetting.Margin = new System.Windows.Forms.Padding(0);
            this.AdvancedSetting.Name = "AdvancedSetting";
            this.AdvancedSetting.Size = new System.Drawing.Size(140, 28);
            this.AdvancedSetting.TabIndex = 21;
            this.AdvancedSetting.Text = "高级设置:";
            this.AdvancedSetting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnAdvance
            // 
            this.btnAdvance.FlatAppearance.BorderSize = 0;
            this.btnAdvance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdvance.Image = global::PackUp.Properties.Resources.Open;
            this.btnAdvance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvance.Location = new System.Drawing.Point(37, 0);
            this.btnAdvance.Name = "btnAdvance";
            this.btnAdvance.Size = new System.Drawing.Size(108, 28);
            this.btnAdvance.TabIndex = 12;
            this.btnAdvance.Text = "      高级";
            this.btnAdvance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvance.UseVisualStyleBackColor = true;
            this.btnAdvance.Click += new System.EventHandler(this.btnAdvance_Click);
            // 
            // build
            // 
            this.build.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.build.Location = new System.Drawing.Point(468, 0);
            this.build.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.build.Name = "build";
            this.build.Size = new System.Drawing.Size(87, 28);
            this.build.TabIndex = 1;
            this.build.Text = global::PackUp.Properties.Resources.Form_btn_Packup;
            this.build.UseVisualStyleBackColor = true;
            this.build.Click += new System.EventHandler(this.Build_Click);
            // 
            // cbxOpenPacketDir
            // 
            this.cbxOpenPacketDir.AutoSize = true;
            this.cbxOpenPacketDir.Checked = true;
            this.cbxOpenPacketDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOpenPacketDir.Location = new System.Drawing.Point(13, 128);
            this.cbxOpenPacketDir.Name = "cbxOpenPacketDir";
            this.cbxOpenPacketDir.Size = new System.Drawing.Size(182, 24);
            this.cbxOpenPacketDir.TabIndex = 0;
            this.cbxOpenPacketDir.Text = global::PackUp.Properties.Resources.Form_chk_IsOpenBagDirectory;
            this.cbxOpenPacketDir.UseVisualStyleBackColor = true;
            this.cbxOpenPacketDir.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(51, 67);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(460, 15);
            this.progressBar.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(468, 125);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = global::PackUp.Properties.Resources.Form_btn_Close;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // proc
            // 
            this.proc.AutoEllipsis = true;
            this.proc.BackColor = System.Drawing.SystemColors.Control;
            this.proc.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proc.Location = new System.Drawing.Point(118, 39);
            this.proc.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.proc.Name = "proc";
            this.proc.Size = new System.Drawing.Size(328, 20);
            this.proc.TabIndex = 1;
            this.proc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Processing
            // 
            this.Processing.AutoSize = true;
            this.Processing.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Processing.Location = new System.Drawing.Point(46, 39);
            this.Processing.Name = "Processing";
            this.Processing.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Processing.Size = new System.Drawing.Size(68, 20);
            this.Processing.TabIndex = 0;
            this.Processing.Text = "正在执行:";
            this.Processing.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 21);
            this.textBox1.TabIndex = 0;
            // 
            // checkEnv
            // 
            this.checkEnv.Location = new System.Drawing.Point(149, 189);
            this.checkEnv.Name = "checkEnv";
            this.checkEnv.Size = new System.Drawing.Size(310, 28);
            this.checkEnv.TabIndex = 35;
            this.checkEnv.Text = "检测安装环境";
            this.checkEnv.UseVisualStyleBackColor = true;
            this.checkEnv.CheckedChanged += new System.EventHandler(this.checkEnv_CheckedChanged);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(564, 649);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1328, 1638);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(548, 185);
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "制作安装包";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.splitMachine.Panel1.ResumeLayout(false);
            this.splitMachine.Panel1.PerformLayout();
            this.splitMachine.Panel2.ResumeLayout(false);
            this.splitMachine.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMachine)).EndInit();
            this.splitMachine.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitMachine;
        private System.Windows.Forms.Button backUpButton;
        private System.Windows.Forms.Button build;
        private System.Windows.Forms.TextBox packUpName;
        private System.Windows.Forms.TextBox backUpPath;
        private System.Windows.Forms.Label softWareName;
        private System.Windows.Forms.Label softWarePath;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label Processing;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label proc;
        private System.Windows.Forms.CheckBox cbxOpenPacketDir;
        private System.Windows.Forms.Label AdvancedSetting;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.CheckBox startMelroRix;
        private System.Windows.Forms.CheckBox selectLanguage;
        private System.Windows.Forms.Label Other;
        private System.Windows.Forms.Label AutoStart;
        private System.Windows.Forms.Label Param;
        private System.Windows.Forms.TextBox machineModel;
        private System.Windows.Forms.Label machineModelLabel;
        private System.Windows.Forms.ComboBox startUp;
        private System.Windows.Forms.ComboBox language;
        private System.Windows.Forms.Label Tips;
        private System.Windows.Forms.Button btnAdvance;
        private System.Windows.Forms.CheckBox reservedUser;
        private System.Windows.Forms.CheckBox reservedManufacturer;
        private System.Windows.Forms.CheckBox checkEnv;
    }
}
