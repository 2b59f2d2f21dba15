namespace Simulator
{
    partial class ParameterBox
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
            this.AxesParameters = new System.Windows.Forms.FlowLayoutPanel();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.UpdateSetting = new System.Windows.Forms.Button();
            this.AxesParameters.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // AxesParameters
            // 
            this.AxesParameters.Controls.Add(this.ButtonPanel);
            this.AxesParameters.Location = new System.Drawing.Point(12, 12);
            this.AxesParameters.Name = "AxesParameters";
            this.AxesParameters.Size = new System.Drawing.Size(824, 1100);
            this.AxesParameters.TabIndex = 0;
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.UpdateSetting);
            this.ButtonPanel.Location = new System.Drawing.Point(3, 3);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(190, 115);
            this.ButtonPanel.TabIndex = 5;
            // 
            // UpdateSetting
            // 
            this.UpdateSetting.Location = new System.Drawing.Point(30, 48);
            this.UpdateSetting.Name = "UpdateSetting";
            this.UpdateSetting.Size = new System.Drawing.Size(122, 29);
            this.UpdateSetting.TabIndex = 0;
            this.UpdateSetting.Text = "更新设置";
            this.UpdateSetting.UseVisualStyleBackColor = true;
            this.UpdateSetting.Click += new System.EventHandler(this.UpdateSettings);
            // 
            // ParameterBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(848, 396);
            this.Controls.Add(this.AxesParameters);
            this.Name = "ParameterBox";
            this.Text = "ParameterBox";
            this.AxesParameters.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel AxesParameters;
        private System.Windows.Forms.Panel ButtonPanel;
        private System.Windows.Forms.Button UpdateSetting;
    }
}
