namespace DllSearchViewMan {
    partial class CustomTrackBar {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent() {
            this.panTime = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPlayTime = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.panTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTime
            // 
            this.panTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panTime.AutoSize = true;
            this.panTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panTime.BackColor = System.Drawing.Color.Transparent;
            this.panTime.Controls.Add(this.lblPlayTime);
            this.panTime.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.panTime.Location = new System.Drawing.Point(3, 3);
            this.panTime.Margin = new System.Windows.Forms.Padding(0);
            this.panTime.Name = "panTime";
            this.panTime.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.panTime.Size = new System.Drawing.Size(105, 14);
            this.panTime.TabIndex = 0;
            this.panTime.Resize += new System.EventHandler(this.panTime_Resize);
            // 
            // lblPlayTime
            // 
            this.lblPlayTime.AutoSize = true;
            this.lblPlayTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblPlayTime.Location = new System.Drawing.Point(0, 0);
            this.lblPlayTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblPlayTime.Name = "lblPlayTime";
            this.lblPlayTime.Size = new System.Drawing.Size(98, 14);
            this.lblPlayTime.TabIndex = 0;
            this.lblPlayTime.Text = "0:00:00/0:00:00";
            // 
            // lblSpeed
            // 
            this.lblSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.BackColor = System.Drawing.Color.Transparent;
            this.lblSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblSpeed.Location = new System.Drawing.Point(443, 5);
            this.lblSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.lblSpeed.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSpeed.Size = new System.Drawing.Size(37, 12);
            this.lblSpeed.TabIndex = 1;
            this.lblSpeed.Text = "x1▶";
            this.lblSpeed.Resize += new System.EventHandler(this.lblSpeed_Resize);
            // 
            // CustomTrackBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.panTime);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomTrackBar";
            this.Size = new System.Drawing.Size(477, 20);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CustomTrackBar_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomTrackBar_MouseDown);
            this.MouseLeave += new System.EventHandler(this.CustomTrackBar_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomTrackBar_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomTrackBar_MouseUp);
            this.Resize += new System.EventHandler(this.CustomTrackBar_Resize);
            this.panTime.ResumeLayout(false);
            this.panTime.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel panTime;
        private System.Windows.Forms.Label lblPlayTime;
        private System.Windows.Forms.Label lblSpeed;

    }
}
