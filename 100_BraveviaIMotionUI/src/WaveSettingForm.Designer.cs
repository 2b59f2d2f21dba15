namespace Bravevia.IMotion.UI
{
    partial class WaveSettingForm
    {
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaveSettingForm));
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.textBoxItem1 = new DevComponents.DotNetBar.TextBoxItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnSave = new DevComponents.DotNetBar.ButtonX();
            this.galleryContainer1 = new DevComponents.DotNetBar.GalleryContainer();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
            this.radioShowGridLine = new System.Windows.Forms.RadioButton();
            this.radioHideGridLine = new System.Windows.Forms.RadioButton();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.panelCustomColor = new System.Windows.Forms.FlowLayoutPanel();
            this.colorPickerButton1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton3 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton4 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton5 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton6 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton7 = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerButton8 = new DevComponents.DotNetBar.ColorPickerButton();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.pickerBackColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.cmbPaletteGroup = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.panelPaletteGroupColor = new System.Windows.Forms.FlowLayoutPanel();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.inputDisplayNum = new DevComponents.Editors.IntegerInput();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.inputCapacityNum = new DevComponents.Editors.IntegerInput();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.radioContinueCollecting = new System.Windows.Forms.RadioButton();
            this.radioStopCollecting = new System.Windows.Forms.RadioButton();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.cmbVerticalMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.superTabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.panelCustomColor.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.panelPaletteGroupColor.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputDisplayNum)).BeginInit();
            this.flowLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputCapacityNum)).BeginInit();
            this.flowLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonItem1
            // 
            resources.ApplyResources(this.buttonItem1, "buttonItem1");
            this.buttonItem1.GlobalItem = false;
            this.buttonItem1.Name = "buttonItem1";
            // 
            // buttonItem2
            // 
            resources.ApplyResources(this.buttonItem2, "buttonItem2");
            this.buttonItem2.GlobalItem = false;
            this.buttonItem2.Name = "buttonItem2";
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.itemContainer1, "itemContainer1");
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // textBoxItem1
            // 
            this.textBoxItem1.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxItem1.ButtonCustom.DisplayPosition")));
            this.textBoxItem1.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxItem1.ButtonCustom.Image")));
            this.textBoxItem1.ButtonCustom.Text = resources.GetString("textBoxItem1.ButtonCustom.Text");
            this.textBoxItem1.ButtonCustom.Tooltip = resources.GetString("textBoxItem1.ButtonCustom.Tooltip");
            this.textBoxItem1.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxItem1.ButtonCustom2.DisplayPosition")));
            this.textBoxItem1.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxItem1.ButtonCustom2.Image")));
            this.textBoxItem1.ButtonCustom2.Text = resources.GetString("textBoxItem1.ButtonCustom2.Text");
            this.textBoxItem1.ButtonCustom2.Tooltip = resources.GetString("textBoxItem1.ButtonCustom2.Tooltip");
            resources.ApplyResources(this.textBoxItem1, "textBoxItem1");
            this.textBoxItem1.GlobalItem = false;
            this.textBoxItem1.Name = "textBoxItem1";
            this.textBoxItem1.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSave.Name = "btnSave";
            this.btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // galleryContainer1
            // 
            this.galleryContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.galleryContainer1, "galleryContainer1");
            this.galleryContainer1.EnableGalleryPopup = false;
            this.galleryContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.galleryContainer1.MinimumSize = new System.Drawing.Size(150, 200);
            this.galleryContainer1.MultiLine = false;
            this.galleryContainer1.Name = "galleryContainer1";
            this.galleryContainer1.PopupUsesStandardScrollbars = false;
            this.galleryContainer1.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.galleryContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // superTabControl1
            // 
            resources.ApplyResources(this.superTabControl1, "superTabControl1");
            this.tableLayoutPanel2.SetColumnSpan(this.superTabControl1, 2);
            this.superTabControl1.ControlBox.Category = resources.GetString("superTabControl1.ControlBox.Category");
            this.superTabControl1.ControlBox.CloseBox.Category = resources.GetString("superTabControl1.ControlBox.CloseBox.Category");
            this.superTabControl1.ControlBox.CloseBox.CommandParameter = resources.GetObject("superTabControl1.ControlBox.CloseBox.CommandParameter");
            this.superTabControl1.ControlBox.CloseBox.Description = resources.GetString("superTabControl1.ControlBox.CloseBox.Description");
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            this.superTabControl1.ControlBox.CloseBox.Tag = resources.GetObject("superTabControl1.ControlBox.CloseBox.Tag");
            this.superTabControl1.ControlBox.CloseBox.Text = resources.GetString("superTabControl1.ControlBox.CloseBox.Text");
            this.superTabControl1.ControlBox.CloseBox.Tooltip = resources.GetString("superTabControl1.ControlBox.CloseBox.Tooltip");
            this.superTabControl1.ControlBox.CommandParameter = resources.GetObject("superTabControl1.ControlBox.CommandParameter");
            this.superTabControl1.ControlBox.Description = resources.GetString("superTabControl1.ControlBox.Description");
            this.superTabControl1.ControlBox.MenuBox.Category = resources.GetString("superTabControl1.ControlBox.MenuBox.Category");
            this.superTabControl1.ControlBox.MenuBox.CommandParameter = resources.GetObject("superTabControl1.ControlBox.MenuBox.CommandParameter");
            this.superTabControl1.ControlBox.MenuBox.Description = resources.GetString("superTabControl1.ControlBox.MenuBox.Description");
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.MenuBox.Tag = resources.GetObject("superTabControl1.ControlBox.MenuBox.Tag");
            this.superTabControl1.ControlBox.MenuBox.Text = resources.GetString("superTabControl1.ControlBox.MenuBox.Text");
            this.superTabControl1.ControlBox.MenuBox.Tooltip = resources.GetString("superTabControl1.ControlBox.MenuBox.Tooltip");
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.ControlBox.Tag = resources.GetObject("superTabControl1.ControlBox.Tag");
            this.superTabControl1.ControlBox.Text = resources.GetString("superTabControl1.ControlBox.Text");
            this.superTabControl1.ControlBox.Tooltip = resources.GetString("superTabControl1.ControlBox.Tooltip");
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItem1});
            // 
            // superTabControlPanel1
            // 
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Controls.Add(this.tableLayoutPanel1);
            this.superTabControlPanel1.Controls.Add(this.flowLayoutPanel2);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.TabItem = this.superTabItem1;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel6, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelX9, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panelCustomColor, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelX2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelX1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pickerBackColor, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelX4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelX3, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel3, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel4, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelX17, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel5, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelX7, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelX8, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cmbVerticalMode, 1, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel6
            // 
            resources.ApplyResources(this.flowLayoutPanel6, "flowLayoutPanel6");
            this.flowLayoutPanel6.Controls.Add(this.radioShowGridLine);
            this.flowLayoutPanel6.Controls.Add(this.radioHideGridLine);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            // 
            // radioShowGridLine
            // 
            resources.ApplyResources(this.radioShowGridLine, "radioShowGridLine");
            this.radioShowGridLine.Checked = true;
            this.radioShowGridLine.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.radioShowGridLine.Name = "radioShowGridLine";
            this.radioShowGridLine.TabStop = true;
            this.radioShowGridLine.UseVisualStyleBackColor = true;
            // 
            // radioHideGridLine
            // 
            resources.ApplyResources(this.radioHideGridLine, "radioHideGridLine");
            this.radioHideGridLine.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.radioHideGridLine.Name = "radioHideGridLine";
            this.radioHideGridLine.UseVisualStyleBackColor = true;
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Name = "labelX9";
            this.labelX9.WordWrap = true;
            // 
            // panelCustomColor
            // 
            resources.ApplyResources(this.panelCustomColor, "panelCustomColor");
            this.panelCustomColor.BackColor = System.Drawing.Color.Transparent;
            this.panelCustomColor.Controls.Add(this.colorPickerButton1);
            this.panelCustomColor.Controls.Add(this.colorPickerButton2);
            this.panelCustomColor.Controls.Add(this.colorPickerButton3);
            this.panelCustomColor.Controls.Add(this.colorPickerButton4);
            this.panelCustomColor.Controls.Add(this.colorPickerButton5);
            this.panelCustomColor.Controls.Add(this.colorPickerButton6);
            this.panelCustomColor.Controls.Add(this.colorPickerButton7);
            this.panelCustomColor.Controls.Add(this.colorPickerButton8);
            this.panelCustomColor.Name = "panelCustomColor";
            // 
            // colorPickerButton1
            // 
            resources.ApplyResources(this.colorPickerButton1, "colorPickerButton1");
            this.colorPickerButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.colorPickerButton1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton1.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton1.Image")));
            this.colorPickerButton1.Name = "colorPickerButton1";
            this.colorPickerButton1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton2
            // 
            resources.ApplyResources(this.colorPickerButton2, "colorPickerButton2");
            this.colorPickerButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton2.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton2.Image")));
            this.colorPickerButton2.Name = "colorPickerButton2";
            this.colorPickerButton2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton3
            // 
            resources.ApplyResources(this.colorPickerButton3, "colorPickerButton3");
            this.colorPickerButton3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton3.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton3.Image")));
            this.colorPickerButton3.Name = "colorPickerButton3";
            this.colorPickerButton3.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton4
            // 
            resources.ApplyResources(this.colorPickerButton4, "colorPickerButton4");
            this.colorPickerButton4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton4.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton4.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton4.Image")));
            this.colorPickerButton4.Name = "colorPickerButton4";
            this.colorPickerButton4.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton5
            // 
            resources.ApplyResources(this.colorPickerButton5, "colorPickerButton5");
            this.colorPickerButton5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton5.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton5.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton5.Image")));
            this.colorPickerButton5.Name = "colorPickerButton5";
            this.colorPickerButton5.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton6
            // 
            resources.ApplyResources(this.colorPickerButton6, "colorPickerButton6");
            this.colorPickerButton6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton6.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton6.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton6.Image")));
            this.colorPickerButton6.Name = "colorPickerButton6";
            this.colorPickerButton6.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton7
            // 
            resources.ApplyResources(this.colorPickerButton7, "colorPickerButton7");
            this.colorPickerButton7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton7.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton7.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton7.Image")));
            this.colorPickerButton7.Name = "colorPickerButton7";
            this.colorPickerButton7.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerButton8
            // 
            resources.ApplyResources(this.colorPickerButton8, "colorPickerButton8");
            this.colorPickerButton8.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton8.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton8.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton8.Image")));
            this.colorPickerButton8.Name = "colorPickerButton8";
            this.colorPickerButton8.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            this.labelX2.WordWrap = true;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            this.labelX1.WordWrap = true;
            // 
            // pickerBackColor
            // 
            resources.ApplyResources(this.pickerBackColor, "pickerBackColor");
            this.pickerBackColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.pickerBackColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.pickerBackColor.Image = ((System.Drawing.Image)(resources.GetObject("pickerBackColor.Image")));
            this.pickerBackColor.Name = "pickerBackColor";
            this.pickerBackColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.pickerBackColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            this.labelX4.WordWrap = true;
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            this.labelX3.WordWrap = true;
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.cmbPaletteGroup);
            this.flowLayoutPanel3.Controls.Add(this.panelPaletteGroupColor);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // cmbPaletteGroup
            // 
            resources.ApplyResources(this.cmbPaletteGroup, "cmbPaletteGroup");
            this.cmbPaletteGroup.DisplayMember = "Text";
            this.cmbPaletteGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPaletteGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaletteGroup.FormattingEnabled = true;
            this.cmbPaletteGroup.Name = "cmbPaletteGroup";
            this.cmbPaletteGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbPaletteGroup.SelectedValueChanged += new System.EventHandler(this.cmbPaletteGroup_SelectedValueChanged);
            // 
            // panelPaletteGroupColor
            // 
            resources.ApplyResources(this.panelPaletteGroupColor, "panelPaletteGroupColor");
            this.panelPaletteGroupColor.Controls.Add(this.labelX5);
            this.panelPaletteGroupColor.Controls.Add(this.labelX10);
            this.panelPaletteGroupColor.Controls.Add(this.labelX11);
            this.panelPaletteGroupColor.Controls.Add(this.labelX12);
            this.panelPaletteGroupColor.Controls.Add(this.labelX13);
            this.panelPaletteGroupColor.Controls.Add(this.labelX14);
            this.panelPaletteGroupColor.Controls.Add(this.labelX15);
            this.panelPaletteGroupColor.Name = "panelPaletteGroupColor";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackColor = System.Drawing.Color.Red;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Name = "labelX5";
            // 
            // labelX10
            // 
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.BackColor = System.Drawing.Color.Orange;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Name = "labelX10";
            // 
            // labelX11
            // 
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.BackColor = System.Drawing.Color.Yellow;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Name = "labelX11";
            // 
            // labelX12
            // 
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.BackColor = System.Drawing.Color.Green;
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Name = "labelX12";
            // 
            // labelX13
            // 
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.BackColor = System.Drawing.Color.Cyan;
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Name = "labelX13";
            // 
            // labelX14
            // 
            resources.ApplyResources(this.labelX14, "labelX14");
            this.labelX14.BackColor = System.Drawing.Color.Blue;
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Name = "labelX14";
            // 
            // labelX15
            // 
            resources.ApplyResources(this.labelX15, "labelX15");
            this.labelX15.BackColor = System.Drawing.Color.Violet;
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Name = "labelX15";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.inputDisplayNum);
            this.flowLayoutPanel1.Controls.Add(this.labelX16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // inputDisplayNum
            // 
            resources.ApplyResources(this.inputDisplayNum, "inputDisplayNum");
            this.inputDisplayNum.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inputDisplayNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputDisplayNum.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("inputDisplayNum.ButtonCalculator.DisplayPosition")));
            this.inputDisplayNum.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("inputDisplayNum.ButtonCalculator.Image")));
            this.inputDisplayNum.ButtonCalculator.Text = resources.GetString("inputDisplayNum.ButtonCalculator.Text");
            this.inputDisplayNum.ButtonCalculator.Tooltip = resources.GetString("inputDisplayNum.ButtonCalculator.Tooltip");
            this.inputDisplayNum.ButtonClear.DisplayPosition = ((int)(resources.GetObject("inputDisplayNum.ButtonClear.DisplayPosition")));
            this.inputDisplayNum.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("inputDisplayNum.ButtonClear.Image")));
            this.inputDisplayNum.ButtonClear.Text = resources.GetString("inputDisplayNum.ButtonClear.Text");
            this.inputDisplayNum.ButtonClear.Tooltip = resources.GetString("inputDisplayNum.ButtonClear.Tooltip");
            this.inputDisplayNum.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("inputDisplayNum.ButtonCustom.DisplayPosition")));
            this.inputDisplayNum.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("inputDisplayNum.ButtonCustom.Image")));
            this.inputDisplayNum.ButtonCustom.Text = resources.GetString("inputDisplayNum.ButtonCustom.Text");
            this.inputDisplayNum.ButtonCustom.Tooltip = resources.GetString("inputDisplayNum.ButtonCustom.Tooltip");
            this.inputDisplayNum.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("inputDisplayNum.ButtonCustom2.DisplayPosition")));
            this.inputDisplayNum.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("inputDisplayNum.ButtonCustom2.Image")));
            this.inputDisplayNum.ButtonCustom2.Text = resources.GetString("inputDisplayNum.ButtonCustom2.Text");
            this.inputDisplayNum.ButtonCustom2.Tooltip = resources.GetString("inputDisplayNum.ButtonCustom2.Tooltip");
            this.inputDisplayNum.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("inputDisplayNum.ButtonDropDown.DisplayPosition")));
            this.inputDisplayNum.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("inputDisplayNum.ButtonDropDown.Image")));
            this.inputDisplayNum.ButtonDropDown.Text = resources.GetString("inputDisplayNum.ButtonDropDown.Text");
            this.inputDisplayNum.ButtonDropDown.Tooltip = resources.GetString("inputDisplayNum.ButtonDropDown.Tooltip");
            this.inputDisplayNum.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("inputDisplayNum.ButtonFreeText.DisplayPosition")));
            this.inputDisplayNum.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("inputDisplayNum.ButtonFreeText.Image")));
            this.inputDisplayNum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.inputDisplayNum.ButtonFreeText.Text = resources.GetString("inputDisplayNum.ButtonFreeText.Text");
            this.inputDisplayNum.ButtonFreeText.Tooltip = resources.GetString("inputDisplayNum.ButtonFreeText.Tooltip");
            this.inputDisplayNum.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.inputDisplayNum.MinValue = 1;
            this.inputDisplayNum.Name = "inputDisplayNum";
            this.inputDisplayNum.Value = 3000;
            // 
            // labelX16
            // 
            resources.ApplyResources(this.labelX16, "labelX16");
            this.labelX16.BackColor = System.Drawing.Color.Transparent;
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Name = "labelX16";
            // 
            // flowLayoutPanel4
            // 
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.flowLayoutPanel4.Controls.Add(this.inputCapacityNum);
            this.flowLayoutPanel4.Controls.Add(this.labelX6);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // inputCapacityNum
            // 
            resources.ApplyResources(this.inputCapacityNum, "inputCapacityNum");
            this.inputCapacityNum.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inputCapacityNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputCapacityNum.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("inputCapacityNum.ButtonCalculator.DisplayPosition")));
            this.inputCapacityNum.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("inputCapacityNum.ButtonCalculator.Image")));
            this.inputCapacityNum.ButtonCalculator.Text = resources.GetString("inputCapacityNum.ButtonCalculator.Text");
            this.inputCapacityNum.ButtonCalculator.Tooltip = resources.GetString("inputCapacityNum.ButtonCalculator.Tooltip");
            this.inputCapacityNum.ButtonClear.DisplayPosition = ((int)(resources.GetObject("inputCapacityNum.ButtonClear.DisplayPosition")));
            this.inputCapacityNum.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("inputCapacityNum.ButtonClear.Image")));
            this.inputCapacityNum.ButtonClear.Text = resources.GetString("inputCapacityNum.ButtonClear.Text");
            this.inputCapacityNum.ButtonClear.Tooltip = resources.GetString("inputCapacityNum.ButtonClear.Tooltip");
            this.inputCapacityNum.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("inputCapacityNum.ButtonCustom.DisplayPosition")));
            this.inputCapacityNum.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("inputCapacityNum.ButtonCustom.Image")));
            this.inputCapacityNum.ButtonCustom.Text = resources.GetString("inputCapacityNum.ButtonCustom.Text");
            this.inputCapacityNum.ButtonCustom.Tooltip = resources.GetString("inputCapacityNum.ButtonCustom.Tooltip");
            this.inputCapacityNum.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("inputCapacityNum.ButtonCustom2.DisplayPosition")));
            this.inputCapacityNum.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("inputCapacityNum.ButtonCustom2.Image")));
            this.inputCapacityNum.ButtonCustom2.Text = resources.GetString("inputCapacityNum.ButtonCustom2.Text");
            this.inputCapacityNum.ButtonCustom2.Tooltip = resources.GetString("inputCapacityNum.ButtonCustom2.Tooltip");
            this.inputCapacityNum.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("inputCapacityNum.ButtonDropDown.DisplayPosition")));
            this.inputCapacityNum.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("inputCapacityNum.ButtonDropDown.Image")));
            this.inputCapacityNum.ButtonDropDown.Text = resources.GetString("inputCapacityNum.ButtonDropDown.Text");
            this.inputCapacityNum.ButtonDropDown.Tooltip = resources.GetString("inputCapacityNum.ButtonDropDown.Tooltip");
            this.inputCapacityNum.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("inputCapacityNum.ButtonFreeText.DisplayPosition")));
            this.inputCapacityNum.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("inputCapacityNum.ButtonFreeText.Image")));
            this.inputCapacityNum.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.inputCapacityNum.ButtonFreeText.Text = resources.GetString("inputCapacityNum.ButtonFreeText.Text");
            this.inputCapacityNum.ButtonFreeText.Tooltip = resources.GetString("inputCapacityNum.ButtonFreeText.Tooltip");
            this.inputCapacityNum.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            this.inputCapacityNum.MinValue = 1;
            this.inputCapacityNum.Name = "inputCapacityNum";
            this.inputCapacityNum.Value = 50000;
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Name = "labelX6";
            // 
            // labelX17
            // 
            resources.ApplyResources(this.labelX17, "labelX17");
            this.labelX17.BackColor = System.Drawing.Color.Transparent;
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Name = "labelX17";
            this.labelX17.WordWrap = true;
            // 
            // flowLayoutPanel5
            // 
            resources.ApplyResources(this.flowLayoutPanel5, "flowLayoutPanel5");
            this.flowLayoutPanel5.Controls.Add(this.radioContinueCollecting);
            this.flowLayoutPanel5.Controls.Add(this.radioStopCollecting);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            // 
            // radioContinueCollecting
            // 
            resources.ApplyResources(this.radioContinueCollecting, "radioContinueCollecting");
            this.radioContinueCollecting.Checked = true;
            this.radioContinueCollecting.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.radioContinueCollecting.Name = "radioContinueCollecting";
            this.radioContinueCollecting.TabStop = true;
            this.radioContinueCollecting.UseVisualStyleBackColor = true;
            // 
            // radioStopCollecting
            // 
            resources.ApplyResources(this.radioStopCollecting, "radioStopCollecting");
            this.radioStopCollecting.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.radioStopCollecting.Name = "radioStopCollecting";
            this.radioStopCollecting.UseVisualStyleBackColor = true;
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Name = "labelX7";
            this.labelX7.WordWrap = true;
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Name = "labelX8";
            this.labelX8.WordWrap = true;
            // 
            // cmbVerticalMode
            // 
            resources.ApplyResources(this.cmbVerticalMode, "cmbVerticalMode");
            this.cmbVerticalMode.DisplayMember = "Text";
            this.cmbVerticalMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVerticalMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVerticalMode.FormattingEnabled = true;
            this.cmbVerticalMode.Name = "cmbVerticalMode";
            this.cmbVerticalMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // superTabItem1
            // 
            this.superTabItem1.AttachedControl = this.superTabControlPanel1;
            resources.ApplyResources(this.superTabItem1, "superTabItem1");
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "superTabItem1";
            // 
            // superTabItem2
            // 
            resources.ApplyResources(this.superTabItem2, "superTabItem2");
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.superTabControl1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnSave, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // WaveSettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            this.Controls.Add(this.tableLayoutPanel2);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaveSettingForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.WaveSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.superTabControlPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.panelCustomColor.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.panelPaletteGroupColor.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputDisplayNum)).EndInit();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputCapacityNum)).EndInit();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnSave;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.TextBoxItem textBoxItem1;
        private DevComponents.DotNetBar.GalleryContainer galleryContainer1;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem superTabItem1;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbPaletteGroup;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.FlowLayoutPanel panelCustomColor;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton2;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton3;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton4;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton5;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton6;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton7;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton8;
        private DevComponents.DotNetBar.ColorPickerButton pickerBackColor;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.LabelX labelX15;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.Editors.IntegerInput inputDisplayNum;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbVerticalMode;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.Editors.IntegerInput inputCapacityNum;
        private DevComponents.DotNetBar.LabelX labelX9;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private DevComponents.DotNetBar.LabelX labelX17;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.RadioButton radioContinueCollecting;
        private System.Windows.Forms.RadioButton radioStopCollecting;
        private System.Windows.Forms.FlowLayoutPanel panelPaletteGroupColor;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.RadioButton radioShowGridLine;
        private System.Windows.Forms.RadioButton radioHideGridLine;
    }
}
