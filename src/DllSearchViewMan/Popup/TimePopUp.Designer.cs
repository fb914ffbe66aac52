namespace DllSearchViewMan.Popup
{
    partial class TimePopUp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimePopUp));
            this.FormBottom = new System.Windows.Forms.Panel();
            this.lblAlert = new System.Windows.Forms.Label();
            this.btnCancel = new CommonCustomControlLib.CustomTextButtonEx();
            this.btnOK = new CommonCustomControlLib.CustomTextButtonEx();
            this.StartTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.EndTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.FormBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.Size = new System.Drawing.Size(259, 33);
            // 
            // FormBottom
            // 
            this.FormBottom.BackColor = System.Drawing.Color.Transparent;
            this.FormBottom.Controls.Add(this.lblAlert);
            this.FormBottom.Controls.Add(this.btnCancel);
            this.FormBottom.Controls.Add(this.btnOK);
            this.FormBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FormBottom.Location = new System.Drawing.Point(0, 98);
            this.FormBottom.Margin = new System.Windows.Forms.Padding(6);
            this.FormBottom.Name = "FormBottom";
            this.FormBottom.Size = new System.Drawing.Size(259, 62);
            this.FormBottom.TabIndex = 0;
            // 
            // lblAlert
            // 
            this.lblAlert.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAlert.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblAlert.ForeColor = System.Drawing.Color.Red;
            this.lblAlert.Location = new System.Drawing.Point(0, 0);
            this.lblAlert.Name = "lblAlert";
            this.lblAlert.Padding = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.lblAlert.Size = new System.Drawing.Size(259, 24);
            this.lblAlert.TabIndex = 2;
            this.lblAlert.Text = "시간 범위를 올바르게 설정하십시오.";
            this.lblAlert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAlert.VisibleChanged += new System.EventHandler(this.lblAlert_VisibleChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.ButtonState = 0;
            this.btnCancel.ButtonToggled = false;
            this.btnCancel.Location = new System.Drawing.Point(132, 27);
            this.btnCancel.ManualStateChange = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 31);
            this.btnCancel.Style = 1;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "취소";
            this.btnCancel.TextBounds = new System.Drawing.Rectangle(0, 7, 28, 15);
            this.btnCancel.TransparentColor = System.Drawing.Color.Empty;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.BtnClick += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.ButtonState = 0;
            this.btnOK.ButtonToggled = false;
            this.btnOK.Location = new System.Drawing.Point(51, 27);
            this.btnOK.ManualStateChange = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 31);
            this.btnOK.Style = 1;
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "확인";
            this.btnOK.TextBounds = new System.Drawing.Rectangle(0, 7, 28, 15);
            this.btnOK.TransparentColor = System.Drawing.Color.Empty;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.BtnClick += new System.EventHandler(this.btnOK_Click);
            // 
            // StartTimePicker
            // 
            this.StartTimePicker.Location = new System.Drawing.Point(26, 57);
            this.StartTimePicker.Name = "StartTimePicker";
            this.StartTimePicker.Size = new System.Drawing.Size(85, 22);
            this.StartTimePicker.SpinDownBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("StartTimePicker.SpinDownBackgroundImageSet")))};
            this.StartTimePicker.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.StartTimePicker.SpinUpBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("StartTimePicker.SpinUpBackgroundImageSet")))};
            this.StartTimePicker.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.StartTimePicker.Style = 0;
            this.StartTimePicker.TabIndex = 27;
            // 
            // EndTimePicker
            // 
            this.EndTimePicker.Location = new System.Drawing.Point(140, 57);
            this.EndTimePicker.Name = "EndTimePicker";
            this.EndTimePicker.Size = new System.Drawing.Size(86, 22);
            this.EndTimePicker.SpinDownBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("EndTimePicker.SpinDownBackgroundImageSet")))};
            this.EndTimePicker.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.EndTimePicker.SpinUpBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("EndTimePicker.SpinUpBackgroundImageSet")))};
            this.EndTimePicker.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.EndTimePicker.Style = 0;
            this.EndTimePicker.TabIndex = 28;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(119, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 12);
            this.label1.TabIndex = 29;
            this.label1.Text = "~";
            // 
            // TimePopUp
            // 
            this.ClientSize = new System.Drawing.Size(259, 160);
            this.Controls.Add(this.StartTimePicker);
            this.Controls.Add(this.EndTimePicker);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FormBottom);
            this.Location = new System.Drawing.Point(1, 30);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimePopUp";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.OptionPopUp_Load);
            this.VisibleChanged += new System.EventHandler(this.EventType_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OptionPopUp_Paint);
            this.Controls.SetChildIndex(this.FormBottom, 0);
            this.Controls.SetChildIndex(this.titleBar, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.EndTimePicker, 0);
            this.Controls.SetChildIndex(this.StartTimePicker, 0);
            this.FormBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel FormBottom;
        private CommonCustomControlLib.CustomTextButtonEx btnOK;
        private CommonCustomControlLib.CustomTextButtonEx btnCancel;
        private System.Windows.Forms.Label lblAlert;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker StartTimePicker;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker EndTimePicker;
        private System.Windows.Forms.Label label1;
    }
}
