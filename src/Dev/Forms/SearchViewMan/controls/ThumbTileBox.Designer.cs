namespace DllSearchViewMan
{
    partial class ThumbTileBox
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.Thumbnail = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.Thumbnail)).BeginInit();
            this.SuspendLayout();
            // 
            // Thumbnail
            // 
            this.Thumbnail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Thumbnail.BackColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.Thumbnail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Thumbnail.Location = new System.Drawing.Point(1, 1);
            this.Thumbnail.Margin = new System.Windows.Forms.Padding(0);
            this.Thumbnail.Name = "Thumbnail";
            this.Thumbnail.Size = new System.Drawing.Size(107, 66);
            this.Thumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Thumbnail.TabIndex = 0;
            this.Thumbnail.TabStop = false;
            this.Thumbnail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Thumbnail_MouseClick);
            // 
            // ThumbTileBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.Thumbnail);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ThumbTileBox";
            this.Size = new System.Drawing.Size(109, 68);
            ((System.ComponentModel.ISupportInitialize)(this.Thumbnail)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox Thumbnail;
    }
}
