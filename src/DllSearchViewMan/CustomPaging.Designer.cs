namespace DllSearchViewMan
{
    partial class CustomPaging
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.panPage = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPreviewPage = new CommonCustomControlLib.CustomButtonEx();
            this.lblPage = new System.Windows.Forms.Label();
            this.btnNextPage = new CommonCustomControlLib.CustomButtonEx();
            this.panPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panPage
            // 
            this.panPage.AutoSize = true;
            this.panPage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panPage.Controls.Add(this.btnPreviewPage);
            this.panPage.Controls.Add(this.lblPage);
            this.panPage.Controls.Add(this.btnNextPage);
            this.panPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPage.Location = new System.Drawing.Point(0, 0);
            this.panPage.Margin = new System.Windows.Forms.Padding(0);
            this.panPage.Name = "panPage";
            this.panPage.Size = new System.Drawing.Size(179, 27);
            this.panPage.TabIndex = 37;
            // 
            // btnPreviewPage
            // 
            this.btnPreviewPage.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPreviewPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.btnPreviewPage.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.btnPreviewPage.BtnSelected = false;
            this.btnPreviewPage.ButtonState = CommonCustomControlLib.ButtonState.NORMAL;
            this.btnPreviewPage.ButtonToggled = false;
            this.btnPreviewPage.ISToggle = false;
            this.btnPreviewPage.Location = new System.Drawing.Point(3, 3);
            this.btnPreviewPage.ManualStateChange = false;
            this.btnPreviewPage.Name = "btnPreviewPage";
            this.btnPreviewPage.Size = new System.Drawing.Size(18, 21);
            this.btnPreviewPage.Style = 0;
            this.btnPreviewPage.TabIndex = 36;
            this.btnPreviewPage.Text = "customButtonEx1";
            this.btnPreviewPage.ToggleON = false;
            this.btnPreviewPage.ToolTipText = "";
            this.btnPreviewPage.UseVisualStyleBackColor = false;
            this.btnPreviewPage.Click += new System.EventHandler(this.btnPreviewPage_Click);
            // 
            // lblPage
            // 
            this.lblPage.AutoSize = true;
            this.lblPage.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.lblPage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.lblPage.Location = new System.Drawing.Point(27, 6);
            this.lblPage.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lblPage.Name = "lblPage";
            this.lblPage.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.lblPage.Size = new System.Drawing.Size(125, 14);
            this.lblPage.TabIndex = 38;
            this.lblPage.Text = "1~500 / 4756";
            // 
            // btnNextPage
            // 
            this.btnNextPage.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNextPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.btnNextPage.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.btnNextPage.BtnSelected = false;
            this.btnNextPage.ButtonState = CommonCustomControlLib.ButtonState.NORMAL;
            this.btnNextPage.ButtonToggled = false;
            this.btnNextPage.ISToggle = false;
            this.btnNextPage.Location = new System.Drawing.Point(158, 3);
            this.btnNextPage.ManualStateChange = false;
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(18, 21);
            this.btnNextPage.Style = 0;
            this.btnNextPage.TabIndex = 37;
            this.btnNextPage.Text = "customButtonEx2";
            this.btnNextPage.ToggleON = false;
            this.btnNextPage.ToolTipText = "";
            this.btnNextPage.UseVisualStyleBackColor = false;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // CustomPaging
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panPage);
            this.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomPaging";
            this.Size = new System.Drawing.Size(179, 27);
            this.panPage.ResumeLayout(false);
            this.panPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel panPage;
        private CommonCustomControlLib.CustomButtonEx btnPreviewPage;
        private System.Windows.Forms.Label lblPage;
        private CommonCustomControlLib.CustomButtonEx btnNextPage;
    }
}
