namespace Bravevia.IMotion.UI
{
    partial class VibrationSuppressionSettingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VibrationSuppressionSettingForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelAxes = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFlushEEPRom = new DevComponents.DotNetBar.ButtonX();
            this.dgvVibrate = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Frequency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FilterWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Depth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Clear = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelAxes.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVibrate)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAxes
            // 
            resources.ApplyResources(this.panelAxes, "panelAxes");
            this.panelAxes.Controls.Add(this.radioButton1);
            this.panelAxes.Name = "panelAxes";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.btnFlushEEPRom);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnFlushEEPRom
            // 
            this.btnFlushEEPRom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFlushEEPRom.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.btnFlushEEPRom, "btnFlushEEPRom");
            this.btnFlushEEPRom.Name = "btnFlushEEPRom";
            this.btnFlushEEPRom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnFlushEEPRom.Click += new System.EventHandler(this.btnFlushEEPRom_Click);
            // 
            // dgvVibrate
            // 
            this.dgvVibrate.AllowUserToAddRows = false;
            this.dgvVibrate.AllowUserToDeleteRows = false;
            this.dgvVibrate.AllowUserToResizeColumns = false;
            this.dgvVibrate.AllowUserToResizeRows = false;
            this.dgvVibrate.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvVibrate.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvVibrate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvVibrate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Number,
            this.Frequency,
            this.FilterWidth,
            this.Depth,
            this.Clear});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvVibrate.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dgvVibrate, "dgvVibrate");
            this.dgvVibrate.EnableHeadersVisualStyles = false;
            this.dgvVibrate.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvVibrate.Name = "dgvVibrate";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvVibrate.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvVibrate.RowHeadersVisible = false;
            this.dgvVibrate.RowTemplate.Height = 23;
            this.dgvVibrate.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridVibrate_CellContentClick);
            this.dgvVibrate.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridVibrate_CellValidating);
            // 
            // Number
            // 
            this.Number.DataPropertyName = "Number";
            resources.ApplyResources(this.Number, "Number");
            this.Number.Name = "Number";
            this.Number.ReadOnly = true;
            this.Number.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Frequency
            // 
            this.Frequency.DataPropertyName = "Frequency";
            resources.ApplyResources(this.Frequency, "Frequency");
            this.Frequency.Name = "Frequency";
            this.Frequency.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // FilterWidth
            // 
            this.FilterWidth.DataPropertyName = "Width";
            resources.ApplyResources(this.FilterWidth, "FilterWidth");
            this.FilterWidth.Name = "FilterWidth";
            this.FilterWidth.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Depth
            // 
            this.Depth.DataPropertyName = "Depth";
            resources.ApplyResources(this.Depth, "Depth");
            this.Depth.Name = "Depth";
            this.Depth.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Clear
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.DarkGray;
            this.Clear.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Clear, "Clear");
            this.Clear.Name = "Clear";
            this.Clear.ReadOnly = true;
            this.Clear.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Clear.Text = "重置";
            this.Clear.UseColumnTextForButtonValue = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dgvVibrate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelAxes, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // VibrationSuppressionSettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "VibrationSuppressionSettingForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.VibrationSuppressionSettingForm_Load);
            this.panelAxes.ResumeLayout(false);
            this.panelAxes.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVibrate)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
