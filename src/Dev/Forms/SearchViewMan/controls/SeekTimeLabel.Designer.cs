namespace DllSearchViewMan
{
    partial class SeekTimeLabel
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
            this.SpeedLabel = new System.Windows.Forms.Label();
            this.TimeLabel = new System.Windows.Forms.Label();
            this.PlayIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PlayIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // SpeedLabel
            // 
            this.SpeedLabel.BackColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.SpeedLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SpeedLabel.ForeColor = System.Drawing.Color.White;
            this.SpeedLabel.Location = new System.Drawing.Point(11, 0);
            this.SpeedLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SpeedLabel.Name = "SpeedLabel";
            this.SpeedLabel.Size = new System.Drawing.Size(47, 16);
            this.SpeedLabel.TabIndex = 0;
            this.SpeedLabel.Text = "x1/64";
            // 
            // TimeLabel
            // 
            this.TimeLabel.BackColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.TimeLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeLabel.ForeColor = System.Drawing.Color.Red;
            this.TimeLabel.Location = new System.Drawing.Point(58, 0);
            this.TimeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.TimeLabel.Name = "TimeLabel";
            this.TimeLabel.Size = new System.Drawing.Size(60, 16);
            this.TimeLabel.TabIndex = 1;
            this.TimeLabel.Text = "00:00:00";
            // 
            // PlayIcon
            // 
            this.PlayIcon.BackColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.PlayIcon.BackgroundImage = global::DllSearchViewMan.Properties.Resources.ForwardPlayIcon;
            this.PlayIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PlayIcon.Location = new System.Drawing.Point(0, 4);
            this.PlayIcon.Margin = new System.Windows.Forms.Padding(0);
            this.PlayIcon.Name = "PlayIcon";
            this.PlayIcon.Size = new System.Drawing.Size(11, 11);
            this.PlayIcon.TabIndex = 2;
            this.PlayIcon.TabStop = false;
            // 
            // SeekTimeLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.Controls.Add(this.PlayIcon);
            this.Controls.Add(this.TimeLabel);
            this.Controls.Add(this.SpeedLabel);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SeekTimeLabel";
            this.Size = new System.Drawing.Size(118, 16);
            ((System.ComponentModel.ISupportInitialize)(this.PlayIcon)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label SpeedLabel;
        private System.Windows.Forms.Label TimeLabel;
        private System.Windows.Forms.PictureBox PlayIcon;
    }
}
