namespace Simulator
{
    partial class AxisPanel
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
            this.AxisGroup = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.CommandPPR = new System.Windows.Forms.TextBox();
            this.EncoderPPR = new System.Windows.Forms.TextBox();
            this.ZeroWidth = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.AxisGroup.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // AxisGroup
            // 
            this.AxisGroup.Controls.Add(this.flowLayoutPanel2);
            this.AxisGroup.Controls.Add(this.flowLayoutPanel1);
            this.AxisGroup.Location = new System.Drawing.Point(3, 3);
            this.AxisGroup.Name = "AxisGroup";
            this.AxisGroup.Size = new System.Drawing.Size(186, 111);
            this.AxisGroup.TabIndex = 0;
            this.AxisGroup.TabStop = false;
            this.AxisGroup.Text = "轴1";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.CommandPPR);
            this.flowLayoutPanel2.Controls.Add(this.EncoderPPR);
            this.flowLayoutPanel2.Controls.Add(this.ZeroWidth);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(119, 20);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(64, 87);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // CommandPPR
            // 
            this.CommandPPR.Location = new System.Drawing.Point(3, 3);
            this.CommandPPR.Name = "CommandPPR";
            this.CommandPPR.Size = new System.Drawing.Size(55, 21);
            this.CommandPPR.TabIndex = 0;
            this.CommandPPR.Text = "10000";
            // 
            // EncoderPPR
            // 
            this.EncoderPPR.Location = new System.Drawing.Point(3, 30);
            this.EncoderPPR.Name = "EncoderPPR";
            this.EncoderPPR.Size = new System.Drawing.Size(55, 21);
            this.EncoderPPR.TabIndex = 1;
            this.EncoderPPR.Text = "65536";
            // 
            // ZeroWidth
            // 
            this.ZeroWidth.Location = new System.Drawing.Point(3, 57);
            this.ZeroWidth.Name = "ZeroWidth";
            this.ZeroWidth.Size = new System.Drawing.Size(55, 21);
            this.ZeroWidth.TabIndex = 2;
            this.ZeroWidth.Text = "500";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 20);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(115, 87);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "每圈命令脉冲数:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 33);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 9, 3, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "每圈编码器脉冲数:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 60);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "零点信号宽度:";
            // 
            // AxisPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AxisGroup);
            this.Name = "AxisPanel";
            this.Size = new System.Drawing.Size(192, 117);
            this.AxisGroup.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox AxisGroup;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.TextBox CommandPPR;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox EncoderPPR;
        private System.Windows.Forms.TextBox ZeroWidth;
    }
}
