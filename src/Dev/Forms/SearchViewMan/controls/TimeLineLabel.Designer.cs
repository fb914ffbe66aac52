namespace DllSearchViewMan
{
    partial class TimeLineLabel
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Label
            // 
            this.Label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Label.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F);
            this.Label.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this.Label.Location = new System.Drawing.Point(1, 1);
            this.Label.Margin = new System.Windows.Forms.Padding(0);
            this.Label.Name = "Label";
            this.Label.Size = new System.Drawing.Size(99, 48);
            this.Label.TabIndex = 1;
            this.Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label.AutoEllipsis = true;
            // 
            // TimeLineLabel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Controls.Add(this.Label);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TimeLineLabel";
            this.Size = new System.Drawing.Size(100, 50);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TimeLineLabel_Paint);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label Label;
    }
}
