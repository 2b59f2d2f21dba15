namespace Simulator
{
    partial class ParameterBox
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
            this.AxesParameters.Size = new System.Drawing.Size(608, 362);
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
            this.ClientSize = new System.Drawing.Size(632, 386);
            this.Controls.Add(this.AxesParameters);
            this.Name = "ParameterBox";
            this.Text = "ParameterBox";
            this.AxesParameters.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel AxesParameters;
        private System.Windows.Forms.Button UpdateSetting;
        private System.Windows.Forms.Panel ButtonPanel;
    }
}
